/*
 * Holds IdGenero and Genero text, plus the Cinedebates_ctPeliculas that point to it, in a set the
 * constructor creates empty.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Cinedebates_ctGenero
    {
        public Cinedebates_ctGenero()
        {
            this.Cinedebates_ctPeliculas = new HashSet<Cinedebates_ctPeliculas>();
        }
    
        public int IdGenero { get; set; }
        public string Genero { get; set; }
    
        public virtual ICollection<Cinedebates_ctPeliculas> Cinedebates_ctPeliculas { get; set; }
    }
}
