/*
 * Named material with an optional decimal Precio and an optional type key.
 */
namespace Nova.Models
{
    public class ctMaterial
    {
        public int IdMaterial { get; set; }
        public string Nombre { get; set; }
        public decimal? Precio { get; set; }
        public int? IdTipoMaterial { get; set; }
    }
}
