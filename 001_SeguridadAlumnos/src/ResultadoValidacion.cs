namespace SeguridadAlumnos
{
    /// <summary>
    /// Resultado de ValidateUser: Success indica que el correo es de un alumno registrado.
    /// </summary>
    public class ResultadoValidacion
    {
        public bool Success { get; set; }
    }
}
