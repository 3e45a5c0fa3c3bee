/*
 * Named entry under one ctProgramasDocentesConceptos. Both stProgramasDocentesDetalle and
 * stProgramasSubconceptosDetalle rows refer back to it through IdProgramasDocentesSubconceptos.
 */
namespace Nova.Models {
    using System.Collections.Generic;
    
    public partial class stProgramasDocentesSubconceptos
    {
        /// <summary>
        /// Both collections start empty, so children can be added without a null check.
        /// </summary>
        public stProgramasDocentesSubconceptos()
        {
            this.stProgramasDocentesDetalle = new HashSet<stProgramasDocentesDetalle>();
            this.stProgramasSubconceptosDetalle = new HashSet<stProgramasSubconceptosDetalle>();
        }
    
        public short IdProgramasDocentesSubconceptos { get; set; }
        public short IdProgramasDocentesConceptos { get; set; }
        public string Nombre { get; set; }
    
        public virtual ctProgramasDocentesConceptos ctProgramasDocentesConceptos { get; set; }
        public virtual ICollection<stProgramasDocentesDetalle> stProgramasDocentesDetalle { get; set; }
        public virtual ICollection<stProgramasSubconceptosDetalle> stProgramasSubconceptosDetalle { get; set; }
    }
}
