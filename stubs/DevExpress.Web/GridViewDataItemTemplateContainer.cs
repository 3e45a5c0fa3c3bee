// Marcador de DevExpress.Web.GridViewDataItemTemplateContainer (suite comercial, no se reconstruye):
// solo el registro de la fila que lee la aplicación.
namespace DevExpress.Web
{
    public class GridViewDataItemTemplateContainer
    {
        public object DataItem { get; set; }
    }
}
