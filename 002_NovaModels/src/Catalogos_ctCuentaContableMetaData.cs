/*
 * Makes CuentaContable required and reports the given Spanish message when validation finds no
 * value.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class Catalogos_ctCuentaContableMetaData
    {

        [Required(ErrorMessage = "CuentaContable es un campo obligatorio")]
        public object CuentaContable { get; set; }

    }
}
