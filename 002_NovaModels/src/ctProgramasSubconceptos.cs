/*
 * Catalog row with a short id and a Nombre. Its stProgramaAsignacionDetalle collection, the same
 * detail type also held by ctProgramasConceptos, starts as an empty HashSet.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class ctProgramasSubconceptos
    {
        public ctProgramasSubconceptos()
        {
            this.stProgramaAsignacionDetalle = new HashSet<stProgramaAsignacionDetalle>();
        }
    
        public short IdProgramasSubconceptos { get; set; }
        public string Nombre { get; set; }
    
        public virtual ICollection<stProgramaAsignacionDetalle> stProgramaAsignacionDetalle { get; set; }
    }
}
