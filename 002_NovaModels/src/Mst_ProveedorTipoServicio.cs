/*
 * Join entity that pairs one provider with one service type. Its key is what internet contracts
 * reference, and the constructor starts the contract collection empty so contracts can be attached
 * right away.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class Mst_ProveedorTipoServicio
    {
        public Mst_ProveedorTipoServicio()
        {
            this.Mst_EstructuraOrganicaProveedorInternet = new HashSet<Mst_EstructuraOrganicaProveedorInternet>();
        }
    
    
        public int IdProveedorTipoServicio { get; set; }
        public int IdTipoServicio { get; set; }
        public int IdProveedor { get; set; }
    
        public virtual ICollection<Mst_EstructuraOrganicaProveedorInternet> Mst_EstructuraOrganicaProveedorInternet { get; set; }
        public virtual Mst_Proveedor Mst_Proveedor { get; set; }
        public virtual Mst_TipoServicio Mst_TipoServicio { get; set; }
    }
}
