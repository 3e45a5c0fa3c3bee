/*
 * Joins a ctPlanEstudio, a ctAsignatura and a ctValorCiclo into one row keyed by
 * IdPlanEstudioAsignatura, and exposes many collections of dependent records. Pairs of collections
 * with the same element type, such as stProgramasEstudio and stProgramasEstudio1, are separate
 * relationships and must not be merged. stProgramasEstudio in turn holds two references back to
 * this class.
 */
namespace Nova.Models {
    using System;
    using System.Collections.Generic;
    
    public partial class stPlanEstudioAsignatura
    {
        /// <summary>
        /// All ten collections start as empty HashSets, so items can be added without a null check.
        /// Assigning null to one of these properties later removes that guarantee.
        /// </summary>
        public stPlanEstudioAsignatura()
        {
            this.Acreditacion_stAlumnosCalificacionFinal = new HashSet<Acreditacion_stAlumnosCalificacionFinal>();
            this.stAsignaturaTemas = new HashSet<stAsignaturaTemas>();
            this.stHorario = new HashSet<stHorario>();
            this.ctPortabilidadConfiguracion = new HashSet<ctPortabilidadConfiguracion>();
            this.stProgramasEstudio = new HashSet<stProgramasEstudio>();
            this.stAlumnoKardex = new HashSet<stAlumnoKardex>();
            this.stProgramasEstudio1 = new HashSet<stProgramasEstudio>();
            // stPlanEstudioAsignatura1 and stPlanEstudioAsignatura2 both hold rows of this same
            // class, giving two separate self-referencing collections.
            this.stPlanEstudioAsignatura1 = new HashSet<stPlanEstudioAsignatura>();
            this.stPlanEstudioAsignatura2 = new HashSet<stPlanEstudioAsignatura>();
            this.stPagosServiciosAsignaturas = new HashSet<stPagosServiciosAsignaturas>();
        }
    
        public int IdPlanEstudioAsignatura { get; set; }
        public int IdPlanEstudio { get; set; }
        public short IdValorCiclo { get; set; }
        public int IdAsignatura { get; set; }
        /// <summary>
        /// ClaveAsignatura is stored alongside IdAsignatura, and nothing here keeps the two in
        /// agreement.
        /// </summary>
        public string ClaveAsignatura { get; set; }
        /// <summary>
        /// Orden is nullable, so any code that sorts by it must handle rows with no value.
        /// </summary>
        public Nullable<short> Orden { get; set; }
    
        public virtual ICollection<Acreditacion_stAlumnosCalificacionFinal> Acreditacion_stAlumnosCalificacionFinal { get; set; }
        public virtual ctAsignatura ctAsignatura { get; set; }
        public virtual ctPlanEstudio ctPlanEstudio { get; set; }
        public virtual ctValorCiclo ctValorCiclo { get; set; }
        public virtual ICollection<stAsignaturaTemas> stAsignaturaTemas { get; set; }
        public virtual ICollection<stHorario> stHorario { get; set; }
        public virtual ICollection<ctPortabilidadConfiguracion> ctPortabilidadConfiguracion { get; set; }
        public virtual ICollection<stProgramasEstudio> stProgramasEstudio { get; set; }
        public virtual ICollection<stAlumnoKardex> stAlumnoKardex { get; set; }
        public virtual ICollection<stProgramasEstudio> stProgramasEstudio1 { get; set; }
        public virtual ICollection<stPlanEstudioAsignatura> stPlanEstudioAsignatura1 { get; set; }
        public virtual ICollection<stPlanEstudioAsignatura> stPlanEstudioAsignatura2 { get; set; }
        public virtual ICollection<stPagosServiciosAsignaturas> stPagosServiciosAsignaturas { get; set; }
    }
}
