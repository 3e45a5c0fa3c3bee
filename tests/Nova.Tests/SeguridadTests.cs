/*
 * Tests the security layer: ASP.NET Identity password hashes, the AutorizeMvc filter against the
 * session's menu roles, and how Identidad merges a position's cached role lists into one menu.
 * Firmado and Cache build a signed session through Contexto. Cache also fills the permission cache
 * that Contexto.CachePermisos returns. Permite runs the filter on an AdminSeguridadController
 * action and reports whether the call went through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using Nova.Attributes;
using Nova.Controllers;
using Nova.Controllers.AdminSeguridad;
using Seguridad;
using Xunit;

namespace Nova.Tests
{
    public class SeguridadTests
    {
        /// <summary>
        /// In Cache, IdTipo holds the plaza id that the list is keyed on: 10 for structure, 50 for
        /// convenio, 30 for category, 70 for the user's kardex, and so on.
        /// </summary>
        static MenuItem Menu(string controlador, string accion, int id = 1, int tipo = 0, string app = "Nova", string texto = "x")
        {
            return new MenuItem { ControllerName = controlador, ActionName = accion, IdControladorAccion = id, IdTipo = tipo, ApplicationName = app, LinkText = texto };
        }

        static void Firmado(List<MenuItem> menu)
        {
            var ctx = Contexto.Nuevo("ana@escuela.example");
            Contexto.CachePermisos();
            ctx.Session["UserName"] = "ana@escuela.example";
            ctx.Session["Usuario"] = new Convenios_stConvenioLaboralTrabajadorCategoria();
            ctx.Session["Roles"] = menu;
        }

        static bool Permite(string accion)
        {
            var contexto = Contexto.Accion(new AdminSeguridadController(), accion);
            new AutorizeMvc().OnActionExecuting(contexto);
            // A null Result means allowed; a denial is thrown as HttpException 403 rather than set
            // as a Result.
            return contexto.Result == null;
        }

        [Fact]
        public void PasswordConHashDeIdentity()
        {
            // Formato de ASP.NET Identity: 0x00, sal de 16 bytes y 32 bytes de PBKDF2-SHA1 (1000 vueltas).
            var sal = new byte[16];
            // A fixed seed gives the same salt on every run.
            new Random(7).NextBytes(sal);
            var clave = new Rfc2898DeriveBytes("Secreta.2024", sal, 1000).GetBytes(32);
            // 1 + 16 + 32 = 49 bytes before Base64.
            var hash = Convert.ToBase64String(new byte[] { 0 }.Concat(sal).Concat(clave).ToArray());

            Assert.True(AccountController.PasswordValido(hash, "Secreta.2024"));
            // Passwords are case sensitive, and a null stored hash returns false instead of
            // throwing.
            Assert.False(AccountController.PasswordValido(hash, "secreta.2024"));
            Assert.False(AccountController.PasswordValido(null, "Secreta.2024"));
        }

        [Fact]
        public void AutorizeMvcAplicaLosPermisosDelMenu()
        {
            // The entry all/All opens every controller and every action.
            Firmado(new List<MenuItem> { Menu("all", "All") });
            Assert.True(Permite("Usuarios"));

            // ALL as the action opens every action of that controller.
            Firmado(new List<MenuItem> { Menu("AdminSeguridad", "ALL") });
            Assert.True(Permite("Usuarios"));

            // Controlador y acción exactos, sin importar mayúsculas.
            Firmado(new List<MenuItem> { Menu("adminseguridad", "usuarios") });
            Assert.True(Permite("Usuarios"));
            // Only the listed action is open; Index on the same controller throws 403.
            var ex = Assert.Throws<HttpException>(() => Permite("Index"));
            Assert.Equal(403, ex.GetHttpCode());

            Firmado(new List<MenuItem> { Menu("RolAplicacion", "ALL") });
            // ALL on a different controller grants nothing here.
            Assert.Throws<HttpException>(() => Permite("Usuarios"));
        }

        static Convenios_stConvenioLaboralTrabajadorCategoria Plaza(string correo)
        {
            return new Convenios_stConvenioLaboralTrabajadorCategoria
            {
                IdEstructuraOrganica = 10,
                Convenios_stConvenioLaboralTrabajador = new Convenios_stConvenioLaboralTrabajador
                {
                    Kardex_ctTrabajador = new Kardex_ctTrabajador { Kardex_ctDatosPersonales = new Kardex_ctDatosPersonales { CorreoElectronico = correo } }
                },
                Plazas_stDistribucionPlazaCategoria = new Plazas_stDistribucionPlazaCategoria
                {
                    Plazas_ctCategoria = new Plazas_ctCategoria
                    {
                        IdCategoria = 30,
                        Catalogos_ctClasificacionLaboral = new Catalogos_ctClasificacionLaboral { IdClasificacionLaboral = 40 },
                        Convenios_stRelacionConvenioLaboral = new Convenios_stRelacionConvenioLaboral
                        {
                            Catalogos_ctConvenioLaboral = new Catalogos_ctConvenioLaboral { IdConvenioLaboral = 50 },
                            Catalogos_ctRelacionLaboral = new Catalogos_ctRelacionLaboral { IdRelacionLaboral = 60 }
                        }
                    }
                }
            };
        }

        static RolesUsuario Cache(bool superUsuario)
        {
            // The session e-mail is mixed case while the cached kardex name is lower case, so user
            // lookups must ignore case.
            var ctx = Contexto.Nuevo("Ana@Escuela.example");
            ctx.Session["Usuario"] = Plaza("Ana@Escuela.example");
            var cache = Contexto.CachePermisos();
            cache.KardexUsuario = new List<Kardex> { new Kardex { IdKardex = 1, Nombre = "ana@escuela.example", EsSuperUsuario = superUsuario, IdUsuarioKardex = 70 } };
            // Excluding controller-action id 9 removes the Kardex entry granted by relación
            // laboral.
            cache.idcontroladoraccionexcluidos = new[] { "9" };
            cache.RolesUsuarioEstructuraOrganica = new List<MenuItem> { Menu("Poa", "Index", 1, 10, "Poa", "b"), Menu("Otro", "Index", 2, 11) };
            cache.RolesUsuarioConvenioLaboral = new List<MenuItem> { Menu("Poa", "Index", 1, 50, "Poa", "b") };
            cache.RolesUsuarioRelacionLaboral = new List<MenuItem> { Menu("Kardex", "Index", 9, 60) };
            cache.RolesUsuarioClasificacionLaboral = new List<MenuItem> { Menu("Capacitacion", "ALL", 3, 40, "Capacitacion", "c") };
            cache.RolesUsuarioKardex = new List<MenuItem> { Menu("Roles", "Index", 4, 70, "Admin", "a") };
            cache.RolesUsuarioCategoria = new List<MenuItem> { Menu("Poa", "Index", 1, 30, "Poa", "b") };
            // Three super-user entries: two identical ones for Nova and one for Poa.
            cache.RolesSuperUsuario = new List<MenuItem> { Menu("ALL", "ALL", 5, 0, "Nova"), Menu("ALL", "ALL", 5, 0, "Nova"), Menu("ALL", "ALL", 5, 0, "Poa") };
            return cache;
        }

        [Fact]
        public void RolesReuneLosPermisosDeLaPlaza()
        {
            // Por estructura, convenio, relación, clasificación, usuario y categoría; sin excluidos,
            // uno por acción, ordenados por aplicación y texto.
            Cache(false);
            var roles = Identidad.Roles();
            // Otro is dropped because its IdTipo 11 does not match structure 10, and Kardex
            // because id 9 is excluded; the three id-1 Poa entries collapse into one.
            Assert.Equal(new[] { "Admin/Roles", "Capacitacion/Capacitacion", "Poa/Poa" }, roles.Select(r => r.ApplicationName + "/" + r.ControllerName));
            // The Poa entry that remains is the one granted by convenio, IdTipo 50.
            Assert.Equal(50, roles.Single(r => r.IdControladorAccion == 1).IdTipo);

            Cache(true);
            // A super user gets only the super-user list, reduced to its two distinct entries.
            Assert.Equal(2, Identidad.Roles().Count);

            var cache = Cache(false);
            cache.RolesUsuarioEstructuraOrganica.Clear();
            cache.RolesUsuarioConvenioLaboral.Clear();
            cache.RolesUsuarioRelacionLaboral.Clear();
            cache.RolesUsuarioClasificacionLaboral.Clear();
            cache.RolesUsuarioKardex.Clear();
            cache.RolesUsuarioCategoria.Clear();
            // With every list empty, Roles throws instead of returning an empty menu.
            Assert.Throws<ApplicationException>(() => Identidad.Roles());
        }
    

        [Fact]
        public void PermisosSatelitesConElUsuarioEnOtrasMayusculas()
        {
            // La sesión es de "Ana@Escuela.example"; la caché guarda el nombre en minúsculas.
            var cache = Cache(false);
            ((Convenios_stConvenioLaboralTrabajadorCategoria)HttpContext.Current.Session["Usuario"]).Catalogos_ctEstructuraOrganica = new Catalogos_ctEstructuraOrganica { IdModalidadEstudio = 2 };
            var rol = Menu("Poa", "ALL", 6, 70, "Poa", "p");
            rol.Aplicacion = "Poa";
            rol.Grupo = "Administrador Poa";
            rol.IdRole = 8;
            // IdTipo 70 matches the IdUsuarioKardex of the cached user.
            cache.RolesUsuarioKardex.Add(rol);

            var permisos = Identidad.PermisosSatelites("Poa");
            // IdRole and Administrador come back as strings.
            Assert.Equal("8", permisos.IdRole);
            Assert.Equal("True", permisos.Administrador);
            // Nombre is the lower-case name stored in the cache, not the mixed case held in the
            // session.
            Assert.Equal("ana@escuela.example", permisos.Nombre);
        }
}
}
