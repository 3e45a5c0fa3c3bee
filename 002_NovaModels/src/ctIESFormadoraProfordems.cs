/*
 * Name lookup record keyed by an int IdIESFormadoraProfordems.
 */
namespace Nova.Models
{
    public class ctIESFormadoraProfordems
    {
        public int IdIESFormadoraProfordems { get; set; }
        public string Nombre { get; set; }
    }
}
