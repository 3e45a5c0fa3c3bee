/*
 * A catalog of measuring frequencies with a short key and a name. Each frequency keeps the
 * indicators that use it.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Poa_FrecuenciaMedicionIndicador
    {
        public Poa_FrecuenciaMedicionIndicador()
        {
            this.Poa_Indicadores = new HashSet<Poa_Indicadores>();
        }

        public short IdFrecuenciaMedicionIndicador { get; set; }
        public string FrecuenciaMedicion { get; set; }

        public virtual ICollection<Poa_Indicadores> Poa_Indicadores { get; set; }
    }
}
