/*
 * Links one activity to one component, keyed by IdActividad and IdComponente, and collects the
 * responsible-user assignments made for that link.
 */
using System;
using System.Collections.Generic;

namespace Nova.Models
{
    public class Scrum_ActividadesComponente
    {
        public Scrum_ActividadesComponente()
        {
            Scrum_ActividadComponenteResponsables = new HashSet<Scrum_ActividadComponenteResponsables>();
        }

        public int IdActividadComponente { get; set; }
        public int IdActividad { get; set; }
        public int IdComponente { get; set; }
        public int IdUsuarioPropietario { get; set; }
        public DateTime FechaCreacion { get; set; }
        public string Comentario { get; set; }
        /// <summary>
        /// Nullable, unlike FechaCreacion, so a link can exist without an end date; an unset
        /// non-nullable DateTime holds DateTime.MinValue instead of null.
        /// </summary>
        public DateTime? FechaTermino { get; set; }

        public virtual ICollection<Scrum_ActividadComponenteResponsables> Scrum_ActividadComponenteResponsables { get; set; }
        public virtual Scrum_Actividades Scrum_Actividades { get; set; }
        public virtual Scrum_Componentes Scrum_Componentes { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
    }
}
