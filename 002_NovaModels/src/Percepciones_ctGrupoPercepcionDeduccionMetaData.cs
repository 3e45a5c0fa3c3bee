/*
 * Makes the perception/deduction group name required and reports the given Spanish message when no
 * value is supplied.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class Percepciones_ctGrupoPercepcionDeduccionMetaData
    {

         [Required(ErrorMessage = "El grupo percepción deducción es un campo obligatorio")]
        public object GrupoPercepcionDeduccion { get; set; }



    }
}
