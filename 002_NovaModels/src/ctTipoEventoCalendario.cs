/*
 * Catalog row with a short id, a Nombre and an IdRole.
 */
namespace Nova.Models
{
    public partial class ctTipoEventoCalendario
    {
        public short IdTipoEventoCalendario { get; set; }
        public string Nombre { get; set; }
        public short IdRole { get; set; }
    }
}
