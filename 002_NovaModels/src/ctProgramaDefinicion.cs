/*
 * Catalog row with a short id and a Nombre. The constructor starts its stProgramasAsignacion
 * collection as an empty HashSet, so new instances can take related rows without a null check.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class ctProgramaDefinicion
    {
        public ctProgramaDefinicion()
        {
            this.stProgramasAsignacion = new HashSet<stProgramasAsignacion>();
        }
    
        public short IdProgramaDefinicion { get; set; }
        public string Nombre { get; set; }
    
        public virtual ICollection<stProgramasAsignacion> stProgramasAsignacion { get; set; }
    }
}
