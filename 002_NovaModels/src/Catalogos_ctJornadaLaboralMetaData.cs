/*
 * Validation metadata that requires a work-shift name and whole-number maximum and minimum hours.
 */
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    public class Catalogos_ctJornadaLaboralMetaData
    {
        [Required]
        public object JornadaLaboral { get; set; }

        /// <summary>
        /// The pattern accepts one or two digits, so 8 and 12 pass and 100 fails. Empty text
        /// matches no digits and is rejected by Required.
        /// </summary>
        [Required]
        [RegularExpression(@"^[0-9]{1,2}?$", ErrorMessage = "El formato para HorasMaximo debe de ser : 99")]
        public object HorasMaximo { get; set; }

        [Required]
        [RegularExpression(@"^[0-9]{1,2}?$", ErrorMessage = "El formato para HorasMinimo debe de ser : 99")]
        public object HorasMinimo { get; set; }
    }
}
