/*
 * Minimal catalog row: a short id and a Nombre.
 */
namespace Nova.Models
{
    public partial class ctTransporte
    {
        public short IdTransporte { get; set; }
        public string Nombre { get; set; }
    }
}
