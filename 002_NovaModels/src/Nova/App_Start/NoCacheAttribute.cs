/*
 * MVC filter that, before each result is written, marks the response as already expired,
 * non-cacheable and not storable, and makes every cache revalidate.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace Nova.App_Start
{
    public class NoCacheAttribute: ActionFilterAttribute
    {
        public override void OnResultExecuting(ResultExecutingContext filterContext)
        {
            HttpResponseBase response = filterContext.HttpContext.Response;

            // An expiry one day in the past makes any cached copy stale at once.
            response.Cache.SetExpires(DateTime.UtcNow.AddDays(-1));
            response.Cache.SetValidUntilExpires(false);
            response.Cache.SetRevalidation(HttpCacheRevalidation.AllCaches);
            response.Cache.SetCacheability(HttpCacheability.NoCache);
            response.Cache.SetNoStore();
        }
    }
}
