/*
 * A catalog of indicator dimensions with a short key and a name. Each dimension keeps the
 * collection of indicators that point to it.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Poa_DimensionIndicador
    {
        public Poa_DimensionIndicador()
        {
            this.Poa_Indicadores = new HashSet<Poa_Indicadores>();
        }

        public short IdDimensionIndicador { get; set; }
        public string DimensionIndicador { get; set; }

        public virtual ICollection<Poa_Indicadores> Poa_Indicadores { get; set; }
    }
}
