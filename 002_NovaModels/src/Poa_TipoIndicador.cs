/*
 * A named indicator type with a short id and the Poa_Indicadores rows of that type, kept in a set
 * that starts empty.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Poa_TipoIndicador
    {
        public Poa_TipoIndicador()
        {
            this.Poa_Indicadores = new HashSet<Poa_Indicadores>();
        }

        public short IdTipoIndicador { get; set; }
        public string TipoIndicador { get; set; }
        public virtual ICollection<Poa_Indicadores> Poa_Indicadores { get; set; }
    }
}
