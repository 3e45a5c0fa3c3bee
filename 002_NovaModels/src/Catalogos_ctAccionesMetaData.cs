/*
 * Gives Accion and Clave their required-field rules and messages. The properties are typed object
 * because only their attributes are read.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class Catalogos_ctAccionesMetaData
    {
        [Required(ErrorMessage = "La descripcion de la acción es un campo obligatorio")]
        public object Accion { get; set; }
        [Required(ErrorMessage = "La clave de la acción es un campo obligatorio")]
        public object Clave { get; set; }
    }

}
