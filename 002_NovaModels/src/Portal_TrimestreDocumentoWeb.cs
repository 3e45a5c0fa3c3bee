/*
 * Entity class for a trimester, with its name, month-period text and number. It groups the
 * Portal_DatosDocumentoWeb records that point at it through IdTrimesteDocumentoWeb.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Portal_TrimestreDocumentoWeb
    {

        public Portal_TrimestreDocumentoWeb()
        {
            this.Portal_DatosDocumentoWeb = new HashSet<Portal_DatosDocumentoWeb>();
        }


        public int IdTrimesteDocumentoWeb { get; set; }

        public string NombreTrimestre { get; set; }

        public string PeriodoMesesTrimestre { get; set; }

        /// <summary>
        /// Numeric position of the trimester, kept separate from the key.
        /// </summary>
        public int Numero { get; set; }


        public virtual ICollection<Portal_DatosDocumentoWeb> Portal_DatosDocumentoWeb { get; set; }
    }
}
