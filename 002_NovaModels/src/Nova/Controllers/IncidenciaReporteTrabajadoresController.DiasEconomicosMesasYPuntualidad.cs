/*
 * Builds two staff incident reports from filter values taken off the request. The economic-days
 * actions share the same signature names and the same data call: one renders the result to a
 * landscape Folio PDF through Rotativa, the other returns the HTML view with headers that make the
 * browser download it as an Excel file. The punctuality action fills three drop-down lists with
 * Dapper queries on one connection, which it closes before loading the report. It echoes the
 * chosen filters back into ViewBag and picks the view by the requested half-year.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Web.Mvc;
using Nova.Models;
using System.Dynamic;
using System.Data.Entity;
using Nova.Libraries;
using Dapper;
using System.Data.Common;


namespace Nova.Controllers
{
    public partial class IncidenciaReporteTrabajadoresController : BaseController
    {
        #region Incidencias Dias Economicos Trabajadores Mesas

        public ActionResult IncidenciasDiasEconomicosTrabajadoresMesas(string year = null, string relacionlaboral = null, string modalidad = null)
        {
            // Names for the signature block of the report. The Excel action sets the same ViewBag
            // keys, so both outputs carry the same footer.
            ViewBag.JefeRecursosHumanos = Kardex_ctDatosPersonales.getJefeRecursosHumanos();
            ViewBag.DirectorAdministrativo = Kardex_ctDatosPersonales.getDirectorAdministrativo();
            // The author line joins the current user's given name and both surnames with single
            // spaces, e.g. "Ana", "Ruiz", "Soto" gives "Ana Ruiz Soto".
            ViewBag.Elaboro = Seguridad.Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.Nombre + " " +
                              Seguridad.Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.ApellidoPaterno + " " +
                              Seguridad.Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.ApellidoMaterno;
            // The same call with the same arguments as in the Excel action, so both formats list
            // the same rows for a given filter.
            List<Nova.Models.IncidenciasDiasEconomicos> t = Nova.Models.IncidenciaPermiso_stIncidenciaTrabajador.getIncidenciasDiasEconomicosTrabajadoresMesas(year, relacionlaboral, modalidad);
            // The date part uses the server culture's short date format, so the file name varies
            // with that culture.
            var pdfFile = "Nomina_ReporteIncidencias_Fecha_" + DateTime.Now.ToShortDateString() + ".pdf";

            // Bottom 0, left 8, right 4 and top 7, passed unchanged to the PDF renderer.
            Rotativa.Options.Margins margins = new global::Rotativa.Options.Margins();
            margins.Bottom = 0;
            margins.Left = 8;
            margins.Right = 4;
            margins.Top = 7;
            // Rotativa renders the view named after this action with t as its model, then converts
            // the HTML to PDF.
            return new Rotativa.ViewAsPdf(t)
            {
                PageSize = Rotativa.Options.Size.Folio,
                PageOrientation = Rotativa.Options.Orientation.Landscape,
                PageMargins = margins,
                FileName = pdfFile
            };


        }
        public ActionResult IncidenciasDiasEconomicosTrabajadoresMesasXls(string year = null, string relacionlaboral = null, string modalidad = null)
        {
            ViewBag.JefeRecursosHumanos = Kardex_ctDatosPersonales.getJefeRecursosHumanos();
            ViewBag.DirectorAdministrativo = Kardex_ctDatosPersonales.getDirectorAdministrativo();
            ViewBag.Elaboro = Seguridad.Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.Nombre + " " +
                              Seguridad.Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.ApellidoPaterno + " " +
                              Seguridad.Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.ApellidoMaterno;

            List<Nova.Models.IncidenciasDiasEconomicos> t = Nova.Models.IncidenciaPermiso_stIncidenciaTrabajador.getIncidenciasDiasEconomicosTrabajadoresMesas(year, relacionlaboral, modalidad);

            var fileName = "Nomina_ReporteIncidencias_Fecha_" + DateTime.Now.ToShortDateString() + ".xls";
            // The view still renders HTML. These headers make the browser save it as an attachment
            // and open it in a spreadsheet program.
            Response.AddHeader("Content-Type", "application/vnd.ms-excel");
            Response.AddHeader("Content-Disposition", "attachment;filename=/" + fileName);

            return View(t);
        }
        #endregion


        public ActionResult PuntualidadAsistencia(string year = null, string relacionlaboral = null, string modalidad = null, string periodo = null)
        {
            // Only labour relations with an id below 3 are offered.
            string relacionlaborals = " select IdRelacionLaboral, RelacionLaboral From Catalogos_ctRelacionLaboral where  IdRelacionLaboral < 3 ";
            // Distinct years, ascending, of incidents of type INCIDENCIA or RETARDOS that are
            // authorised (Autorizo=1) and have a justification id above zero.
            string years = " select year (a.FechaInicio) as year  from IncidenciaPermiso_stIncidenciaTrabajador a\r\n                                        inner join Catalogos_ctTipoIncidencia b on a.IdTipoIncidencia=b.IdTipoIncidencia\r\n\t\t\t\t\t\t\t\t\t\tinner join  Catalogos_ctTipoIncidenciaPermiso c on b.IdTipoIncidenciaPermiso=c.IdTipoIncidenciaPermiso\r\n\t\t\t\t\t\t\t\t\t\tinner join vwDatosAspirantesTrabajadoresHistorial t on t.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria\r\n\t\t\t\t\t\t\t\t\t\tINNER JOIN [Incidencia_ctJustificacion] J ON J .IdIncidenciaJustificacion=A.IdIncidenciaJustificacion\r\n\t\t\t\t\t\t\t\t\t\tWHERE c.TipoIncidenciaPermiso in('INCIDENCIA', 'RETARDOS') \r\n\t\t\t\t\t\t\t\t\t\tand ((Autorizo=1 and a.IdIncidenciaJustificacion>0) )\r\n                                        group by year (a.FechaInicio)\r\n                                        order by year (a.FechaInicio)";
            // Modalities of workers with ALTA status. Id 0 becomes OFICINAS CENTRALES, 1 becomes
            // PLANTEL, and any other id becomes EMSAD.
            string modalidads = "select IdModalidadEstudio,\r\n                                        CASE WHEN IdModalidadEstudio = 0 THEN 'OFICINAS CENTRALES'WHEN IdModalidadEstudio = 1 THEN 'PLANTEL' ELSE 'EMSAD'\r\n                                        END AS ModalidadEstudio\r\n                                        from vwDatosAspirantesTrabajadores\r\n                                        where EstatusTrabajador = 'ALTA'\r\n                                        group by IdModalidadEstudio";

            // One connection serves all three list queries. Each query is materialised with ToList
            // before the connection is closed.
            DapperQuery dapper = new DapperQuery("bdNovaEntities");
            List<RelLaboralSeguimiento> rels = dapper.connection.Query<RelLaboralSeguimiento>(relacionlaborals).ToList();
            IEnumerable<SelectListItem> sels = (from s in rels
                                                select new SelectListItem()
                                                {
                                                    // Value is the relation name, not its id, so the
                                                    // relacionlaboral filter posted back carries the
                                                    // name text.
                                                    Value = s.RelacionLaboral.ToString(),
                                                    Text = s.RelacionLaboral
                                                });
            ViewBag.relacionlaboral = new SelectList(sels, "Value", "Text");

            List<YearSeguimiento> mans = dapper.connection.Query<YearSeguimiento>(years).ToList();
            IEnumerable<SelectListItem> eines = (from s in mans
                                                 select new SelectListItem()
                                                 {
                                                     // The year is both value and text, so the year
                                                     // filter comes back as a plain year string.
                                                     Value = s.year.ToString(),
                                                     Text = s.year
                                                 });
            ViewBag.year = new SelectList(eines, "Value", "Text");

            List<ModalidadSeguimiento> mas = dapper.connection.Query<ModalidadSeguimiento>(modalidads).ToList();
            IEnumerable<SelectListItem> fines = (from s in mas
                                                 select new SelectListItem()
                                                 {
                                                     // Here Value is the numeric id, so modalidad comes
                                                     // back as "0", "1", and so on, not as the label.
                                                     Value = s.IdModalidadEstudio.ToString(),
                                                     Text = s.ModalidadEstudio
                                                 });
            ViewBag.modalidad = new SelectList(fines, "Value", "Text");



            // The selected filters are stored again under plural keys, apart from the lists that
            // use the singular keys above.
            ViewBag.periodo = periodo;
            ViewBag.years = year;
            ViewBag.relacionlaborals = relacionlaboral;
            ViewBag.modalidads = modalidad;
            ViewBag.periodos = periodo;

            // The lists are already loaded at this point. The report data below comes from a
            // separate model call and does not use this connection.
            dapper.Close();

            // The match is exact and case-sensitive. "PRIMER" and "SEGUNDO" choose the half-year
            // views. Anything else, including null, falls to the default view. Each branch passes
            // periodo through to the same data method.
            if (periodo == "PRIMER")
            {
                return View("PuntualidadAsistenciaPrimerSem", Nova.Models.IncidenciaPermiso_stIncidenciaTrabajador.getIncidenciasPuntualidadAsistencia(year, relacionlaboral, modalidad, periodo));
            }
            else if (periodo == "SEGUNDO")
            {
                return View("PuntualidadAsistenciaSegundoSem", Nova.Models.IncidenciaPermiso_stIncidenciaTrabajador.getIncidenciasPuntualidadAsistencia(year, relacionlaboral, modalidad, periodo));
            }
            else
            {
                return View(Nova.Models.IncidenciaPermiso_stIncidenciaTrabajador.getIncidenciasPuntualidadAsistencia(year, relacionlaboral, modalidad, periodo));
            }

        }
    }

}
