/*
 * Union-post catalog entry with a short id and a name, plus the committee records that use it,
 * started as an empty set.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class CargoSindicato
    {
        public short IdCargoSindicato { get; set; }
        public string CargoSindicato1 { get; set; }
    
        public virtual ICollection<ComiteSindicato> ComiteSindicato { get; set; }
        public CargoSindicato()
        {
            this.ComiteSindicato = new HashSet<ComiteSindicato>();
        }
    }
}
