/*
 * Record whose only member is a settable short identifier.
 */
namespace Nova.Models
{
    public partial class ctPreinscripcionReglamento
    {
        public short IdPreinscripcionReglamento { get; set; }
    }
}
