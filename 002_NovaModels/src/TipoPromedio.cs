/*
 * Average kinds taken by IReglamento.FormatearPromedio, numbered 0 to 3.
 */
using System.Data.SqlClient;
using Nova.Libraries;


namespace Nova.Models
{
    public enum TipoPromedio
    {
        Periodo,
        Final,
        Grado,
        Evaluacion
    }
}
