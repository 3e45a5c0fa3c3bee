/*
 * A named passage type with a short id and the Poa_ViaticosPasajes rows of that type, kept in a
 * set that starts empty.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Poa_TipoPasaje
    {
        public Poa_TipoPasaje()
        {
            this.Poa_ViaticosPasajes = new HashSet<Poa_ViaticosPasajes>();
        }

        public short IdTipoPasaje { get; set; }
        public string TipoPasaje { get; set; }
        public virtual ICollection<Poa_ViaticosPasajes> Poa_ViaticosPasajes { get; set; }
    }
}
