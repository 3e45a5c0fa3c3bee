/*
 * Requires every field of a worker's bank account record and limits the account number to ASCII
 * digits.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class Kardex_stTrabajadorCuentasMetaData
    {

        [Required(ErrorMessage = "El nombre del trabajador es un campo obligatorio")]
        public object IdTrabajador { get; set; }

        [Required(ErrorMessage = "La institución financiera es un campo obligatorio")]
        public object IdInstitucionFinanciera { get; set; }

        [Required(ErrorMessage = "La forma de pago es un campo obligatorio")]
        public object IdFormaDePago { get; set; }

        [Required(ErrorMessage = "Es vigente es un  campo obligatorio")]
        public object EsVigente { get; set; }

        /// <summary>
        /// The pattern accepts an empty string, so it is Required that rejects a missing number.
        /// For example, "0123" passes and "12-34" fails with the digits-only message.
        /// </summary>
        [Required(ErrorMessage = "El número de cuenta es un  campo obligatorio")]
        [RegularExpression(@"(^[0-9]*$)", ErrorMessage = "Digite solo números")]
        public object NumeroCuenta { get; set; }
    }
}
