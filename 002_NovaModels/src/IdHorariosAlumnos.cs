namespace Nova.Models
{
    /// <summary>
    /// Alumno y horario de las calificaciones que se evalúan (ReglamentoEvaluacion.ObtenerIdHorariosAlumnos).
    /// </summary>
    public class IdHorariosAlumnos
    {
        public long IdHorario { get; set; }
        public long IdHorarioAlumno { get; set; }
        public string Curp { get; set; }
        public int IdPlanEstudioAsignatura { get; set; }
        public string Matricula { get; set; }
        public short IdCicloEscolar { get; set; }
        public short IdValorCiclo { get; set; }
    }
}
