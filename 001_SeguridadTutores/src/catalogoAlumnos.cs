namespace SeguridadTutores
{
    /// <summary>
    /// Alumno de bdAries visto por su tutor: el correo es el del tutor.
    /// </summary>
    public class catalogoAlumnos
    {
        public string Curp { get; set; }
        public string Matricula { get; set; }
        public string Nombre { get; set; }
        public string ApPaterno { get; set; }
        public string ApMaterno { get; set; }
        public string CorreoElectronicoTutor { get; set; }
    }
}
