/*
 * Catalog row with a short id and a Nombre. The constructor starts the
 * stProgramasDocentesSubconceptos collection as an empty HashSet, so new instances can add related
 * rows without a null check.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class ctProgramasDocentesConceptos
    {
        public ctProgramasDocentesConceptos()
        {
            this.stProgramasDocentesSubconceptos = new HashSet<stProgramasDocentesSubconceptos>();
        }
    
        public short IdProgramasDocentesConceptos { get; set; }
        public string Nombre { get; set; }
    
        public virtual ICollection<stProgramasDocentesSubconceptos> stProgramasDocentesSubconceptos { get; set; }
    }
}
