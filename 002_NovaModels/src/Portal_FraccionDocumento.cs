/*
 * Entity class for a fraction that groups Portal_DatosDocumentoWeb records and may belong to one
 * Portal_IncisoFraccionDocumento.
 */
using System;
using System.Collections.Generic;

namespace Nova.Models
{

    public class Portal_FraccionDocumento
    {

        public Portal_FraccionDocumento()
        {
            // Starts empty so documents can be added without a null check.
            this.Portal_DatosDocumentoWeb = new HashSet<Portal_DatosDocumentoWeb>();
        }


        public int IdFraccionDocumento { get; set; }

        public string NombreFraccionDocumento { get; set; }

        /// <summary>
        /// Nullable, so a fraction need not point at any inciso.
        /// </summary>
        public Nullable<int> IdIncisoFraccionDocumento { get; set; }


        public virtual ICollection<Portal_DatosDocumentoWeb> Portal_DatosDocumentoWeb { get; set; }

        public virtual Portal_IncisoFraccionDocumento Portal_IncisoFraccionDocumento { get; set; }
    }
}
