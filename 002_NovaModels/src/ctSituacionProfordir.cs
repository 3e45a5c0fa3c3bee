/*
 * Minimal catalog row: an int id and a Nombre.
 */
namespace Nova.Models
{
    public partial class ctSituacionProfordir
    {
        public int IdSituacionProfordir { get; set; }
        public string Nombre { get; set; }
    }
}
