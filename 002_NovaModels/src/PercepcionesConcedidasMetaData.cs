/*
 * Supplies the validation and scaffolding rules that Percepciones_stPercepcionesConcedidas picks
 * up by property name. The ids and movement fields are hidden from scaffolding, while the worker,
 * perception and start date are required.
 */
using System;
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    public class PercepcionesConcedidasMetaData
    {
        [ScaffoldColumn(false)]
        public object IdPercepcionesConcedidas { get; set; }

        /// <summary>
        /// {0} is replaced by the Display name, so a negative worker id reports "El valor para
        /// Trabajador no es válido".
        /// </summary>
        [Required]
        [Display(Name = "Trabajador")]
        [Range(0, int.MaxValue, ErrorMessage = "El valor para {0} no es válido")]
        public object IdTrabajador { get; set; }

        [Required]
        [Display(Name = "Percepción")]
        [Range(0, int.MaxValue, ErrorMessage = "El valor para {0} no es válido")]
        public object IdPercepcion { get; set; }

        /// <summary>
        /// DataType mainly selects the date-time editor and display templates rather than parsing
        /// the value.
        /// </summary>
        [Required]
        [Display(Name = "Fecha Inicio")]
        [DataType(DataType.DateTime, ErrorMessage = "Tipo Datetime invalido")]
        public object FechaInicio { get; set; }

        [Display(Name = "Fecha Termino")]
        [DataType(DataType.DateTime, ErrorMessage = "Tipo Datetime invalido")]
        public object FechaTermino { get; set; }

        [ScaffoldColumn(false)]
        public object IdConvenioLaboralTrabajadorCategoriaMovimiento { get; set; }

        [ScaffoldColumn(false)]
        public object FechaMovimiento { get; set; }
    }
}
