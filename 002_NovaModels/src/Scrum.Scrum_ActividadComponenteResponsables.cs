/*
 * Assigns one component activity to a responsible user, with dates, a priority and a condition,
 * and keeps the history rows recorded for that assignment. Id properties sit beside navigation
 * properties for the activity component, condition, priority and two user records, and the
 * constructor starts the history collection empty.
 */
using System;
using System.Collections.Generic;

namespace Nova.Models
{
    public class Scrum_ActividadComponenteResponsables
    {
        public Scrum_ActividadComponenteResponsables()
        {
            Scrum_HistorialActividadesComponeteResponsables = new HashSet<Scrum_HistorialActividadesComponeteResponsables>();
        }

        public int IdActividadComponeteResponsable { get; set; }
        public int IdActividadComponente { get; set; }
        public int IdUsuarioPropietario { get; set; }
        public int IdUsuarioResponsable { get; set; }
        public DateTime FechaCreacion { get; set; }
        public DateTime FechaAtencion { get; set; }
        public DateTime FechaLimiteAtencion { get; set; }
        public int IdPrioridad { get; set; }
        public string Comentario { get; set; }
        public int IdCondicion { get; set; }
        public bool Realizada { get; set; }

        public virtual Scrum_ActividadesComponente Scrum_ActividadesComponente { get; set; }
        public virtual Scrum_Condiciones Scrum_Condiciones { get; set; }
        public virtual Scrum_Prioridades Scrum_Prioridades { get; set; }
        public virtual ICollection<Scrum_HistorialActividadesComponeteResponsables> Scrum_HistorialActividadesComponeteResponsables { get; set; }
        /// <summary>
        /// Both navigations have the same type, matching the two user id properties; their names do
        /// not say which one each follows.
        /// </summary>
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales1 { get; set; }
    }
}
