namespace Nova.Models
{
    /// <summary>
    /// Promedio del alumno en las asignaturas de un área de conocimiento.
    /// </summary>
    public class AlumnosAprovechamientoArea
    {
        public string AreaConocimiento { get; set; }
        public decimal Promedio { get; set; }
    }
}
