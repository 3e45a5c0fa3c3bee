/*
 * Holds one evaluation row with its identifiers, the grade and status flags, and a stHorarioAlumno
 * reference that may stay null. It has no logic of its own.
 */
namespace Nova.Models
{
    /// <summary>
    /// Momento de evaluación del reglamento con la calificación del alumno, si la tiene
    /// (ReglamentoEvaluacion.ObtenerEvaluacionesReglamentoAlumnos).
    /// </summary>
    public class EvaluacionesAlumnos
    {
        public long IdHorarioAlumno { get; set; }
        public long IdMomentoEvaluacionCalificacion { get; set; }
        public int IdCursoPeriodoMomento { get; set; }
        public short IdMomentoEvaluacion { get; set; }
        /// <summary>
        /// A non-nullable decimal, so a moment without a grade cannot show null here;
        /// rptCalificacion is a separate text field.
        /// </summary>
        public decimal Calificacion { get; set; }
        public bool EsReprobada { get; set; }
        public bool EsNp { get; set; }
        public bool EsDefinitiva { get; set; }
        public bool EsReprobadaSinPago { get; set; }
        public string rptCalificacion { get; set; }
        public string Evaluacion { get; set; }
        public stHorarioAlumno stHorarioAlumno { get; set; }
    }
}
