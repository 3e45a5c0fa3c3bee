/*
 * Makes Justificacion required on SieJustificacion and supplies its validation error message.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class SieJustificacionMetaData
    {
        [Required(ErrorMessage = "Justificacion es un campo obligatorio")]
        public Object Justificacion { get; set; }
    }
}
