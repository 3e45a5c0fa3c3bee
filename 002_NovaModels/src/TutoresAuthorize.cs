using System.Web.Mvc;

public class TutoresAuthorize : AuthorizeAttribute
{
    /// <summary>
    /// Works like AlumnosAuthorize, except the login route goes to the Tutores controller. A 401 or
    /// any redirect from the base filter is replaced, and the raw URL is carried along as
    /// ReturnUrl.
    /// </summary>
    public override void OnAuthorization(AuthorizationContext filterContext)
    {
        // Llama al método base para realizar cualquier otra comprobación o lógica estándar
        base.OnAuthorization(filterContext);

        if (filterContext.Result is HttpUnauthorizedResult || filterContext.Result is RedirectToRouteResult)
        {
            // Redirige a tu página de inicio de sesión personalizada si el usuario no está autorizado
            filterContext.Result = new RedirectToRouteResult(new System.Web.Routing.RouteValueDictionary
            {
                { "Asignaturas", filterContext.RouteData.Values["Asignaturas"] },
                { "controller", "Tutores" },
                { "action", "Login" },
                { "ReturnUrl", filterContext.HttpContext.Request.RawUrl }
            });
        }
    }
}
