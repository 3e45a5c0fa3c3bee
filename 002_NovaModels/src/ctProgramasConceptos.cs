/*
 * Catalog row with a short id and a Nombre. The constructor gives its stProgramaAsignacionDetalle
 * collection an empty HashSet, so related rows can be added right away.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class ctProgramasConceptos
    {
        public ctProgramasConceptos()
        {
            this.stProgramaAsignacionDetalle = new HashSet<stProgramaAsignacionDetalle>();
        }
    
        public short IdProgramasConceptos { get; set; }
        public string Nombre { get; set; }
    
        public virtual ICollection<stProgramaAsignacionDetalle> stProgramaAsignacionDetalle { get; set; }
    }
}
