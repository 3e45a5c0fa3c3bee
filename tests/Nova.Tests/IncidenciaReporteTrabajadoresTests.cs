/*
 * Checks the workers' incident reports in two ways. Every ActionResult action of
 * IncidenciaReporteTrabajadoresController, plus the four semester views, must have a .cshtml file
 * under the site's Views folder, which is found by climbing from the test output folder. The
 * economic-days queries must return empty lists when called without a year.
 */
using System.IO;
using System.Linq;
using System.Web.Mvc;
using Nova.Controllers;
using Nova.Models;
using Xunit;

namespace Nova.Tests
{
    public class IncidenciaReporteTrabajadoresTests
    {
        [Fact]
        public void CadaReporteTieneSuVista()
        {
            // Raíz del sitio: la carpeta 002_NovaModels sobre la salida de las pruebas.
            var dir = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "002_NovaModels"))) dir = dir.Parent;
            string vistas = Path.Combine(dir.FullName, "002_NovaModels", "Views", "IncidenciaReporteTrabajadores");

            // Only public methods declared on the controller itself with return type exactly
            // ActionResult are counted; inherited ones, or ones typed as ViewResult or JsonResult,
            // are left out.
            var acciones = typeof(IncidenciaReporteTrabajadoresController).GetMethods()
                .Where(m => m.DeclaringType == typeof(IncidenciaReporteTrabajadoresController) && m.ReturnType == typeof(ActionResult))
                .Select(m => m.Name).ToList();
            // Pinning the count at 10 makes adding or removing such an action fail here until the
            // list of views is checked again.
            Assert.Equal(10, acciones.Count);
            // PuntualidadAsistencia y PuntualidadAsistenciaMesas eligen además la vista del semestre.
            var nombres = acciones.Concat(new[] { "PuntualidadAsistenciaPrimerSem", "PuntualidadAsistenciaSegundoSem", "PuntualidadAsistenciaPrimerSemMesas", "PuntualidadAsistenciaSegundoSemMesas" });
            foreach (var nombre in nombres)
                Assert.True(File.Exists(Path.Combine(vistas, nombre + ".cshtml")), nombre);
        }

        [Fact]
        public void DiasEconomicosSinAñoNoConsulta()
        {
            // Sin año (la primera carga de la página) no se abre la conexión: lista vacía.
            var ctx = Contexto.Nuevo("ana@escuela.example");
            Contexto.CachePermisos();
            // A session user is set before the calls; the Mesas variant is checked with empty
            // strings as well as nulls.
            ctx.Session["Usuario"] = new Seguridad.Convenios_stConvenioLaboralTrabajadorCategoria { IdConvenioLaboralTrabajadorCategoria = 5 };
            Assert.Empty(IncidenciaPermiso_stIncidenciaTrabajador.getIncidenciasDiasEconomicos(null, null, null));
            Assert.Empty(IncidenciaPermiso_stIncidenciaTrabajador.getIncidenciasDiasEconomicosMesas(null, "", ""));
        }
    }
}
