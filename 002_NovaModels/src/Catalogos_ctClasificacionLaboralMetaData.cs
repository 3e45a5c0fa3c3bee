/*
 * Declares a validation rule that makes ClasificacionLaboral a required value.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class Catalogos_ctClasificacionLaboralMetaData
    {

        [Required]
        public object ClasificacionLaboral { get; set; }

    }
}
