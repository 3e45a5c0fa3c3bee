/*
 * Catalog row with a short id and a Nombre. Its stEstructuraCampus collection, also referenced
 * from ctTipoEstructura, starts as an empty HashSet.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class ctStatusEstructura
    {
        public ctStatusEstructura()
        {
            this.stEstructuraCampus = new HashSet<stEstructuraCampus>();
        }
    
        public short IdStatusEstructura { get; set; }
        public string Nombre { get; set; }
    
        public virtual ICollection<stEstructuraCampus> stEstructuraCampus { get; set; }
    }
}
