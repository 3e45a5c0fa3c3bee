/*
 * Record carrying one short identifier, readable and writable.
 */
namespace Nova.Models
{
    public partial class ctPreinscripcionCriterio
    {
        public short IdPreinscripcionCriterio { get; set; }
    }
}
