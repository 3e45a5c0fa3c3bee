/*
 * Adds HandleExceptionAttribute and then AutorizeMvc as global filters, so both run for every
 * controller action in the application.
 */
using System.Web.Mvc;
using Nova.Attributes;

namespace Nova
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleExceptionAttribute());
            filters.Add(new AutorizeMvc());
        }
    }
}
