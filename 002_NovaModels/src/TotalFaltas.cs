namespace Nova.Models
{
    /// <summary>
    /// Renglón del total de faltas por trabajador (se llena con Dapper).
    /// </summary>
    public class TotalFaltas
    {
    }
}
