/*
 * Record whose only member is a settable short identifier.
 */
namespace Nova.Models
{
    public partial class ctPregunta
    {
        public short IdPregunta { get; set; }
    }
}
