/*
 * Minimal catalog row: a short id and a Nombre.
 */
namespace Nova.Models
{
    public partial class ctTipoClasificacion
    {
        public short IdTipoClasificacion { get; set; }
        public string Nombre { get; set; }
    }
}
