/*
 * Record whose only member is a settable short identifier.
 */
namespace Nova.Models
{
    public partial class ctPersonalJornada
    {
        public short IdPersonalJornada { get; set; }
    }
}
