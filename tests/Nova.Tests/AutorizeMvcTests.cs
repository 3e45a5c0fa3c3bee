using System.Web.Mvc;
using Nova.Attributes;
using Nova.Controllers.AdminSeguridad;
using Nova.Controllers.Alumnos;
using Xunit;

namespace Nova.Tests
{
    public class AutorizeMvcTests
    {
        [Fact]
        public void AccionAnonimaPasaYSinSesionSeRechaza()
        {
            // El filtro global deja pasar [AllowAnonymous]...
            Contexto.Nuevo();
            var anonima = Contexto.Accion(new AlumnoController(), "Index");
            new AutorizeMvc().OnActionExecuting(anonima);
            Assert.Null(anonima.Result);

            // ...y a una página del personal sin usuario firmado le responde 401.
            var privada = Contexto.Accion(new AdminSeguridadController(), "Index");
            new AutorizeMvc().OnActionExecuting(privada);
            Assert.IsType<HttpUnauthorizedResult>(privada.Result);
        }
    }
}
