// Marcador de DevExpress.Web.Mvc.GridViewSettings (suite comercial, no se reconstruye):
// la aplicación solo lo nombra como tipo de parámetro.
namespace DevExpress.Web.Mvc
{
    public class GridViewSettings
    {
    }
}
