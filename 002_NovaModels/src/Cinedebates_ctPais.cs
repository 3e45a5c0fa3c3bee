/*
 * Holds IdPais and Pais text, plus the Cinedebates_ctPeliculas that point to it, in a set the
 * constructor creates empty.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Cinedebates_ctPais
    {
        public Cinedebates_ctPais()
        {
            this.Cinedebates_ctPeliculas = new HashSet<Cinedebates_ctPeliculas>();
        }
    
        public int IdPais { get; set; }
        public string Pais { get; set; }
    
        public virtual ICollection<Cinedebates_ctPeliculas> Cinedebates_ctPeliculas { get; set; }
    }
}
