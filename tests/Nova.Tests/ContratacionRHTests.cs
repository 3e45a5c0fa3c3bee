/*
 * Checks that the contracting dashboards and their chart actions pass the global AutorizeMvc
 * filter with no signed-in user, and that their pages come back as plain views. It also checks
 * that deleting a contract request without an id is answered with 400. Each filter check builds
 * its own action context with Contexto.Accion and treats a null Result as let through.
 */
using System.Net;
using System.Web.Mvc;
using Nova.Attributes;
using Nova.Controllers;
using Nova.Controllers.DashBoards;
using Nova.Controllers.Kardex;
using Xunit;

namespace Nova.Tests
{
    public class ContratacionRHTests
    {
        [Fact]
        public void TablerosDeContratacionAbrenSinSesion()
        {
            // El filtro global deja pasar la página y cada gráfica sin usuario firmado...
            Contexto.Nuevo();
            // Contexto.Nuevo ran once with no user, so every action below is checked against the
            // same empty session.
            foreach (var accion in new[] { "Dashboard", "GraficaPorEstatus", "GraficaPorAreaConocimiento", "GraficaAvance", "GraficaAvanceDocente",
                "GraficaAvanceAdministrativo", "GraficaPorTipoRelacion", "GraficaPorTiempoAtencion", "GraficaPorEncuesta", "GraficaPorGenero" })
            {
                var contexto = Contexto.Accion(new ContratacionEstadisticasController(), accion);
                new AutorizeMvc().OnActionExecuting(contexto);
                Assert.Null(contexto.Result);
            }
            foreach (var accion in new[] { "Index", "RefrescarGafica" })
            {
                var contexto = Contexto.Accion(new DashBoardContratacionController(), accion);
                new AutorizeMvc().OnActionExecuting(contexto);
                Assert.Null(contexto.Result);
            }
            // ...y las páginas son vistas sin consulta a la base.
            Assert.IsType<ViewResult>(new ContratacionEstadisticasController().Dashboard());
            Assert.IsType<ViewResult>(new DashBoardContratacionController().Index());
        }

        [Fact]
        public void DeleteSinIdEsPeticionIncorrecta()
        {
            // A null id gives an HttpStatusCodeResult of 400, not a view and not an exception.
            var resultado = new Kardex_SolicitudesContratoController().Delete(null);
            Assert.Equal((int)HttpStatusCode.BadRequest, Assert.IsType<HttpStatusCodeResult>(resultado).StatusCode);
        }
    }
}
