/*
 * Declares validation rules with data-annotation attributes: Convocatoria and Proposito are
 * required, Proposito is capped at 500 characters, and FechaTerminoConvocatoria is compared with
 * FechaInicioConvocatoria.
 */
namespace Nova.Models
{
    using Nova.Validation;
    using  System.ComponentModel.DataAnnotations;

    using System.Web;
    using System.Web.UI;

public class Capacitacion_stConvocatoriaMetaData 
{

           [DateGreaterThan("FechaInicioConvocatoria", "La fecha de inicio debe de ser mayor o igual a la fecha de término de la convocatoria")]
         public object FechaTerminoConvocatoria { get; set; }
         [System.ComponentModel.DataAnnotations.Required]
         public object Convocatoria { get; set; }
        
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(500, ErrorMessage= "El propósito no debe de exceder los 500 carácteres")]
         public object Proposito { get; set; }
    }
}
