/*
 * Serves the contracting dashboard page and, on request, pushes chart data to every browser
 * connected to DashboardContratosHub. RefrescarGafica runs four loaders; each one builds a
 * GraficasContratacion, fetches one dataset and broadcasts it through the hub context. The HTTP
 * reply only confirms that the broadcasts finished.
 */
using System;
using System.Web.Mvc;
using Microsoft.AspNet.SignalR;
using Nova.Models.DashBoards;

namespace Nova.Controllers
{
    public class DashBoardContratacionController : Controller
    {
        [AllowAnonymous]
        public ActionResult Index()
        {
            return View();
        }
        /// <summary>
        ///     Grafica para mostrar los avances
        /// </summary>
        [AllowAnonymous]
        public ActionResult RefrescarGafica()
        {
            // The four broadcasts run in this order, each one reaching clients before the next
            // query starts; an exception in one skips the rest and the JSON reply.
            ObtenDatosAvance();
            ObtenDatosPorTipoRelacion();
            ObtenerDatosActualizadosStatus();
            ObtenDatosPorAreaConocimientoCategoria();
            // The body holds only a flag and a message, and AllowGet lets a GET request receive
            // it; the chart data itself reaches browsers through SignalR.
            return Json(new Tuple<bool, string>(true, "Datos cargados!"), JsonRequestBehavior.AllowGet);
        }

        public void ObtenerDatosActualizadosStatus()
        {
            var data = new GraficasContratacion();
            var chartData = data.ObtenDatosPorEstatus();

            // Taking the hub context from GlobalHost lets a controller broadcast outside any hub
            // call; Clients.All also reaches clients that did not send this request.
            var context = GlobalHost.ConnectionManager.GetHubContext<DashboardContratosHub>();
            context.Clients.All.ReceiveChartDataStatus(chartData);
        }


        public void ObtenerDatosActualizadosGenero()
        {
            // These counts are constants, so every call sends 4, 10 and 8.
            var masculino = 4;
            var femenino = 10;
            var otro = 8;


            var context = GlobalHost.ConnectionManager.GetHubContext<DashboardContratosHub>();
            context.Clients.All.ReceiveChartDataGener(masculino, femenino, otro);
        }

        public void ObtenerDatosActualizados()
        {
            var masculino = 4;
            var femenino = 10;
            var otro = 8;
            var disponible = 5;
            var asignado = 7;


            var context = GlobalHost.ConnectionManager.GetHubContext<DashboardContratosHub>();
            context.Clients.All.ReceiveChartData(masculino, femenino, otro, disponible, asignado);
        }

        public void ObtenDatosPorAreaConocimientoCategoria()
        {
            var data = new GraficasContratacion();
            var chartData = data.ObtenDatosPorAreaConocimientoCategoria();

            var context = GlobalHost.ConnectionManager.GetHubContext<DashboardContratosHub>();
            context.Clients.All.ReceiveDatosPorAreaConocimientoCategoria(chartData);
        }

        public void ObtenDatosPorTipoRelacion()
        {
            var data = new GraficasContratacion();
            var chartData = data.ObtenDatosPorTipoRelacion();

            var context = GlobalHost.ConnectionManager.GetHubContext<DashboardContratosHub>();
            context.Clients.All.ReceiveDatosPorTipoRelacion(chartData);
        }

        public void ObtenDatosAvance()
        {
            var data = new GraficasContratacion();
            var chartData = data.ObtenDatosAvance();

            var context = GlobalHost.ConnectionManager.GetHubContext<DashboardContratosHub>();
            context.Clients.All.ReceiveDatosAvance(chartData);
        }
    }
}
