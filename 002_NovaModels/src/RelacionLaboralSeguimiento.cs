/*
 * Carries only a RelacionConvenioLaboral text value, with no id attached.
 */
namespace Nova.Models
{
    public class RelacionLaboralSeguimiento
    {

        public string RelacionConvenioLaboral { get; set; }

    }
}
