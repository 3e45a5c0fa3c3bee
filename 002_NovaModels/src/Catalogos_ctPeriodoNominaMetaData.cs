/*
 * Declares a validation rule that makes PeriodoNomina a required value.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class Catalogos_ctPeriodoNominaMetaData
    {

        [Required]
        public object PeriodoNomina { get; set; }

    }
}
