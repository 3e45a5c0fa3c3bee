using System.Web.Mvc;

namespace Nova.Libraries.Helpers
{
    /// <summary>
    /// Mensaje para el usuario en la vista que se muestra (la vista lo pinta con su tipo).
    /// </summary>
    public static class MessageBox
    {
        public static void Show(ViewDataDictionary ViewData, TipoMensaje tipo, string msg)
        {
            ViewData["MessageBox"] = msg;
            ViewData["MessageBoxTipo"] = tipo.ToString();
        }
    }
}
