/*
 * Minimal catalog row: a short id and a Nombre.
 */
namespace Nova.Models
{
    public partial class ctTipoInstitucion
    {
        public short IdTipoInstitucion { get; set; }
        public string Nombre { get; set; }
    }
}
