/*
 * Entity class for a document catalog row that owns a collection of Portal_CatalogoApartado
 * sections. The constructor starts that collection empty, so sections can be added right away.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Portal_CatalogoDocumento
    {

        public Portal_CatalogoDocumento()
        {
            this.Portal_CatalogoApartado = new HashSet<Portal_CatalogoApartado>();
        }


        public int IdPortalCatalogoDocumento { get; set; }

        public string NombrePortalCatalogoDocumento { get; set; }


        public virtual ICollection<Portal_CatalogoApartado> Portal_CatalogoApartado { get; set; }
    }
}
