/*
 * Links one stPlanEstudioAsignatura to a ctProgramaEstudioTipo and owns stProgramasAsignacion
 * rows, which the constructor starts as an empty set. The two stPlanEstudioAsignatura references
 * match the two stProgramasEstudio collections on that class, though only one
 * IdPlanEstudioAsignatura field appears here.
 */
namespace Nova.Models {
    using System.Collections.Generic;
    
    public partial class stProgramasEstudio
    {
        public stProgramasEstudio()
        {
            this.stProgramasAsignacion = new HashSet<stProgramasAsignacion>();
        }
    
        public int IdProgramasEstudio { get; set; }
        public int IdPlanEstudioAsignatura { get; set; }
        public short IdProgramaEstudioTipo { get; set; }
    
        public virtual ctProgramaEstudioTipo ctProgramaEstudioTipo { get; set; }
        public virtual stPlanEstudioAsignatura stPlanEstudioAsignatura { get; set; }
        public virtual stPlanEstudioAsignatura stPlanEstudioAsignatura1 { get; set; }
        public virtual ICollection<stProgramasAsignacion> stProgramasAsignacion { get; set; }
    }
}
