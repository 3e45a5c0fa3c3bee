/*
 * Makes both the worker status name and its status group identifier required. Each one reports its
 * own message when no value is supplied.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class Catalogos_ctEstatusTrabajadorMetaData
    {

        [Required(ErrorMessage = "El estatus del trabajador es un campo obligatorio")]
        public object EstatusTrabajador { get; set; }

        [Required(ErrorMessage = "El grupo del estatus del trabajador es un campo obligatorio")]
        public object IdGrupoEstatusTrabajador { get; set; }


    }
}
