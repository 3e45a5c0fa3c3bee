/*
 * A multi-year period bounded by a start and an end year, with the yearly project rows that belong
 * to it.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Poa_PeriodoSexenal
    {
        public Poa_PeriodoSexenal()
        {
            this.Poa_ProyectosAño = new HashSet<Poa_ProyectosAño>();
        }

        public short IdPeriodoSexenal { get; set; }
        public short AñoFinal { get; set; }
        public short AñoInicial { get; set; }

        public virtual ICollection<Poa_ProyectosAño> Poa_ProyectosAño { get; set; }
    }
}
