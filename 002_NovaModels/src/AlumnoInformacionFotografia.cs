namespace Nova.Models
{
    /// <summary>
    /// Renglón de la consulta de fotografías de CredencialesController.ReduceFotografia.
    /// </summary>
    public class AlumnoInformacionFotografia
    {
        public string Curp { get; set; }
        public string Nombre { get; set; }
        public string ApPaterno { get; set; }
        public string ApMaterno { get; set; }
        public string CentroEducativo { get; set; }
        public string Semestre { get; set; }
        public string TipoImagen { get; set; }
        public long TamañoBytes { get; set; }
    }
}
