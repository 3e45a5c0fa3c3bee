/*
 * Holds IdFormato and Formato text, plus the Cinedebates_ctPeliculas that point to it, in a set
 * the constructor creates empty.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Cinedebates_ctFormato
    {
        public Cinedebates_ctFormato()
        {
            this.Cinedebates_ctPeliculas = new HashSet<Cinedebates_ctPeliculas>();
        }
    
        public int IdFormato { get; set; }
        public string Formato { get; set; }
    
        public virtual ICollection<Cinedebates_ctPeliculas> Cinedebates_ctPeliculas { get; set; }
    }
}
