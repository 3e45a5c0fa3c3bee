using System;
using System.Security.Claims;
using System.Web;
using System.Web.Mvc;

public class HasPermissionAttribute : ActionFilterAttribute
{
    private string _permission;

    public HasPermissionAttribute(string permission)
    {
        _permission = permission;
    }

    public override void OnActionExecuting(ActionExecutingContext filterContext)
    {
        // Only an empty string skips the check. A null permission is not equal to "", so it still
        // gets checked.
        if (_permission != "")
        {
            // Obtenemos información que el principal tiene sobre el usuario autenticado.
            ClaimsPrincipal claimsPrincipal = HttpContext.Current.User as ClaimsPrincipal;

            if (claimsPrincipal == null) // Validamos sí existe la información.
            {
                // Si no existe redirigimos al usuario para que inicie por que posiblemente no se ha autenticado.
                UrlHelper urlHelper = new UrlHelper(filterContext.RequestContext);
                // The permission string also acts as the route prefix of the login page, so a
                // permission X leads to /X/Login.
                string redirectUrl = urlHelper.Content("/" + _permission + "/Login");

                // Passing true ends the response at this point, so the action never runs.
                filterContext.HttpContext.Response.Redirect(redirectUrl, true);
            }
            else
            {
                // Validamos que el usuario tenga el claim del permiso solicitado
                if (claimsPrincipal.HasClaim(c => c.Type == ClaimTypes.Role))
                {
                    // Only the first role claim is compared, so a user with several roles passes
                    // only when the first one matches.
                    if (claimsPrincipal.FindFirst(c => c.Type == ClaimTypes.Role).Value != _permission)
                    {
                        throw new ApplicationException("No estas autorizado para realizar esta acción");
                    }
                }
                else
                {
                    throw new ApplicationException("No estas autorizado para realizar esta acción");
                }
            }
        }
    }
}
