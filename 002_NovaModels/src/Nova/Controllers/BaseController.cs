using System.IO;
using System.Web.Mvc;
using Nova.Models;

namespace Nova.Controllers
{
    public enum TypePushNotification
    {
        success,
        info,
        warning,
        error,
    }

    /// <summary>
    /// Base de los controladores del personal: contexto de bdNova, respuestas JSON de las formas
    /// y avisos al usuario.
    /// </summary>
    public class BaseController : Controller
    {
        protected bdNovaEntities db = new bdNovaEntities();

        /// <summary>
        /// Respuesta de una forma: éxito, mensaje, la vista parcial con su modelo ya escrita en HTML,
        /// la dirección a la que sigue el navegador y el id del registro.
        /// </summary>
        protected JsonResult JsonView(bool success, string message, string viewName = null, object model = null,
            string redirectUrl = null, string id = null, string title = null)
        {
            return Json(new
            {
                success,
                message,
                html = viewName == null ? null : VistaParcialComoTexto(viewName, model),
                redirectUrl,
                id,
                title,
            }, JsonRequestBehavior.AllowGet);
        }

        private string VistaParcialComoTexto(string viewName, object model)
        {
            ViewData.Model = model;
            using (var escritor = new StringWriter())
            {
                var vista = ViewEngines.Engines.FindPartialView(ControllerContext, viewName);
                var contexto = new ViewContext(ControllerContext, vista.View, ViewData, TempData, escritor);
                vista.View.Render(contexto, escritor);
                vista.ViewEngine.ReleaseView(ControllerContext, vista.View);
                return escritor.ToString();
            }
        }

        /// <summary>
        /// Aviso para el usuario: queda en TempData y el diseño lo muestra en la siguiente página.
        /// </summary>
        protected void SendPushNotification(string message, TypePushNotification type, string title)
        {
            TempData["Notificacion"] = title + ": " + message;
            TempData["NotificacionTipo"] = type.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                db.Dispose();
            base.Dispose(disposing);
        }
    }
}
