/*
 * Minimal catalog row: an int id and a Nombre.
 */
namespace Nova.Models
{
    public partial class ctTipoMaterial
    {
        public int IdTipoMaterial { get; set; }
        public string Nombre { get; set; }
    }
}
