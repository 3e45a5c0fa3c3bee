/*
 * Record whose only member is a settable short identifier.
 */
namespace Nova.Models
{
    public partial class ctPersonalStatus
    {
        public short IdPersonalStatus { get; set; }
    }
}
