/*
 * Requires the five fields of an ISR table row: the group, the lower and upper limits, the fixed
 * fee and the percentage applied to the amount above the lower limit.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    /// <summary>
    /// MetadataType makes the empty validation class take its rules from the metadata class below.
    /// The rules are matched to properties by name, so the object type of each property does not
    /// matter.
    /// </summary>
    [MetadataType(typeof(Configuracion_ctISRMetaData))]
    public class Configuracion_ctISRValidation { }
    public class Configuracion_ctISRMetaData
    {

        [Required(ErrorMessage = "El Grupo ISR es un campo obligatorio")]
        public object IdIsrGrupo { get; set; }

        [Required(ErrorMessage = "El límite inferior es un campo obligatorio")]
        public object LimiteInferior { get; set; }

        [Required(ErrorMessage = "El límite superior es un campo obligatorio")]
        public object LimiteSuperior { get; set; }

        [Required(ErrorMessage = "La cuota fija es un campo obligatorio")]
        public object CuotaFija { get; set; }

        [Required(ErrorMessage = "El porcentaje para aplicarse al excedente del límite inferior es un campo obligatorio")]
        public object PorcentajeAplicarseExcedenteLimiteInferior { get; set; }
    }
}
