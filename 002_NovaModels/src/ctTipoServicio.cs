/*
 * Minimal catalog row: a short id and a Nombre.
 */
namespace Nova.Models
{
    public partial class ctTipoServicio
    {
        public short IdTipoServicio { get; set; }
        public string Nombre { get; set; }
    }
}
