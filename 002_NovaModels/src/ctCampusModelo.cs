/*
 * Record carrying one short identifier, readable and writable.
 */
namespace Nova.Models
{
    public partial class ctCampusModelo
    {
        public short IdCampusModelo { get; set; }
    }
}
