/*
 * Minimal catalog row: a short id and a Nombre.
 */
namespace Nova.Models
{
    public partial class ctStatusProceso
    {
        public short IdStatusProceso { get; set; }
        public string Nombre { get; set; }
    }
}
