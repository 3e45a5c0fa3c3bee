using System;
using System.Web;
using System.Web.Mvc;

public class HandleExceptionAttribute : HandleErrorAttribute
{
    /// <summary>
    /// For AJAX requests, the error becomes a 500 JSON body with a fixed message and no trace. It
    /// is marked handled, so no error view is rendered.
    /// </summary>
    public override void OnException(ExceptionContext filterContext)
    {
        // Verificar si la solicitud es AJAX y si hay una excepción
        if (filterContext.HttpContext.Request.IsAjaxRequest() && filterContext.Exception != null)
        {
            // Si es una solicitud AJAX, devolver una respuesta JSON
            filterContext.HttpContext.Response.StatusCode = 500; // Código de estado para un error del servidor
            filterContext.Result = new JsonResult
            {
                JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                Data = new
                {
                    ErrorMessage = "Se produjo un error en el servidor.",
                    ErrorTrace = (string)null
                }
            };
            filterContext.ExceptionHandled = true;
        }
        // Una HttpException que no es 500 (403, 404) no se trata aquí, como en MVC bajo .NET
        // (bajo Mono HandleErrorAttribute no ve su código y la volvería 500).
        else if (filterContext.Exception is HttpException http && http.GetHttpCode() != 500)
        {
            // Returning without setting ExceptionHandled lets the exception keep its own status
            // code and reach later handlers.
            return;
        }
        else
        {
            // En otro caso, llamar al comportamiento predeterminado del atributo
            base.OnException(filterContext);
        }
    }
}
