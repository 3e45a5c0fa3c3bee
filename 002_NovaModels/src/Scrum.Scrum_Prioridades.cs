/*
 * A priority with a name, colour text and Orden value, collecting the assignments that carry its
 * IdPrioridad; the constructor starts that collection empty.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Scrum_Prioridades
    {
        public Scrum_Prioridades()
        {
            Scrum_ActividadComponenteResponsables = new HashSet<Scrum_ActividadComponenteResponsables>();
        }

        public int IdPrioridad { get; set; }
        public string Prioridad { get; set; }
        public string ColorHex { get; set; }
        public int Orden { get; set; }

        public virtual ICollection<Scrum_ActividadComponenteResponsables> Scrum_ActividadComponenteResponsables { get; set; }
    }
}
