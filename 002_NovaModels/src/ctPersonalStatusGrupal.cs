/*
 * Record carrying one short identifier, readable and writable.
 */
namespace Nova.Models
{
    public partial class ctPersonalStatusGrupal
    {
        public short IdPersonalStatusGrupal { get; set; }
    }
}
