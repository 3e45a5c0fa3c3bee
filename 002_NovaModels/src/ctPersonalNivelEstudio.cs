/*
 * Record carrying one short identifier, readable and writable.
 */
namespace Nova.Models
{
    public partial class ctPersonalNivelEstudio
    {
        public short IdPersonalNivelEstudio { get; set; }
    }
}
