/*
 * Catalog row with a short id and a Nombre. Its ctPlanEstudio collection starts as an empty
 * HashSet.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class ctStatusPlan
    {
        public ctStatusPlan()
        {
            this.ctPlanEstudio = new HashSet<ctPlanEstudio>();
        }
    
        public short IdStatusPlan { get; set; }
        public string Nombre { get; set; }
    
        public virtual ICollection<ctPlanEstudio> ctPlanEstudio { get; set; }
    }
}
