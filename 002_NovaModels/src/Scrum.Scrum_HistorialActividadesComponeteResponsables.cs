/*
 * One history entry for an assignment: who recorded it, the condition set, when and with what
 * comment. It has no collections, so the empty constructor at the end sets nothing and leaves
 * FechaMovimiento at DateTime.MinValue until assigned.
 */
using System;

namespace Nova.Models
{
    public class Scrum_HistorialActividadesComponeteResponsables
    {
        public int IdHistorialActividadComponeteResponsable { get; set; }
        public int IdActividadComponeteResponsable { get; set; }
        public int IdUsuarioRegistrante { get; set; }
        public int IdCondicion { get; set; }
        public DateTime FechaMovimiento { get; set; }
        public string Comentario { get; set; }

        public virtual Scrum_ActividadComponenteResponsables Scrum_ActividadComponenteResponsables { get; set; }
        public virtual Scrum_Condiciones Scrum_Condiciones { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }

        public Scrum_HistorialActividadesComponeteResponsables() { }
    }
}
