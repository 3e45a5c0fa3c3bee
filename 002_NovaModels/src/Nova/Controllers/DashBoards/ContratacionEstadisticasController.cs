using System.Collections.Generic;
using System.Web.Mvc;
using Nova.Models.DashBoards;

namespace Nova.Controllers.DashBoards
{
    /// <summary>
    /// Each chart action builds a new GraficasContratacion per request, so no state is shared
    /// between calls. All actions return GET-readable JSON for the dashboard's charts.
    /// </summary>
    public class ContratacionEstadisticasController : Controller
    {
        /// <summary>
        /// AllowAnonymous lets this page load without a signed-in user even if authorization is
        /// applied to the controller or globally; removing it from the view but not the data
        /// actions, or the reverse, leaves the page half working.
        /// </summary>
        [AllowAnonymous]
        public ActionResult Dashboard()
        {
            // Renders the Dashboard view by convention; the view only holds the layout, and chart
            // data comes from the JSON actions below.
            return View();
        }

        /// <summary>
        /// gets the data to show in the chart
        /// </summary>
        /// <returns>returns data from aspirantes grouped by estatus</returns>
        [AllowAnonymous]
        public ActionResult GraficaPorEstatus()
        {
            GraficasContratacion graficasContratacion = new GraficasContratacion();
            List<DatosGraficas> graficasData = graficasContratacion.ObtenDatosPorEstatus();
            // JsonRequestBehavior.AllowGet is required because MVC 5 refuses to serialize JSON on
            // a GET request without it and throws instead; the dashboard fetches this data with
            // GET.
            return Json(graficasData, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// gets the data to show in the chart
        /// </summary>
        /// <returns>returns data from aspirantes grouped by area de conocimiento asignado</returns>
        [AllowAnonymous]
        public ActionResult GraficaPorAreaConocimiento()
        {
            GraficasContratacion graficasContratacion = new GraficasContratacion();
            List<DatosGraficas> graficasData = graficasContratacion.ObtenDatosPorAreaConocimientoCategoria();
            return Json(graficasData, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// gets the data to show in the chart
        /// </summary>
        /// <returns>returns data from aspirantes grouped by carpetas aceptadas</returns>
        [AllowAnonymous]
        public ActionResult GraficaAvance()
        {
            GraficasContratacion graficasContratacion = new GraficasContratacion();
            // Returns a single DatosAvance object rather than a list, so the client reads fields
            // off one object instead of iterating series as with the other charts.
            DatosAvance graficasData = graficasContratacion.ObtenDatosAvance();
            return Json(graficasData, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// gets the data to show in the chart
        /// </summary>
        /// <returns>returns data from aspirantes grouped by carpetas aceptadas</returns>
        [AllowAnonymous]
        public ActionResult GraficaAvanceDocente()
        {
            GraficasContratacion graficasContratacion = new GraficasContratacion();
            // Same shape as GraficaAvance, limited to teaching staff by ObtenDatosAvanceDocente.
            DatosAvance graficasData = graficasContratacion.ObtenDatosAvanceDocente();
            return Json(graficasData, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// gets the data to show in the chart
        /// </summary>
        /// <returns>returns data from aspirantes grouped by carpetas aceptadas</returns>
        [AllowAnonymous]
        public ActionResult GraficaAvanceAdministrativo()
        {
            GraficasContratacion graficasContratacion = new GraficasContratacion();
            // Same shape as GraficaAvance, limited to administrative staff by
            // ObtenDatosAvanceAdministrativo.
            DatosAvance graficasData = graficasContratacion.ObtenDatosAvanceAdministrativo();
            return Json(graficasData, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// gets the data to show in the chart
        /// </summary>
        /// <returns>returns data from aspirantes grouped by tipo de relacion</returns>
        [AllowAnonymous]
        public ActionResult GraficaPorTipoRelacion()
        {
            GraficasContratacion graficasContratacion = new GraficasContratacion();
            List<DatosGraficas> graficasData = graficasContratacion.ObtenDatosPorTipoRelacion();
            return Json(graficasData, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// gets the data to show in the chart
        /// </summary>
        /// <returns>returns data from aspirantes grouped by tiempo de atencion</returns>
        [AllowAnonymous]
        public ActionResult GraficaPorTiempoAtencion()
        {
            GraficasContratacion graficasContratacion = new GraficasContratacion();
            List<DatosGraficas> graficasData = graficasContratacion.ObtenDatosPorTiempoAtencion();
            return Json(graficasData, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// gets the data to show in the chart
        /// </summary>
        /// <returns>returns data from aspirantes grouped by encuestas finalizadas</returns>
        [AllowAnonymous]
        public ActionResult GraficaPorEncuesta()
        {
            GraficasContratacion graficasContratacion = new GraficasContratacion();
            List<DatosGraficas> graficasData = graficasContratacion.ObtenDatosPorEncuesta();
            return Json(graficasData, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// gets the data to show in the chart
        /// </summary>
        /// <returns>returns data from aspirantes grouped by genero</returns>
        [AllowAnonymous]
        public ActionResult GraficaPorGenero()
        {
            GraficasContratacion graficasContratacion = new GraficasContratacion();
            List<DatosGraficas> graficasData = graficasContratacion.ObtenDatosPorGenero();
            return Json(graficasData, JsonRequestBehavior.AllowGet);
        }
    }
}
