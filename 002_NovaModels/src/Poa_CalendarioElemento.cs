/*
 * A catalog of calendar elements, each with a short key and a name. It is referenced by monthly
 * calendar rows and by monthly activity goal rows.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Poa_CalendarioElemento
    {
        public Poa_CalendarioElemento()
        {
            // The sets are created empty so that callers can add children to a new element at
            // once.
            this.Poa_Calendario = new HashSet<Poa_Calendario>();
            this.Poa_EstructuraProgramaticaEstatalActividadAñoMetas = new HashSet<Poa_EstructuraProgramaticaEstatalActividadAñoMetas>();
        }

        public short IdCalendarioElemento { get; set; }
        public string CalendarioElemento { get; set; }

        public virtual ICollection<Poa_Calendario> Poa_Calendario { get; set; }
        public virtual ICollection<Poa_EstructuraProgramaticaEstatalActividadAñoMetas> Poa_EstructuraProgramaticaEstatalActividadAñoMetas { get; set; }
    }
}
