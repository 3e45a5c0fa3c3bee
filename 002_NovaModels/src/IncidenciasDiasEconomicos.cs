namespace Nova.Models
{
    /// <summary>
    /// Renglón de los reportes de incidencias (se llena con Dapper).
    /// </summary>
    public class IncidenciasDiasEconomicos
    {
    }
}
