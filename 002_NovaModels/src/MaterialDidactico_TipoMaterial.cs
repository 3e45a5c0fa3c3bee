/*
 * Catalogue of material types. Each MaterialDidactico_Titulo refers to one through IdTipoMaterial,
 * and the collection of titles starts empty.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class MaterialDidactico_TipoMaterial
    {
        public MaterialDidactico_TipoMaterial()
        {
            this.MaterialDidactico_Titulo = new HashSet<MaterialDidactico_Titulo>();
        }
    
        public short IdTipoMaterial { get; set; }
        public string TipoMaterial { get; set; }
    
        public virtual ICollection<MaterialDidactico_Titulo> MaterialDidactico_Titulo { get; set; }
    }
}
