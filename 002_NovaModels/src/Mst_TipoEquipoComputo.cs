/*
 * Equipment type catalog entity, the parent of both the brands and the equipment items of that
 * type. The constructor sets both collections to empty sets, so neither is null on a new object.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class Mst_TipoEquipoComputo
    {
        public Mst_TipoEquipoComputo()
        {
            this.Mst_EquipoComputo = new HashSet<Mst_EquipoComputo>();
            this.Mst_MarcaEquipoComputo = new HashSet<Mst_MarcaEquipoComputo>();
        }
    
    
        public int IdTipoEquipoComputo { get; set; }
        public string TipoEquipoComputo { get; set; }
    
        public virtual ICollection<Mst_EquipoComputo> Mst_EquipoComputo { get; set; }
        public virtual ICollection<Mst_MarcaEquipoComputo> Mst_MarcaEquipoComputo { get; set; }
    }
}
