/*
 * A quarter with its name and number, owning two collections of quarterly observation calendar
 * rows, one for each kind.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Poa_Trimestre
    {
        public Poa_Trimestre()
        {
            // Both sets start empty, so a new quarter can take rows of either kind without null
            // checks.
            this.Poa_CalendarioObservacionTrimestral = new HashSet<Poa_CalendarioObservacionTrimestral>();
            this.Poa_CalendarioObservacionTrimestralEstatal = new HashSet<Poa_CalendarioObservacionTrimestralEstatal>();
        }

        public int IdPoaTrimestre { get; set; }
        public string Trimestre { get; set; }
        public int Numero { get; set; }
        public virtual ICollection<Poa_CalendarioObservacionTrimestral> Poa_CalendarioObservacionTrimestral { get; set; }
        public virtual ICollection<Poa_CalendarioObservacionTrimestralEstatal> Poa_CalendarioObservacionTrimestralEstatal { get; set; }
    }

}
