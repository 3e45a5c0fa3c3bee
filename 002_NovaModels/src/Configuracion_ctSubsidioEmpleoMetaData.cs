/*
 * Required-field rules, with Spanish error messages, for a subsidy bracket's income bounds, fixed
 * amount and dates. The properties are typed object and carry only their names and attributes.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class Configuracion_ctSubsidioEmpleoMetaData 
    {

        /// <summary>
        /// Both income bounds share one message, so a failure does not say which bound is missing.
        /// </summary>
        [Required(ErrorMessage = "El ingreso es un campo obligatorio")]
        public object IngresosDesde { get; set; }

        [Required(ErrorMessage = "El ingreso es un campo obligatorio")]
        public object IngresosHasta { get; set; }

        [Required(ErrorMessage = "La cuota fija del subsidio es un campo obligatorio")]
        public object Subsidio { get; set; }

        [Required(ErrorMessage = "La fecha de inicio es un campo obligatorio")]
        public object FechaInicio { get; set; }

        [Required(ErrorMessage = "La fecha de termino es un campo obligatorio")]
        public object FechaTermino { get; set; }
    }
}
