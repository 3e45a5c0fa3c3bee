/*
 * Declares a validation rule that makes RelacionLaboral a required value.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class Catalogos_ctRelacionLaboralMetaData
    {

        [Required]
        public object RelacionLaboral { get; set; }

    }
}
