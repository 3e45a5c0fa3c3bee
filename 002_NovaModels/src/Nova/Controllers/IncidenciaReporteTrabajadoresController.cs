/*
 * Serves the report of economic days ("DÍA ECONÓMICO") taken by workers, as two filter pages and
 * two downloads. The page actions fill three dropdowns (labor relation, year, study modality) from
 * raw SQL over one shared Dapper connection, close it, then pass the three optional filter strings
 * to a model method that builds the view model. The download actions skip the dropdowns. They put
 * the two signers' names and the current user's full name in the ViewBag, then render the same
 * worker-level list either as a Letter landscape PDF through Rotativa or as an HTML view sent with
 * an Excel content type. Filters reach the model methods unchanged, including null when one is not
 * chosen.
 */
using Dapper;
using Nova.Libraries;
using Nova.Models;
using Rotativa;
using Rotativa.Options;
using Seguridad;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Nova.Controllers
{
    public partial class IncidenciaReporteTrabajadoresController : BaseController
    {
        /// <summary>
        /// Filters are bound from the request and default to null, so a first visit with no query
        /// string asks the model for the unfiltered report. The dropdowns are built without a
        /// selected value.
        /// </summary>
        public ActionResult IncidenciasDiasEconomicos(string year = null, string relacionlaboral = null, string modalidad = null)
        {
            // Only labor relations whose id is below 3 are offered as filter options.
            string queryRelLaboral = " select IdRelacionLaboral, RelacionLaboral From Catalogos_ctRelacionLaboral where  IdRelacionLaboral < 3 ";
            // Years come only from incidences whose permission type is 'INCIDENCIA', whose
            // justification is 'DÍA ECONÓMICO' and which are authorized with a justification id
            // above zero. The incidence must also join the worker history view. Grouping gives one
            // row per start year in ascending order, and no matching incidences gives an empty
            // year list.
            string query = " select year (a.FechaInicio) as year  from IncidenciaPermiso_stIncidenciaTrabajador a\r\n                                        inner join Catalogos_ctTipoIncidencia b on a.IdTipoIncidencia=b.IdTipoIncidencia\r\n" + "\t\t\t\t\t\t\t\t\t\tinner join  Catalogos_ctTipoIncidenciaPermiso c on b.IdTipoIncidenciaPermiso=c.IdTipoIncidenciaPermiso\r\n" + "\t\t\t\t\t\t\t\t\t\tinner join vwDatosAspirantesTrabajadoresHistorial t on t.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria\r\n" + "\t\t\t\t\t\t\t\t\t\tINNER JOIN [Incidencia_ctJustificacion] J ON J .IdIncidenciaJustificacion=A.IdIncidenciaJustificacion\r\n" + "\t\t\t\t\t\t\t\t\t\tWHERE c.TipoIncidenciaPermiso in('INCIDENCIA')  AND J.IncidenciaJustificacion IN('DÍA ECONÓMICO') \r\n" + "\t\t\t\t\t\t\t\t\t\tand ((Autorizo=1 and a.IdIncidenciaJustificacion>0) )\r\n" + "                                        group by year (a.FechaInicio)\r\n" + "                                        order by year (a.FechaInicio)";
            // The modality name is derived in SQL: id 0 gives OFICINAS CENTRALES, id 1 gives
            // PLANTEL and any other id gives EMSAD. Only modalities that have at least one worker
            // with status ALTA appear.
            string queryModalidad = "select IdModalidadEstudio,\r\n                                        CASE WHEN IdModalidadEstudio = 0 THEN 'OFICINAS CENTRALES'WHEN IdModalidadEstudio = 1 THEN 'PLANTEL' ELSE 'EMSAD'\r\n                                        END AS ModalidadEstudio\r\n                                        from vwDatosAspirantesTrabajadores\r\n                                        where EstatusTrabajador = 'ALTA'\r\n                                        group by IdModalidadEstudio";
            // All three lookups run on this one connection, which is closed before the model query
            // runs. An exception in any lookup leaves Close unreached.
            var connection = new Nova.Libraries.DapperQuery("bdNovaEntities");
            var listRelLaboral = (from s in connection.connection.Query<RelLaboralSeguimiento>(queryRelLaboral).ToList()
                                  select new SelectListItem
                                  {
                                      // The option value is the relation name, not
                                      // IdRelacionLaboral, so the relacionlaboral filter sent back
                                      // holds the name text.
                                      Value = s.RelacionLaboral.ToString(),
                                      Text = s.RelacionLaboral
                                  });
            ViewBag.relacionlaboral = new SelectList(listRelLaboral, "Value", "Text");

            var listYear = (from s in connection.connection.Query<YearSeguimiento>(query).ToList()
                            select new SelectListItem
                            {
                                Value = s.year.ToString(),
                                Text = s.year
                            });
            ViewBag.year = new SelectList(listYear, "Value", "Text");

            var listModalidad = (from s in connection.connection.Query<ModalidadSeguimiento>(queryModalidad).ToList()
                                 select new SelectListItem
                                 {
                                     // Unlike the relation list, the value here is the numeric id
                                     // as text, for example "0" for OFICINAS CENTRALES, so the
                                     // modalidad filter carries the id.
                                     Value = s.IdModalidadEstudio.ToString(),
                                     Text = s.ModalidadEstudio
                                 });
            ViewBag.modalidad = new SelectList(listModalidad, "Value", "Text");
            connection.Close();
            // The report rows come from a separate model method, not from the connection opened
            // above.
            return View(IncidenciaPermiso_stIncidenciaTrabajador.getIncidenciasDiasEconomicos(year, relacionlaboral, modalidad));
        }

        /// <summary>
        /// Repeats the previous action step for step; only the model method differs,
        /// getIncidenciasDiasEconomicosMesas. Changes to the lookup SQL or the filters must be made
        /// in both actions.
        /// </summary>
        public ActionResult IncidenciasDiasEconomicosMesas(string year = null, string relacionlaboral = null, string modalidad = null)
        {
            string queryRelLaboral = " select IdRelacionLaboral, RelacionLaboral From Catalogos_ctRelacionLaboral where  IdRelacionLaboral < 3 ";
            string query = " select year (a.FechaInicio) as year  from IncidenciaPermiso_stIncidenciaTrabajador a\r\n                                        inner join Catalogos_ctTipoIncidencia b on a.IdTipoIncidencia=b.IdTipoIncidencia\r\n" + "\t\t\t\t\t\t\t\t\t\tinner join  Catalogos_ctTipoIncidenciaPermiso c on b.IdTipoIncidenciaPermiso=c.IdTipoIncidenciaPermiso\r\n" + "\t\t\t\t\t\t\t\t\t\tinner join vwDatosAspirantesTrabajadoresHistorial t on t.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria\r\n" + "\t\t\t\t\t\t\t\t\t\tINNER JOIN [Incidencia_ctJustificacion] J ON J .IdIncidenciaJustificacion=A.IdIncidenciaJustificacion\r\n" + "\t\t\t\t\t\t\t\t\t\tWHERE c.TipoIncidenciaPermiso in('INCIDENCIA')  AND J.IncidenciaJustificacion IN('DÍA ECONÓMICO') \r\n" + "\t\t\t\t\t\t\t\t\t\tand ((Autorizo=1 and a.IdIncidenciaJustificacion>0) )\r\n" + "                                        group by year (a.FechaInicio)\r\n" + "                                        order by year (a.FechaInicio)";
            string queryModalidad = "select IdModalidadEstudio,\r\n                                        CASE WHEN IdModalidadEstudio = 0 THEN 'OFICINAS CENTRALES'WHEN IdModalidadEstudio = 1 THEN 'PLANTEL' ELSE 'EMSAD'\r\n                                        END AS ModalidadEstudio\r\n                                        from vwDatosAspirantesTrabajadores\r\n                                        where EstatusTrabajador = 'ALTA'\r\n                                        group by IdModalidadEstudio";
            var connection = new Nova.Libraries.DapperQuery("bdNovaEntities");
            var listRelLaboral = (from s in connection.connection.Query<RelLaboralSeguimiento>(queryRelLaboral).ToList()
                                  select new SelectListItem
                                  {
                                      Value = s.RelacionLaboral.ToString(),
                                      Text = s.RelacionLaboral
                                  });
            ViewBag.relacionlaboral = new SelectList(listRelLaboral, "Value", "Text");

            var listYear = (from s in connection.connection.Query<YearSeguimiento>(query).ToList()
                            select new SelectListItem
                            {
                                Value = s.year.ToString(),
                                Text = s.year
                            });
            ViewBag.year = new SelectList(listYear, "Value", "Text");

            var listModalidad = (from s in connection.connection.Query<ModalidadSeguimiento>(queryModalidad).ToList()
                                 select new SelectListItem
                                 {
                                     Value = s.IdModalidadEstudio.ToString(),
                                     Text = s.ModalidadEstudio
                                 });
            ViewBag.modalidad = new SelectList(listModalidad, "Value", "Text");
            connection.Close();
            return View(IncidenciaPermiso_stIncidenciaTrabajador.getIncidenciasDiasEconomicosMesas(year, relacionlaboral, modalidad));
        }

        /// <summary>
        /// PDF download of the worker-level list. The filters go straight to the model with no
        /// dropdowns built.
        /// </summary>
        public ActionResult IncidenciasDiasEconomicosTrabajadores(string year = null, string relacionlaboral = null, string modalidad = null)
        {
            // Both names are read by the view that Rotativa renders into the PDF.
            ViewBag.JefeRecursosHumanos = Nova.Models.Kardex_ctDatosPersonales.getJefeRecursosHumanos();
            ViewBag.DirectorAdministrativo = Nova.Models.Kardex_ctDatosPersonales.getDirectorAdministrativo();
            // Builds "Nombre ApellidoPaterno ApellidoMaterno" with single spaces, walking the
            // chain from the logged-in user three times. The user must have a labor agreement, a
            // worker record and personal data, or the access throws.
            ViewBag.Elaboro = Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.Nombre + " " + Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.ApellidoPaterno + " " + Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.ApellidoMaterno;

            // The same model method feeds the Excel action, so both downloads list the same rows
            // for the same filters.
            List<IncidenciasDiasEconomicos> incidenciaReporteTrabajador = IncidenciaPermiso_stIncidenciaTrabajador.getIncidenciasDiasEconomicosTrabajadores(year, relacionlaboral, modalidad);

            // The date part uses the server's current culture for its short date format, so the
            // characters in the name depend on that setting.
            string fileName = "Nomina_ReporteIncidencias_Fecha_" + DateTime.Now.ToShortDateString() + ".pdf";

            // Bottom margin is zero so content may reach the page edge; left, right and top differ
            // slightly.
            var margins = new Margins();
            margins.Bottom = 0;
            margins.Left = 8;
            margins.Right = 4;
            margins.Top = 7;
            // ViewAsPdf renders this action's view with the list as model and converts the HTML to
            // PDF. FileName makes the browser download it under the name built above.
            return new ViewAsPdf(incidenciaReporteTrabajador)
            {
                PageSize = Size.Letter,
                PageOrientation = Orientation.Landscape,
                PageMargins = margins,
              FileName = fileName
            };
        }

        /// <summary>
        /// Gives the same data and ViewBag as the PDF action, but returns the HTML view itself with
        /// spreadsheet headers instead of converting it.
        /// </summary>
        public ActionResult IncidenciasDiasEconomicosTrabajadoresXls(string year = null, string relacionlaboral = null, string modalidad = null)
        {
            ViewBag.JefeRecursosHumanos = Nova.Models.Kardex_ctDatosPersonales.getJefeRecursosHumanos();
            ViewBag.DirectorAdministrativo = Nova.Models.Kardex_ctDatosPersonales.getDirectorAdministrativo();
            ViewBag.Elaboro = Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.Nombre + " " + Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.ApellidoPaterno + " " + Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.ApellidoMaterno;

            List<IncidenciasDiasEconomicos> incidenciaReporteTrabajador = IncidenciaPermiso_stIncidenciaTrabajador.getIncidenciasDiasEconomicosTrabajadores(year, relacionlaboral, modalidad);

            string fileName = "Nomina_ReporteIncidencias_Fecha_" + DateTime.Now.ToShortDateString() + ".xls";

            // The headers are added before the view result executes, so they are in place when the
            // rendered HTML is sent.
            Response.AddHeader("Content-Type", "application/vnd.ms-excel");
            Response.AddHeader("Content-Disposition", ("attachment;filename=/" + fileName));

            return View(incidenciaReporteTrabajador);
        }
    }
}
