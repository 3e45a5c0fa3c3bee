/*
 * Groups boards under a service area with a name, an icon and an Orden value, and starts its board
 * collection empty so boards can be added at once.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Scrum_AreasServicio
    {
        public Scrum_AreasServicio()
        {
            Scrum_Tableros = new HashSet<Scrum_Tableros>();
        }

        public int IdAreaServicio { get; set; }
        public string AreaServicio { get; set; }
        public string Icono { get; set; }
        public int Orden { get; set; }

        public virtual ICollection<Scrum_Tableros> Scrum_Tableros { get; set; }
    }
}
