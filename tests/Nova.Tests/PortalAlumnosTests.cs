/*
 * Unit tests for the student and tutor portals. They check which actions need a session or a role,
 * how sign-in treats unknown emails, how a signed-in student is matched to a catalog entry, and
 * how the attendance helpers parse checkbox strings and build weeks. The shared state is set up by
 * hand. Lista swaps the static catalogs read by the security classes, Contexto.Nuevo is called
 * before each scenario that touches HttpContext.Current, and Firmado puts a user on it. The
 * catalogs are static and replaced by each test, so each test installs the lists it relies on.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Claims;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using Nova.Attributes;
using Nova.Controllers;
using Nova.Controllers.Acreditacion;
using Nova.Controllers.Alumnos;
using Nova.Controllers.Asignaturas;
using Nova.Models;
using SeguridadAlumnos.Controllers;
using SeguridadTutores.Controllers;
using Xunit;

namespace Nova.Tests
{
    public class PortalAlumnosTests
    {
        /// <summary>
        /// Llena la lista de alumnos (o de tutores) que se leería de bdAries.
        /// </summary>
        static void Lista<T>(object ctAlumnos)
        {
            // FormatterServices creates the instance without running any constructor, so whatever
            // T's constructor would do is skipped. The list goes into the public ctAlumnos field,
            // and the object goes into the private static instance field, which is what later
            // reads of the singleton see.
            var cache = FormatterServices.GetUninitializedObject(typeof(T));
            typeof(T).GetField("ctAlumnos").SetValue(cache, ctAlumnos);
            typeof(T).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, cache);
        }

        static ActionResult Login(InicioSesionController controlador, string email)
        {
            // The controller is first prepared through Contexto.Accion for the Login action and
            // then called directly, with null as the second argument.
            Contexto.Accion(controlador, "Login");
            return controlador.Login(email, null);
        }

        static void Firmado(string rol)
        {
            HttpContext.Current.User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "x@x.mx"), new Claim(ClaimTypes.Role, rol) }, "Forms"));
        }

        [Fact]
        public void DetalleFolioAbreSinSesion()
        {
            Contexto.Nuevo();
            var accion = Contexto.Accion(new MiCertificadoController(), "DetalleFolio");
            // A null Result after the filter runs means AutorizeMvc let the anonymous request
            // through instead of short-circuiting it.
            new AutorizeMvc().OnActionExecuting(accion);
            Assert.Null(accion.Result);
            Assert.IsType<ViewResult>(new MiCertificadoController().DetalleFolio());
        }

        [Fact]
        public void InicioDeSesionRechazaCorreoVacioODesconocido()
        {
            Lista<SeguridadAlumnos.Alumnos>(new List<SeguridadAlumnos.catalogoAlumnos>());
            Lista<SeguridadTutores.Tutores>(new List<SeguridadTutores.catalogoAlumnos>());
            // Empty, whitespace-only and unregistered emails are each tried against both
            // controllers, and with empty catalogs none of them can match.
            foreach (var email in new[] { "", "  ", "nadie@escuela.mx" })
            {
                foreach (InicioSesionController c in new InicioSesionController[] { new AlumnosController(), new TutoresController() })
                {
                    // Each attempt gets a fresh context so cookies from one attempt cannot hide a
                    // failure in the next. A rejection must add a ModelState error and set no
                    // cookie.
                    Contexto.Nuevo();
                    Assert.IsType<ViewResult>(Login(c, email));
                    Assert.False(c.ModelState.IsValid);
                    Assert.Empty(HttpContext.Current.Response.Cookies);
                }
            }
        }

        [Fact]
        public void SesionDelAlumnoDaRolAlumnosYSuRegistro()
        {
            // FormsAuthentication no cifra fuera del sitio bajo Mono: el boleto es el que arma Login.
            Lista<SeguridadAlumnos.Alumnos>(new List<SeguridadAlumnos.catalogoAlumnos> { new SeguridadAlumnos.catalogoAlumnos { Curp = "AAAA010101HOCXXX01", CorreoElectronico = "ana@escuela.mx" } });
            var ctx = Contexto.Nuevo();
            // The ticket's user data is "Alumnos", which is the role the post-authenticate handler
            // is expected to expose.
            ctx.User = new GenericPrincipal(new FormsIdentity(new FormsAuthenticationTicket(1, "ana@escuela.mx", DateTime.Now, DateTime.Now.AddMinutes(60), false, "Alumnos")), new string[0]);
            var app = new MvcApplication();
            (typeof(HttpApplication).GetField("context", BindingFlags.NonPublic | BindingFlags.Instance) ?? typeof(HttpApplication).GetField("_context", BindingFlags.NonPublic | BindingFlags.Instance)).SetValue(app, ctx);
            typeof(MvcApplication).GetMethod("Application_PostAuthenticateRequest", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app, null);
            Assert.Equal("Alumnos", Usuario.Rol());
            Assert.Equal("AAAA010101HOCXXX01", Usuario.Alumno().Curp);
        }

        [Fact]
        public void TutorSeReconocePorElCorreoDelTutor()
        {
            Lista<SeguridadTutores.Tutores>(new List<SeguridadTutores.catalogoAlumnos> { new SeguridadTutores.catalogoAlumnos { Curp = "BBBB010101MOCXXX02", CorreoElectronicoTutor = "papa@correo.mx" } });
            // The address is uppercased and padded with a space, so the lookup passes only if
            // matching ignores case and surrounding whitespace. A null email must return null
            // rather than throw.
            Assert.Equal("BBBB010101MOCXXX02", SeguridadTutores.Tutores.Instance.Logeado("PAPA@correo.mx ").Curp);
            Assert.True(SeguridadTutores.Tutores.Instance.ValidateUser("papa@correo.mx").Success);
            Assert.Null(SeguridadTutores.Tutores.Instance.Logeado(null));
        }

        [Fact]
        public void PortalDelAlumnoRechazaAlTutorYPagosAQuienNoEsNinguno()
        {
            Contexto.Nuevo();
            Firmado("Tutores");
            var kardex = Contexto.Accion(new AsignaturasController(), "Kardex");
            // A signed-in tutor reaching Kardex under the Alumnos permission must get an
            // ApplicationException.
            Assert.Throws<ApplicationException>(() => new HasPermissionAttribute("Alumnos").OnActionExecuting(kardex));

            Firmado("Personal");
            // The Personal role is neither student nor tutor, and PagosController.Index itself
            // must refuse it without any filter.
            Assert.Throws<ApplicationException>(() => new PagosController().Index());
        }

        [Fact]
        public void AsistenciaLeeLasCasillasYLaSemanaVaDeLunesADomingo()
        {
            // Each segment reads id_yyyyMMdd_x_flag and ends with a pipe. The trailing empty
            // segment must be ignored, which leaves two entries. For example, "12_20240304_x_1"
            // gives IdHorarioAlumno 12, the date 4 March 2024 and Seleccionado "1".
            var casillas = DocentesController.AlumnosSeleccionados("12_20240304_x_1|13_20240305_x_0|");
            Assert.Equal(2, casillas.Count);
            Assert.Equal(12, casillas[0].IdHorarioAlumno);
            Assert.Equal(new DateTime(2024, 3, 4), casillas[0].Fecha);
            Assert.Equal("1", casillas[0].Seleccionado);
            Assert.Equal("0", casillas[1].Seleccionado);

            // 6 March 2024 is a Wednesday, so the week runs from Monday 4 March to Sunday 10
            // March, giving seven dates in order.
            var dias = DocentesController.DiasSemana("2024-03-06");
            Assert.Equal(7, dias.Count);
            Assert.Equal(new DateTime(2024, 3, 4), dias[0]);
            Assert.Equal(new DateTime(2024, 3, 10), dias[6]);
            // El domingo es de la semana que termina ese día
            Assert.Equal(new DateTime(2024, 3, 4), DocentesController.DiasSemana("2024-03-10")[0]);
        }

        [Fact]
        public void PagosBoletasDeGrupoYFotografiasPidenSesion()
        {
            Contexto.Nuevo();
            // Six actions across three controllers go through AutorizeMvc with no user, and each
            // must end as HttpUnauthorizedResult.
            foreach (var accion in new[] { Contexto.Accion(new AlumnosIngresosController(), "Pagos"), Contexto.Accion(new AlumnosIngresosController(), "LineaCaptura"), Contexto.Accion(new TutorController(), "Boletas"), Contexto.Accion(new AsignaturasController(), "Boletas"),
                Contexto.Accion(new TutorController(), "getFotografia"), Contexto.Accion(new AsignaturasController(), "getFotografia") })
            {
                new AutorizeMvc().OnActionExecuting(accion);
                Assert.IsType<HttpUnauthorizedResult>(accion.Result);
            }
            // Con sesión, solo la fotografía propia
            Lista<SeguridadTutores.Tutores>(new List<SeguridadTutores.catalogoAlumnos> { new SeguridadTutores.catalogoAlumnos { Curp = "BBBB010101MOCXXX02", CorreoElectronicoTutor = "x@x.mx" } });
            Lista<SeguridadAlumnos.Alumnos>(new List<SeguridadAlumnos.catalogoAlumnos> { new SeguridadAlumnos.catalogoAlumnos { Curp = "BBBB010101MOCXXX02", CorreoElectronico = "x@x.mx" } });
            Firmado("Tutores");
            // Asking for a different Curp's photo must return status 403 from both controllers.
            Assert.Equal(403, ((HttpStatusCodeResult)new TutorController().getFotografia("AAAA010101HOCXXX01")).StatusCode);
            Assert.Equal(403, ((HttpStatusCodeResult)new AsignaturasController().getFotografia("AAAA010101HOCXXX01")).StatusCode);
        }
    

        [Fact]
        public void PermisoRechazaAQuienNoTraeRol()
        {
            Contexto.Nuevo();
            // The identity is authenticated but carries no role claim, so the Alumnos permission
            // check must still throw.
            HttpContext.Current.User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "x@x.mx") }, "Forms"));
            var kardex = Contexto.Accion(new AsignaturasController(), "Kardex");
            Assert.Throws<ApplicationException>(() => new HasPermissionAttribute("Alumnos").OnActionExecuting(kardex));
        }
}
}
