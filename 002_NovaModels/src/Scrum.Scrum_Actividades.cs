/*
 * An activity owned by one user, with a name, description and creation date, linked to components
 * through Scrum_ActividadesComponente; the constructor starts that collection empty so links can
 * be added at once.
 */
using System;
using System.Collections.Generic;

namespace Nova.Models
{
    public class Scrum_Actividades
    {
        public Scrum_Actividades()
        {
            Scrum_ActividadesComponente = new HashSet<Scrum_ActividadesComponente>();
        }

        public int IdActividad { get; set; }
        public string Actividad { get; set; }
        public string Descripcion { get; set; }
        public int IdUsuarioPropietario { get; set; }
        public DateTime FechaCreacion { get; set; }

        public virtual ICollection<Scrum_ActividadesComponente> Scrum_ActividadesComponente { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
    }
}
