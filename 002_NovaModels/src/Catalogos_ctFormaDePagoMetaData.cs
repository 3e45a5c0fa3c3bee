/*
 * Declares a validation rule that makes FormaDePago a required value.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class Catalogos_ctFormaDePagoMetaData
    {

        [Required]
        public object FormaDePago { get; set; }

    }
}
