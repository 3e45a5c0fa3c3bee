/*
 * Top-level TI classification catalogue holding the MstctDispositivo rows under it, which start as
 * an empty set.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class MstctClasificacionTI
    {
        public MstctClasificacionTI()
        {
            this.MstctDispositivo = new HashSet<MstctDispositivo>();
        }
    
        public int IdClasificacionTI { get; set; }
        public string ClasificacionTI { get; set; }
    
        public virtual ICollection<MstctDispositivo> MstctDispositivo { get; set; }
    }
}
