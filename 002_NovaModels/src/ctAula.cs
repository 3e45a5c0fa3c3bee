/*
 * Record whose only member is a settable short identifier.
 */
namespace Nova.Models
{
    public partial class ctAula
    {
        public short IdAula { get; set; }
    }
}
