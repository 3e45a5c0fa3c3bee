/*
 * Catalog row with a short id and a Nombre. Its stEstructuraCampus collection, also held by
 * ctStatusEstructura, starts as an empty HashSet.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class ctTipoEstructura
    {
        public ctTipoEstructura()
        {
            this.stEstructuraCampus = new HashSet<stEstructuraCampus>();
        }
    
        public short IdTipoEstructura { get; set; }
        public string Nombre { get; set; }
    
        public virtual ICollection<stEstructuraCampus> stEstructuraCampus { get; set; }
    }
}
