/*
 * Validation rules for a ZonaSalarioMinimo value: it is required, and only letters, accented
 * vowels, Ñ/ñ and the listed blank characters are accepted.
 */
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    public class Catalogos_ctZonaSalarioMinimoMetaData
    {
        [Required]
        [RegularExpression(@"^[A-Za-zÑñáéíóúÁÉÍÓÚ  ]*$", ErrorMessage = " Únicamente letras por favor !!")]
        public string ZonaSalarioMinimo { get; set;  }


        
    }
}
