/*
 * Minimal catalog row: a short id and a Nombre.
 */
namespace Nova.Models
{
    public partial class ctTiempoTranslado
    {
        public short IdTiempoTranslado { get; set; }
        public string Nombre { get; set; }
    }
}
