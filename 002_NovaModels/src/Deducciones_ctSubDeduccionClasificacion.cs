/*
 * Classification lookup entity that pairs IdSubDeduccionClasificacion with its
 * DeduccionClasificacion text and the sub-deduction rows filed under it.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class Deducciones_ctSubDeduccionClasificacion
    {
        public Deducciones_ctSubDeduccionClasificacion()
        {
            // The set starts empty so a new classification can take children at once.
            this.Deducciones_ctSubDeduccion = new HashSet<Deducciones_ctSubDeduccion>();
        }
    
        public short IdSubDeduccionClasificacion { get; set; }
        public string DeduccionClasificacion { get; set; }
    
        public virtual ICollection<Deducciones_ctSubDeduccion> Deducciones_ctSubDeduccion { get; set; }
    }
}
