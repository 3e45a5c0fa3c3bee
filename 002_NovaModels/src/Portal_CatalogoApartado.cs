/*
 * Entity class for a section row that belongs to one Portal_CatalogoDocumento through
 * IdPortalCatalogoDocumento and holds the Portal_DatosDocumentoWeb records filed under it.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Portal_CatalogoApartado
    {

        public Portal_CatalogoApartado()
        {
            // Starts the collection empty so items can be added without a null check.
            this.Portal_DatosDocumentoWeb = new HashSet<Portal_DatosDocumentoWeb>();
        }


        public int IdPortalCatalogoApartado { get; set; }

        public string PortalCatalogoApartado { get; set; }

        public int IdPortalCatalogoDocumento { get; set; }


        public virtual Portal_CatalogoDocumento Portal_CatalogoDocumento { get; set; }

        public virtual ICollection<Portal_DatosDocumentoWeb> Portal_DatosDocumentoWeb { get; set; }
    }
}
