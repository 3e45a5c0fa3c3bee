namespace Nova.Models
{
    /// <summary>
    /// Renglón del reporte del artículo 36 (se llena con Dapper).
    /// </summary>
    public class Articulo36
    {
    }
}
