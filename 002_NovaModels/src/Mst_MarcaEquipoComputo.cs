/*
 * Brand entity for computer equipment, tied to one equipment type by IdTipoEquipoComputo and
 * owning both its models and the equipment of that brand. The constructor starts both collections
 * empty, so children can be added before anything is loaded.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class Mst_MarcaEquipoComputo
    {
        public Mst_MarcaEquipoComputo()
        {
            this.Mst_EquipoComputo = new HashSet<Mst_EquipoComputo>();
            this.Mst_ModeloEquipoComputo = new HashSet<Mst_ModeloEquipoComputo>();
        }
    
    
        public int IdMarcaEquipoComputo { get; set; }
        public string MarcaEquipoComputo { get; set; }
        public int IdTipoEquipoComputo { get; set; }
    
        public virtual ICollection<Mst_EquipoComputo> Mst_EquipoComputo { get; set; }
        public virtual Mst_TipoEquipoComputo Mst_TipoEquipoComputo { get; set; }
        public virtual ICollection<Mst_ModeloEquipoComputo> Mst_ModeloEquipoComputo { get; set; }
    }
}
