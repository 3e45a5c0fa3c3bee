namespace SeguridadTutores
{
    /// <summary>
    /// Resultado de ValidateUser: Success indica que el correo es del tutor de algún alumno.
    /// </summary>
    public class ResultadoValidacion
    {
        public bool Success { get; set; }
    }
}
