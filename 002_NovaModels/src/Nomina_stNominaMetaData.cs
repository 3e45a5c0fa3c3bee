/*
 * Requires payroll start and end dates. A custom attribute compares the end date with the property
 * named FechaInicio.
 */
using Nova.Validation;
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    public class Nomina_stNominaMetaData
    {
        [Required]
        public object FechaInicio { get; set; }

        [Required]
        [DateGreaterThanAttribute("FechaInicio", "Estimated end date must be greater than the start date of the project")]
        public object FechaTermino { get; set; }
    }
}
