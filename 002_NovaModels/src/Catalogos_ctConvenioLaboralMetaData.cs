/*
 * Declares a validation rule that makes ConvenioLaboral a required value.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class Catalogos_ctConvenioLaboralMetaData
    {

        [Required]
        public object ConvenioLaboral { get; set; }

    }
}
