/*
 * Record carrying one short identifier, readable and writable.
 */
namespace Nova.Models
{
    public partial class ctModalidadEstudio
    {
        public short IdModalidadEstudio { get; set; }
    }
}
