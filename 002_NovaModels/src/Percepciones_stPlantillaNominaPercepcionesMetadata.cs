/*
 * Requires a payroll template and a perception when linking the two, with a Spanish message for
 * each missing value.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class Percepciones_stPlantillaNominaPercepcionesMetadata
    {

        [Required(ErrorMessage = "El tipo de platilla de la nómina es un campo obligatorio")]
        public object IdPlantillaNomina { get; set; }

        [Required(ErrorMessage = "La percepcion es un campo obligatorio")]
        public object IdPercepcion { get; set; }

    }
}
