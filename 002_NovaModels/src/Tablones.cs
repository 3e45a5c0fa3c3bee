/*
 * Validation rules, enforced through DataAnnotations attributes, for an incidence type form and a
 * sub-deduction type form.
 */
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    public class Catalogos_ctTipoIncidenciaMetaData 
    {
        /// <summary>
        /// Required rejects an empty name, and the pattern then allows only letters, Ñ/ñ, accented
        /// vowels and spaces. "Falta médica" passes, while "Falta 2" fails on the digit.
        /// </summary>
        [Required]
        [RegularExpression(@"^[A-Za-zÑñáéíóúÁÉÍÓÚ  ]*$", ErrorMessage = "Únicamente letras por favor !!")]
        public string Incidencia { get; set; }

        [Required]
        public bool EsCambioEstatus { get; set; }

        [Required]
        public bool EsAfectacionCalculoNomina { get; set; }

        [Required]
        public short IdCuentaContable { get; set; }
    }

    public class Deducciones_TipoSubDeduccionMetaData 
    {
        [Required(ErrorMessage = "El tipo de subdeducción es un campo obligatorio")]
        public object TipoSubDeduccion { get; set; }
    }
}
