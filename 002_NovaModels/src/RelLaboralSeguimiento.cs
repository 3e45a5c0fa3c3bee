/*
 * Pairs an IdRelacionLaboral with its RelacionLaboral text and holds nothing else.
 */
namespace Nova.Models
{
    public class RelLaboralSeguimiento
    {
        public int IdRelacionLaboral { get; set; }
        public string RelacionLaboral { get; set; }
    }
}
