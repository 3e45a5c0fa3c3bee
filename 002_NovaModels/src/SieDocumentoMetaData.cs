/*
 * Makes Documento required on SieDocumento and supplies its error message.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    public class SieDocumentoMetaData
    {
        [Required(ErrorMessage = "Documento es un campo obligatorio")]
        public Object Documento { get; set; }

    }


}
