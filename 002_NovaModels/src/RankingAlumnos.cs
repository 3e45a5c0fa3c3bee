namespace Nova.Models
{
    /// <summary>
    /// Lugar de un alumno entre los mejores promedios de su plantel o su carrera.
    /// </summary>
    public class RankingAlumnos
    {
        public long Posicion { get; set; }
        public string Curp { get; set; }
        public string Alumno { get; set; }
        public decimal Promedio { get; set; }
    }
}
