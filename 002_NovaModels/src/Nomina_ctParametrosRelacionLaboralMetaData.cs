/*
 * Pairs required-field rules for labor-relationship parameters with a lookup that loads the
 * labor-relationship catalog. The rules cover vacation-bonus days and percentage, five-year bonus,
 * year-end bonus, personal days and validity dates. The metadata class only holds attributes: its
 * properties are typed object because only their names and attributes carry meaning, and they hold
 * no data. The lookup builds a fresh context on each call and reads the whole table into memory.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Nova.Models
{
    public class Catalogos_ctParametrosRelacionLaboralMetaData
    {
        /// <summary>
        /// Required fails on null and on empty or whitespace text, so a flag such as
        /// EsCalcularQuinquenio set to false still passes.
        /// </summary>
        [Required(ErrorMessage = "La relacion laboral es un campo obligatorio")]
        public object IdRelacionConvenioLaboral { get; set; }

        [Required(ErrorMessage = "Los días de prima vacacional es un campo obligatorio")]
        public object DiasPrimaVacacional { get; set; }

        [Required(ErrorMessage = "El porcentaje de prima vacacional es un campo obligatorio")]
        public object PorcentajePrimaVacacional { get; set; }

        [Required(ErrorMessage = "El porcentaje de quinquenio es un campo obligatorio")]
        public object PorcentajeQuinquenio { get; set; }

        [Required(ErrorMessage = "La fecha de inicio es un campo obligatorio")]
        public object FechaInicio { get; set; }

        [Required(ErrorMessage = "La fecha final es un campo obligatorio")]
        public object FechaFinal { get; set; }

        [Required(ErrorMessage = "Los años de quinquenio es un campo obligatorio")]
        public object AñosQuinquenio { get; set; }

        [Required(ErrorMessage = "Los días de aguinaldo es un campo obligatorio")]
        public object DiasAguinaldo { get; set; }

        [Required(ErrorMessage = "Los meses de derecho a prima vacacional es un campo obligatorio")]
        public object MesesDerechoPrimaVacacional { get; set; }

        [Required(ErrorMessage = "Quinquenio es un campo obligatorio")]
        public object EsCalcularQuinquenio { get; set; }

        [Required(ErrorMessage = "Puntualidad y asistencia es un campo obligatorio")]
        public object EsAplicaPuntualidadyAsistencia { get; set; }

        [Required(ErrorMessage = "Guardería es un campo obligatorio")]
        public object EsAplicaGuarderia { get; set; }

        [Required(ErrorMessage = "Los días Económicos es un campo obligatorio")]
        public object DiasEconomicosPorAño { get; set; }

        [Required(ErrorMessage = "El maximo de días económicos mensuales es un campo obligatorio")]
        public object MaximoDiasEconomicosMensuales { get; set; }
    }


    public class RelacionLaboral
    {
        private static bdNovaEntities db = new bdNovaEntities();

        public static System.Collections.Generic.List<Catalogos_ctRelacionLaboral> ObtenRelacionLaboral()
        {
            var contexto = new bdNovaEntities();
            // The identity Select returns each row unchanged, and ToList runs the query right
            // away, so the list is full before the method returns.
            return contexto.Catalogos_ctRelacionLaboral.Select(relacionLaboral => relacionLaboral).ToList();
        }
    }
}
