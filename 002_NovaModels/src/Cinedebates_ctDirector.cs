/*
 * Holds IdDirector and Director text with the Cinedebates_ctPeliculas that reference it. The
 * constructor starts that collection empty, so callers can add without a null check.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Cinedebates_ctDirector
    {
        public Cinedebates_ctDirector()
        {
            this.Cinedebates_ctPeliculas = new HashSet<Cinedebates_ctPeliculas>();
        }
    
        public int IdDirector { get; set; }
        public string Director { get; set; }
    
        public virtual ICollection<Cinedebates_ctPeliculas> Cinedebates_ctPeliculas { get; set; }
    }
}
