/*
 * Record carrying one short identifier, readable and writable.
 */
namespace Nova.Models
{
    public partial class ctOcupacion
    {
        public short IdOcupacion { get; set; }
    }
}
