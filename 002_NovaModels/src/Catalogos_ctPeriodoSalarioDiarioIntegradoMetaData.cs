/*
 * Declares validation rules for the salary-period catalog: both fields are required, and
 * TotalQuincenas must be one or two digits.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    public class Catalogos_ctPeriodoSalarioDiarioIntegradoMetaData
    {
        [Required]
        public object PeriodoSalarioDiarioIntegrado { get; set; }
        
        [Required]
        [RegularExpression(@"^[0-9]{1,2}?$", ErrorMessage = "El formato para TotalQuincenas debe de ser : 99")]
        public object TotalQuincenas { get; set; }
    }
}
