/*
 * Name lookup record keyed by an int IdIESFormadoraProfordir.
 */
namespace Nova.Models
{
    public class ctIESFormadoraProfordir
    {
        public int IdIESFormadoraProfordir { get; set; }
        public string Nombre { get; set; }
    }
}
