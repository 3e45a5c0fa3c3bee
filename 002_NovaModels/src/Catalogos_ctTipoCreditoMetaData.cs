/*
 * Makes the credit type name and the linked deduction identifier required. Each one reports its
 * own message when left empty.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class Catalogos_ctTipoCreditoMetaData
    {

        [Required(ErrorMessage = "El tipo de credito es un campo obligatorio")]
        public object TipoCredito { get; set; }

        [Required(ErrorMessage = "La deducción es un campo obligatorio")]
        public object IdDeduccion { get; set; }

    }
}
