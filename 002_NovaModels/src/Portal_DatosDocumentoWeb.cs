/*
 * Entity class for one published web document. Its integer IDs tie it to a section, a fraction and
 * a trimester, and each ID is paired with a virtual navigation property to the matching row.
 */
using System;

namespace Nova.Models
{
    public class Portal_DatosDocumentoWeb
    {

        public int IdDatosDocumentoWeb { get; set; }

        public string NombreDocumentoWeb { get; set; }

        /// <summary>
        /// The year is held as text, not as a number.
        /// </summary>
        public string Año { get; set; }

        public int IdTrimesteDocumentoWeb { get; set; }

        public int IdPortalCatalogoApartado { get; set; }

        public int IdFraccionDocumento { get; set; }

        public int Orden { get; set; }

        /// <summary>
        /// Non-nullable, so a record without an explicit date carries DateTime.MinValue.
        /// </summary>
        public System.DateTime FechaRegistro { get; set; }

        public int IdKardexRegistro { get; set; }

        public string Observaciones { get; set; }


        public virtual Portal_CatalogoApartado Portal_CatalogoApartado { get; set; }

        public virtual Portal_FraccionDocumento Portal_FraccionDocumento { get; set; }

        public virtual Portal_TrimestreDocumentoWeb Portal_TrimestreDocumentoWeb { get; set; }
    }
}
