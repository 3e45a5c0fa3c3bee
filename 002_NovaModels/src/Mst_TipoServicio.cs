/*
 * Service type catalog entity with a name and a description. The constructor starts its provider
 * links empty, and Mst_TipoServicioMetaData makes both text fields required.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class Mst_TipoServicio
    {
        public Mst_TipoServicio()
        {
            this.Mst_ProveedorTipoServicio = new HashSet<Mst_ProveedorTipoServicio>();
        }
    
    
        public int IdTipoServicio { get; set; }
        public string TipoServicio { get; set; }
        public string Descripcion { get; set; }
    
        public virtual ICollection<Mst_ProveedorTipoServicio> Mst_ProveedorTipoServicio { get; set; }
    }
}
