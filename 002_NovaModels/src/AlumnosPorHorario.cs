/*
 * Holds one row of data as two long values and seven strings, with no logic of its own, so callers
 * do all filling and reading.
 */
namespace Nova.Models
{
    /// <summary>
    /// Alumno inscrito en un horario (Docentes.AlumnosPorHorario).
    /// </summary>
    public class AlumnosPorHorario
    {
        /// <summary>
        /// Plain long values, with no link between them enforced here.
        /// </summary>
        public long IdHorario { get; set; }
        public long IdHorarioAlumno { get; set; }
        public string Curp { get; set; }
        public string Nombre { get; set; }
        public string ApPaterno { get; set; }
        public string ApMaterno { get; set; }
        public string Asignatura { get; set; }
        public string Grupo { get; set; }
        public string CicloEscolar { get; set; }
    }
}
