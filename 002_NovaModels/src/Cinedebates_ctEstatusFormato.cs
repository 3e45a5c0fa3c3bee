/*
 * Holds IdEstatusFormato and EstatusFormato text with the Cinedebates_stPrestamos rows that carry
 * it. The constructor creates the empty set, so callers can add to it at once.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Cinedebates_ctEstatusFormato
    {
        public Cinedebates_ctEstatusFormato()
        {
            this.Cinedebates_stPrestamos = new HashSet<Cinedebates_stPrestamos>();
        }
    
        public int IdEstatusFormato { get; set; }
        public string EstatusFormato { get; set; }
    
        public virtual ICollection<Cinedebates_stPrestamos> Cinedebates_stPrestamos { get; set; }
    }
}
