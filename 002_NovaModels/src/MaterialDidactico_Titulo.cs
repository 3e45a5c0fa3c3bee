/*
 * Title catalogue row for one material type. Its stock lives in MaterialDidactico_InventarioTitulo
 * rows, so one title can have several inventory entries, such as entries with different
 * IdConvocatoria values.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class MaterialDidactico_Titulo
    {
        public MaterialDidactico_Titulo()
        {
            this.MaterialDidactico_InventarioTitulo = new HashSet<MaterialDidactico_InventarioTitulo>();
        }
    
        public int IdTitulo { get; set; }
        public string Titulo { get; set; }
        public short IdTipoMaterial { get; set; }
    
        public virtual ICollection<MaterialDidactico_InventarioTitulo> MaterialDidactico_InventarioTitulo { get; set; }
        public virtual MaterialDidactico_TipoMaterial MaterialDidactico_TipoMaterial { get; set; }
    }
}
