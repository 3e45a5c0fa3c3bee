/*
 * Internet type catalog entity that lists the organizational-unit internet contracts using each
 * type. The constructor starts this collection empty, so it is never null on a new object.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class Mst_TipoInternet
    {
        public Mst_TipoInternet()
        {
            this.Mst_EstructuraOrganicaProveedorInternet = new HashSet<Mst_EstructuraOrganicaProveedorInternet>();
        }
    
    
        public int IdTipoInternet { get; set; }
        public string TipoInternet { get; set; }
    
        public virtual ICollection<Mst_EstructuraOrganicaProveedorInternet> Mst_EstructuraOrganicaProveedorInternet { get; set; }
    }
}
