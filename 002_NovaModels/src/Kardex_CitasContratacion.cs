/*
 * One contratación appointment for an evaluation request. It holds the date and the time of day
 * separately (HoraCita as a TimeSpan), the school cycle, and creation and last-change timestamps.
 * Both navigation properties are typed Kardex_SolicitudEvaluaciones.
 */
using System;
using System.Web;

namespace Nova.Models
{
    public class Kardex_CitasContratacion
    {
        public int IdCita { get; set; }
        public long IdKardexSolicitudEvaluacion { get; set; }
        public System.DateTime FechaCita { get; set; }
        public System.TimeSpan HoraCita { get; set; }
        public string CicloEscolar { get; set; }
        public System.DateTime FechaRegistro { get; set; }
        public System.DateTime FechaUltimaModificacion { get; set; }
        public virtual Kardex_SolicitudEvaluaciones Kardex_SolicitudEvaluaciones { get; set; }
        public virtual Kardex_SolicitudEvaluaciones Kardex_SolicitudEvaluaciones1 { get; set; }
    }
}
