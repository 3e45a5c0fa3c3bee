/*
 * A component that belongs to one board through IdTablero and has an owner and an Orden value; it
 * collects the activity links made to it and the meeting-minute detail rows that name it.
 */
using System;
using System.Collections.Generic;

namespace Nova.Models
{
    public class Scrum_Componentes
    {
        public Scrum_Componentes()
        {
            Scrum_ActividadesComponente = new HashSet<Scrum_ActividadesComponente>();
            // Both collections start empty, not null, so code can add to or loop over them on a
            // new component.
            Scrum_MinutaTablerosComponenteDetalle = new HashSet<Scrum_MinutaTablerosComponenteDetalle>();
        }

        public int IdComponente { get; set; }
        public int IdTablero { get; set; }
        public string Componente { get; set; }
        public DateTime FechaCreacion { get; set; }
        public int IdUsuarioPropietario { get; set; }
        public int Orden { get; set; }

        public virtual ICollection<Scrum_ActividadesComponente> Scrum_ActividadesComponente { get; set; }
        public virtual Scrum_Tableros Scrum_Tableros { get; set; }
        public virtual ICollection<Scrum_MinutaTablerosComponenteDetalle> Scrum_MinutaTablerosComponenteDetalle { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
    }
}
