/*
 * Minimal catalog row: a short id and a Nombre.
 */
namespace Nova.Models
{
    public partial class ctTipoAntecedente
    {
        public short IdTipoAntecedente { get; set; }
        public string Nombre { get; set; }
    }
}
