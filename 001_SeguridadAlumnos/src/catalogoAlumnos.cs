namespace SeguridadAlumnos
{
    /// <summary>
    /// Alumno de bdAries con su correo, su plantel y su carrera, como lo guarda la lista de Alumnos.
    /// </summary>
    public class catalogoAlumnos
    {
        public string Curp { get; set; }
        public string Matricula { get; set; }
        public string Nombre { get; set; }
        public string ApPaterno { get; set; }
        public string ApMaterno { get; set; }
        public string CorreoElectronico { get; set; }
        public short IdCampus { get; set; }
        public string Campus { get; set; }
        public short IdModalidadEstudio { get; set; }
        public string Carrera { get; set; }
        public short IdCicloEscolar { get; set; }
        public short IdValorCiclo { get; set; }
        public short IdStatusAlumno { get; set; }
    }
}
