/*
 * Record whose only member is a settable short identifier.
 */
namespace Nova.Models
{
    public partial class ctPersonalCarreraGenerica
    {
        public short IdPersonalCarreraGenerica { get; set; }
    }
}
