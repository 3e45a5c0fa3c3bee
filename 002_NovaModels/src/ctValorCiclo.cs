/*
 * Cycle-value catalog row that many records point to, such as final grades, group campuses, kardex
 * entries, averages, schedules, plan subjects, portability grades and service requests. The
 * constructor starts all ten collections as empty HashSets, so code can attach related rows to a
 * new instance without null checks.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class ctValorCiclo
    {
        public ctValorCiclo()
        {
            this.Acreditacion_stAlumnosCalificacionFinal = new HashSet<Acreditacion_stAlumnosCalificacionFinal>();
            this.ctGrupoCampus = new HashSet<ctGrupoCampus>();
            this.Acreditacion_stCicloReglamentoExcepcion = new HashSet<Acreditacion_stCicloReglamentoExcepcion>();
            this.stAlumnoKardex = new HashSet<stAlumnoKardex>();
            this.stAlumnosPromedio = new HashSet<stAlumnosPromedio>();
            this.stHorarioAlumno = new HashSet<stHorarioAlumno>();
            this.stPlanEstudioAsignatura = new HashSet<stPlanEstudioAsignatura>();
            this.stPortabilidadCalificaciones = new HashSet<stPortabilidadCalificaciones>();
            this.stPortabilidadCalificacionesGrado = new HashSet<stPortabilidadCalificacionesGrado>();
            this.stServicioSocialSolicitud = new HashSet<stServicioSocialSolicitud>();
        }
    
        public short IdValorCiclo { get; set; }
        /// <summary>
        /// Nombre is a short here, not a string as in most catalog rows, so it compares and sorts
        /// numerically. For example, 10 sorts after 9.
        /// </summary>
        public short Nombre { get; set; }
        /// <summary>
        /// IdTipoCiclo is a plain short with no navigation property in this class, and ctTipoCiclo
        /// holds no collection of these rows. Joining the two must go through the id value.
        /// </summary>
        public short IdTipoCiclo { get; set; }
    
        public virtual ICollection<Acreditacion_stAlumnosCalificacionFinal> Acreditacion_stAlumnosCalificacionFinal { get; set; }
        public virtual ICollection<ctGrupoCampus> ctGrupoCampus { get; set; }
        public virtual ICollection<Acreditacion_stCicloReglamentoExcepcion> Acreditacion_stCicloReglamentoExcepcion { get; set; }
        public virtual ICollection<stAlumnoKardex> stAlumnoKardex { get; set; }
        public virtual ICollection<stAlumnosPromedio> stAlumnosPromedio { get; set; }
        public virtual ICollection<stHorarioAlumno> stHorarioAlumno { get; set; }
        public virtual ICollection<stPlanEstudioAsignatura> stPlanEstudioAsignatura { get; set; }
        public virtual ICollection<stPortabilidadCalificaciones> stPortabilidadCalificaciones { get; set; }
        public virtual ICollection<stPortabilidadCalificacionesGrado> stPortabilidadCalificacionesGrado { get; set; }
        public virtual ICollection<stServicioSocialSolicitud> stServicioSocialSolicitud { get; set; }
    }
}
