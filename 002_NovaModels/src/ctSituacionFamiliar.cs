/*
 * Minimal catalog row: a short id and a Nombre.
 */
namespace Nova.Models
{
    public partial class ctSituacionFamiliar
    {
        public short IdSituacionFamiliar { get; set; }
        public string Nombre { get; set; }
    }
}
