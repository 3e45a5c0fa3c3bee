/*
 * A condition with a name, colour text and Orden value, referenced by both current assignments and
 * their history rows through IdCondicion. The constructor starts both collections empty so either
 * kind of row can be added at once.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Scrum_Condiciones
    {
        public Scrum_Condiciones()
        {
            Scrum_ActividadComponenteResponsables = new HashSet<Scrum_ActividadComponenteResponsables>();
            Scrum_HistorialActividadesComponeteResponsables = new HashSet<Scrum_HistorialActividadesComponeteResponsables>();
        }

        public int IdCondicion { get; set; }
        public string Condicion { get; set; }
        public string ColorHex { get; set; }
        public int Orden { get; set; }

        public virtual ICollection<Scrum_ActividadComponenteResponsables> Scrum_ActividadComponenteResponsables { get; set; }
        public virtual ICollection<Scrum_HistorialActividadesComponeteResponsables> Scrum_HistorialActividadesComponeteResponsables { get; set; }
    }
}
