/*
 * Record whose only member is a settable short identifier.
 */
namespace Nova.Models
{
    public partial class ctOperador
    {
        public short IdOperador { get; set; }
    }
}
