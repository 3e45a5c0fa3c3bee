/*
 * Makes GrupoPercepcion required and reports the given Spanish message when validation finds no
 * value.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class Catalogos_ctGrupoPercepcionesMetaData
    {
        [Required(ErrorMessage = "El grupo de percepción es un campo obligatorio")]
        public object GrupoPercepcion { get; set; }
    }
}
