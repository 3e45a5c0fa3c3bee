/*
 * Catalog row with a short id and a Nombre. Its stProgramasEstudio collection starts as an empty
 * HashSet, so new instances need no null check before adding.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class ctProgramaEstudioTipo
    {
        public ctProgramaEstudioTipo()
        {
            this.stProgramasEstudio = new HashSet<stProgramasEstudio>();
        }
    
        public short IdProgramaEstudioTipo { get; set; }
        public string Nombre { get; set; }
    
        public virtual ICollection<stProgramasEstudio> stProgramasEstudio { get; set; }
    }
}
