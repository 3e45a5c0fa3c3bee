/*
 * Record carrying one short identifier, readable and writable.
 */
namespace Nova.Models
{
    public partial class ctPersonalCategoria
    {
        public short IdPersonalCategoria { get; set; }
    }
}
