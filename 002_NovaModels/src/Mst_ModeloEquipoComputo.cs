/*
 * Model entity for computer equipment, belonging to one brand through IdMarcaEquipoComputo and
 * listing the equipment of that model. The constructor makes that list empty rather than null.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class Mst_ModeloEquipoComputo
    {
        public Mst_ModeloEquipoComputo()
        {
            this.Mst_EquipoComputo = new HashSet<Mst_EquipoComputo>();
        }
    
    
        public int IdModeloEquipoComputo { get; set; }
        public string ModeloEquipoComputo { get; set; }
        public int IdMarcaEquipoComputo { get; set; }
    
        public virtual ICollection<Mst_EquipoComputo> Mst_EquipoComputo { get; set; }
        public virtual Mst_MarcaEquipoComputo Mst_MarcaEquipoComputo { get; set; }
    }
}
