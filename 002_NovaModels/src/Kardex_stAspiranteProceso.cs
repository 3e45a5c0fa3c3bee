/*
 * Step record for an evaluation request. Tarea holds a task number, and the nullable
 * FechaMovimiento stays null until a date is set. Its two navigations back to
 * Kardex_SolicitudEvaluaciones match the paired collections on that class.
 */
namespace Nova.Models
{
    using System;
    
    public class Kardex_stAspiranteProceso
    {
        public int IdKardexAspiranteProceso { get; set; }
        public long IdKardexSolicitudEvaluacion { get; set; }
        public int Tarea { get; set; }
        public Nullable<System.DateTime> FechaMovimiento { get; set; }
    
        public virtual Kardex_SolicitudEvaluaciones Kardex_SolicitudEvaluaciones { get; set; }
        public virtual Kardex_SolicitudEvaluaciones Kardex_SolicitudEvaluaciones1 { get; set; }
    }
}
