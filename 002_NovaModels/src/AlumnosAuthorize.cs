using System.Security.Claims;
using System.Web;
using System.Web.Mvc;

// Atributo de autorización para controlar el acceso a los controladores Alumnos
public class AlumnosAuthorize : AuthorizeAttribute
{
    /// <summary>
    /// Replaces both a 401 and any redirect set by the base filter with the Alumnos login route,
    /// and passes the current raw URL as ReturnUrl so the user can return after login.
    /// </summary>
    public override void OnAuthorization(System.Web.Mvc.AuthorizationContext filterContext)
    {
        base.OnAuthorization(filterContext);

        //Si el usuario no está autorizado, redirige a la página de inicio de sesión
        if (filterContext.Result is HttpUnauthorizedResult || filterContext.Result is RedirectToRouteResult)
        {
            filterContext.Result = new RedirectToRouteResult(new System.Web.Routing.RouteValueDictionary
            {
                { "Asignaturas", filterContext.RouteData.Values["Asignaturas"] },
                { "controller", "Alumnos" },
                { "action", "Login" },
                { "ReturnUrl", filterContext.HttpContext.Request.RawUrl }
            });
        }
    }
}
