/*
 * Record whose only member is a settable short identifier.
 */
namespace Nova.Models
{
    public partial class ctPersonalPuesto
    {
        public short IdPersonalPuesto { get; set; }
    }
}
