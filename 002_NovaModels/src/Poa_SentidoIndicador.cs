/*
 * A named indicator direction with a short id, holding the indicators that use it in a collection
 * that starts empty.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Poa_SentidoIndicador
    {
        public Poa_SentidoIndicador()
        {
            this.Poa_Indicadores = new HashSet<Poa_Indicadores>();
        }

        public short IdSentidoIndicador { get; set; }
        public string SentidoIndicador { get; set; }
        public virtual ICollection<Poa_Indicadores> Poa_Indicadores { get; set; }
    }
}
