/*
 * Row tied to one stProgramasEstudio and one ctProgramaDefinicion, with a Nombre. It owns five
 * dependent collections: stEvaluacionCampusAsignatura, stEvaluacionProgramas,
 * stProgramaAsignacionDetalle, stProgramasDocentesAsignacion and stProgramasPeriodosEvaluaciones.
 * Each of the shown child types holds IdProgramasAsignacion back to this row.
 */
namespace Nova.Models {
    using System;
    using System.Collections.Generic;
    
    public partial class stProgramasAsignacion
    {
        /// <summary>
        /// All five collections start as empty HashSets, so adding children needs no null check.
        /// </summary>
        public stProgramasAsignacion()
        {
            this.stEvaluacionCampusAsignatura = new HashSet<stEvaluacionCampusAsignatura>();
            this.stEvaluacionProgramas = new HashSet<stEvaluacionProgramas>();
            this.stProgramaAsignacionDetalle = new HashSet<stProgramaAsignacionDetalle>();
            this.stProgramasDocentesAsignacion = new HashSet<stProgramasDocentesAsignacion>();
            this.stProgramasPeriodosEvaluaciones = new HashSet<stProgramasPeriodosEvaluaciones>();
        }
    
        public int IdProgramasAsignacion { get; set; }
        public int IdProgramasEstudio { get; set; }
        public short IdProgramaDefinicion { get; set; }
        public string Nombre { get; set; }
        /// <summary>
        /// ParaEvaluacion is a nullable bool, so null is distinct from false and callers must
        /// choose how to treat it.
        /// </summary>
        public Nullable<bool> ParaEvaluacion { get; set; }
    
        public virtual ctProgramaDefinicion ctProgramaDefinicion { get; set; }
        public virtual ICollection<stEvaluacionCampusAsignatura> stEvaluacionCampusAsignatura { get; set; }
        public virtual ICollection<stEvaluacionProgramas> stEvaluacionProgramas { get; set; }
        public virtual ICollection<stProgramaAsignacionDetalle> stProgramaAsignacionDetalle { get; set; }
        public virtual stProgramasEstudio stProgramasEstudio { get; set; }
        public virtual ICollection<stProgramasDocentesAsignacion> stProgramasDocentesAsignacion { get; set; }
        public virtual ICollection<stProgramasPeriodosEvaluaciones> stProgramasPeriodosEvaluaciones { get; set; }
    }
}
