namespace Nova.Models
{
    /// <summary>
    /// Renglón de los reportes de incidencias (se llena con Dapper): un trabajador en su ubicación
    /// física, lo de cada mes y el total.
    /// </summary>
    public class IncidenciasDiasEconomicos
    {
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public string UbicacionFisica { get; set; }
        public string PerteneceA { get; set; }
        public string RelacionLaboral { get; set; }
        public int? Enero { get; set; }
        public int? Febrero { get; set; }
        public int? Marzo { get; set; }
        public int? Abril { get; set; }
        public int? Mayo { get; set; }
        public int? Junio { get; set; }
        public int? Julio { get; set; }
        public int? Agosto { get; set; }
        public int? Septiembre { get; set; }
        public int? Octubre { get; set; }
        public int? Noviembre { get; set; }
        public int? Diciembre { get; set; }
        public int Total { get; set; }
        // Licencia activa del trabajador (solo en puntualidad y asistencia).
        public string Incidencia { get; set; }
    }
}
