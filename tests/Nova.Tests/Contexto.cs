using System;
using System.IO;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;

// Las pruebas comparten HttpContext.Current, la configuración y las cachés estáticas: una a la vez.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
// Contexto se arma antes de la primera prueba, corran en el orden que corran.
[assembly: Xunit.TestFramework("Nova.Tests.MarcoPruebas", "Nova.Tests")]

namespace Nova.Tests
{
    /// <summary>
    /// Arma un HttpContext real (con sesión) y el contexto de una acción, como lo hace MVC.
    /// </summary>
    static class Contexto
    {
        /// <summary>
        /// Bajo Mono, armar un HttpContext o usar HttpUtility cambia la configuración a la de System.Web, sin
        /// las cadenas ni los appSettings de App.config; EF guarda las cadenas la primera vez que se usa: se le hace leerlas antes.
        /// </summary>
        static Contexto()
        {
            var actual = HttpContext.Current;
            HttpContext.Current = null;
            using (var bd = new Nova.Models.bdNovaEntities())
                bd.Database.Connection.ToString();
            // Lo mismo con la llave de las ligas
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UrlEncryptor).TypeHandle);
            HttpContext.Current = actual;
        }

        public static void SinPeticion()
        {
            HttpContext.Current = null;
        }

        public static HttpContext Nuevo(string usuario = null, string url = "http://localhost/")
        {
            var ctx = new HttpContext(new HttpRequest("", url, ""), new HttpResponse(new StringWriter()));
            var sesion = new HttpSessionStateContainer("s", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
            SessionStateUtility.AddHttpSessionStateToContext(ctx, sesion);
            ctx.User = usuario == null
                ? new GenericPrincipal(new GenericIdentity(""), new string[0])
                : new GenericPrincipal(new GenericIdentity(usuario, "Forms"), new string[0]);
            HttpContext.Current = ctx;
            return ctx;
        }

        /// <summary>
        /// Sustituye la caché de permisos (que se llena de la base) por una vacía que la prueba llena.
        /// </summary>
        public static Seguridad.RolesUsuario CachePermisos()
        {
            // Fuera de la petición: bajo Mono la configuración de EF no se lee con un HttpContext a medias.
            var actual = HttpContext.Current;
            HttpContext.Current = null;
            var cache = (Seguridad.RolesUsuario)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Seguridad.RolesUsuario));
            typeof(Seguridad.RolesUsuario).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, cache);
            HttpContext.Current = actual;
            return cache;
        }

        public static ActionExecutingContext Accion(Controller controlador, string accion)
        {
            var http = new HttpContextWrapper(HttpContext.Current);
            var ruta = new RouteData();
            var nombre = controlador.GetType().Name.Replace("Controller", "");
            ruta.Values["controller"] = nombre;
            ruta.Values["action"] = accion;
            controlador.ControllerContext = new ControllerContext(http, ruta, controlador);
            var descriptor = new ReflectedControllerDescriptor(controlador.GetType()).FindAction(controlador.ControllerContext, accion);
            return new ActionExecutingContext(controlador.ControllerContext, descriptor, new System.Collections.Generic.Dictionary<string, object>());
        }
    }

    /// <summary>
    /// El marco de xunit de siempre, que antes de descubrir y correr las pruebas arma Contexto.
    /// </summary>
    public class MarcoPruebas : Xunit.Sdk.XunitTestFramework
    {
        public MarcoPruebas(Xunit.Abstractions.IMessageSink mensajes) : base(mensajes)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Contexto).TypeHandle);
        }
    }
}
