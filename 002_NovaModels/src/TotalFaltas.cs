namespace Nova.Models
{
    /// <summary>
    /// Renglón del total de faltas por trabajador (se llena con Dapper): las columnas que
    /// seleccionan getTotalFaltas, getTotalFaltasJustificadas y getFaltasporAplicar.
    /// </summary>
    public class TotalFaltas
    {
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public string Sexo { get; set; }
        public string UbicacionFisica { get; set; }
        public string Incidencia { get; set; }
        public System.DateTime Fecha { get; set; }
        public string Observaciones { get; set; }
        public short Horas { get; set; }
        public short IdEstructuraOrganicaFisica { get; set; }
    }
}
