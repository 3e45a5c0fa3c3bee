/*
 * Provider entity holding a company name, contact name parts, phones and an email address. It owns
 * links to the service types it offers, a collection the constructor starts empty. Required rules
 * for every field come from Mst_ProveedorMetaData.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class Mst_Proveedor
    {
        public Mst_Proveedor()
        {
            this.Mst_ProveedorTipoServicio = new HashSet<Mst_ProveedorTipoServicio>();
        }
    
    
        public int IdProveedor { get; set; }
        public string RazonSocial { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public string TelefonoOficina { get; set; }
        public string TelefonoMovil { get; set; }
        public string CorreoElectronico { get; set; }
    
        public virtual ICollection<Mst_ProveedorTipoServicio> Mst_ProveedorTipoServicio { get; set; }
    }
}
