namespace Nova.Models
{
    /// <summary>
    /// Alumno de un grupo en un ciclo, para imprimir su boleta.
    /// </summary>
    public class GrupoAlumnos
    {
        public string Curp { get; set; }
        public string Matricula { get; set; }
        public short IdCicloEscolar { get; set; }
    }

    /// <summary>
    /// Ciclo cursado por el alumno con el último periodo que tiene calificado.
    /// </summary>
    public class GrupoAlumnosEvaluaciones : GrupoAlumnos
    {
        public string Periodo { get; set; }
    }
}
