/*
 * MVC action filter that decides whether the current request may run an action. Actions allowed
 * for anonymous users pass at once. Actions that also carry the standard Authorize attribute pass
 * for any authenticated user. Otherwise, a request with no session user name or no authentication
 * gets a 401, or a JSON marker for Ajax calls. The remaining requests are checked against the menu
 * items from Identidad.Roles, and a request that matches none of them ends in an HTTP 403
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Security.Principal;
using Seguridad;
using System.Globalization;
using System.Web.Security;
using System.Web.Script.Serialization;

namespace Nova.Attributes
{
    /// <summary>
    /// Can be placed on controllers or actions, is inherited, and may be applied more than once.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    public class AutorizeMvc : ActionFilterAttribute
    {
        /// <summary>
        /// Levantamos la excepcion cuando intenta accesar a una liga sin permiso
        /// </summary>
        /// <param name="filterContext">resultado del action al que esta Siendo llamado</param>
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {

            // True when AllowAnonymous appears on the action or on its controller, including
            // inherited declarations.
            bool skipAuthorization = filterContext.ActionDescriptor.IsDefined(typeof(AllowAnonymousAttribute), inherit: true)
                || filterContext.ActionDescriptor.ControllerDescriptor.IsDefined(typeof(AllowAnonymousAttribute), inherit: true);
            // mensaje is true when Authorize sits on the action or the controller; with an
            // authenticated user it skips the menu check below.
            bool mensaje = filterContext.ActionDescriptor.IsDefined(typeof(AuthorizeAttribute), inherit: true)
                || filterContext.ActionDescriptor.ControllerDescriptor.IsDefined(typeof(AuthorizeAttribute), inherit: true);

            IPrincipal User = filterContext.HttpContext.User;

            if (skipAuthorization)
            {
                // Saltamos el mecanismo de autentificación porque se ha colocado el atributo [AllowAnonymous]  
                    return;
            }
            else
            {
                /**Verificamos la autorización con los roles configurados para la aplicación */
                if (mensaje && User.Identity.IsAuthenticated)
                {
                    return;
                }


                if (User == null || !User.Identity.IsAuthenticated)
                    filterContext.Result = new HttpUnauthorizedResult();

                /**Aqui verificamos como login */
                HttpContext context = HttpContext.Current;
                // Login requires both a UserName session entry and an authenticated request; the
                // result set here replaces the one set just above.
                if (context.Session["UserName"] == null || !filterContext.HttpContext.Request.IsAuthenticated)
                {
                    if (filterContext.HttpContext.Request.IsAjaxRequest())
                    {
                        // Ajax callers get the JSON string _Logon_ instead of a 401 status.
                        filterContext.Result = new JsonResult { Data = "_Logon_" };
                    }
                    else
                    {
                        filterContext.Result = new HttpUnauthorizedResult();
                    }
                }

                else
                {

                    List<MenuItem> menu = new List<MenuItem>();
                    bool si = false;

                    menu = Identidad.Roles();
                    filterContext.HttpContext.Session["Aut"] = "NOok";

                    // Route names are trimmed and upper-cased to match the normalization applied
                    // to each menu entry.
                    var actionName = filterContext.RouteData.Values["action"].ToString().Trim().ToUpper();
                    var controllerName = filterContext.RouteData.Values["controller"].ToString().Trim().ToUpper();

                    foreach (MenuItem me in menu)
                    {
                        CompareOptions options = CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace | CompareOptions.IgnoreWidth;
                        string contep = me.ActionName.Trim().ToUpper();
                        string cohmp = me.ControllerName.Trim().ToUpper();

                        // An item with ALL as both action and controller grants every action.
                        if (contep == "ALL" && cohmp == "ALL")
                        {
                            si = true;
                            break;
                        }

                        // ALL as the action with a matching controller grants that whole
                        // controller; these two checks use plain string equality.
                        if (contep == "ALL" && cohmp == controllerName)
                        {
                            si = true;
                            break;
                        }

                        // Otherwise both names must match in a culture comparison that ignores
                        // case, accents and width, so the item action Índice matches the route
                        // action INDICE.
                        if (String.Compare(contep, actionName, CultureInfo.CurrentCulture, options) == 0 && String.Compare(cohmp, controllerName, CultureInfo.CurrentCulture, options) == 0)
                        {
                            si = true;
                            break;
                        }
                    }

                    if (!si)
                    {
                        // A missing permission throws rather than setting a filter result, so the
                        // 403 leaves the filter as an exception.
                        throw new HttpException(403, "No estas autorizado para realizar esta acción");
                    }
                }

            }
        }
    }
}
