namespace Nova.Models
{
    /// <summary>
    /// Promedio del alumno en un ciclo (stAlumnosPromedio).
    /// </summary>
    public class AlumnosAprovechamiento
    {
        public string CicloEscolar { get; set; }
        public short Semestre { get; set; }
        public decimal Promedio { get; set; }
    }
}
