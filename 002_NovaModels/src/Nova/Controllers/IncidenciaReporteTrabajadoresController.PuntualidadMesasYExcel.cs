/*
 * Three report actions share the same four optional string filters (year, labor relation, modality
 * and period) and pass them to IncidenciaPermiso_stIncidenciaTrabajador queries for punctuality
 * and attendance incidents. The first action renders a per-worker report and sends it with Excel
 * download headers. The middle action fills three filter dropdowns from SQL through one Dapper
 * connection, echoes the chosen filters back, and picks a first-semester, second-semester or
 * default view from the period. The last action renders the per-worker data as a landscape PDF.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Nova.Libraries;
using Nova.Models;
using Dapper;

using Seguridad;

namespace Nova.Controllers
{
    public partial class IncidenciaReporteTrabajadoresController : BaseController
    {
        public ActionResult PuntualidadAsistenciaTrabajadoresSegundoSemXls(string year = null, string relacionlaboral = null, string modalidad = null, string periodo = null)
        {
            // Names of the signers shown in the report footer are looked up on each request and
            // handed to the view through ViewBag.
            ViewBag.JefeRecursosHumanos = Nova.Models.Kardex_ctDatosPersonales.getJefeRecursosHumanos();
            ViewBag.DirectorAdministrativo = Nova.Models.Kardex_ctDatosPersonales.getDirectorAdministrativo();
            // The author line is the current user's first name, paternal surname and maternal
            // surname joined by single spaces, for example "ANA LOPEZ RUIZ".
            ViewBag.Elaboro = Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.Nombre + " " + Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.ApellidoPaterno + " " + Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.ApellidoMaterno;
            var Incidencias = IncidenciaPermiso_stIncidenciaTrabajador.getIncidenciasPuntualidadAsistenciaTrabajadores(year, relacionlaboral, modalidad, periodo);

            // The rendered view is returned with an Excel content type and an attachment
            // disposition, so the browser offers it as a download with this name.
            var fileName = "Nomina_ReporteIncidencias_Fecha_" + DateTime.Now.ToShortDateString() + ".xls";
            this.Response.AddHeader("Content-Type", "application/vnd.ms-excel");
            this.Response.AddHeader("Content-Disposition", "attachment;filename=/" + fileName);
            return View(Incidencias);
        }
        
        public ActionResult PuntualidadAsistenciaMesas(string year = null, string relacionlaboral = null, string modalidad = null, string periodo = null)
        {

            //CATALOGO DE RELACION LABORAL
            var queryrelacionlaboral = @" select IdRelacionLaboral, RelacionLaboral From Catalogos_ctRelacionLaboral where  IdRelacionLaboral < 3 ";
            // Returns one row per distinct start year of authorized incidents (Autorizo=1 with a
            // justification id above zero) whose permission type is INCIDENCIA or RETARDOS, sorted
            // ascending, so the year dropdown only offers years that have data.
            var queryyear = @" select year (a.FechaInicio) as year  from IncidenciaPermiso_stIncidenciaTrabajador a
                                 inner join Catalogos_ctTipoIncidencia b on a.IdTipoIncidencia=b.IdTipoIncidencia
									inner join  Catalogos_ctTipoIncidenciaPermiso c on b.IdTipoIncidenciaPermiso=c.IdTipoIncidenciaPermiso
									inner join vwDatosAspirantesTrabajadoresHistorial t on t.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria
									INNER JOIN [Incidencia_ctJustificacion] J ON J .IdIncidenciaJustificacion=A.IdIncidenciaJustificacion
									WHERE c.TipoIncidenciaPermiso in('INCIDENCIA', 'RETARDOS') 
									and ((Autorizo=1 and a.IdIncidenciaJustificacion>0) )
                                 group by year (a.FechaInicio)
                                 order by year (a.FechaInicio)";

            // Groups active workers by modality id and labels id 0 as OFFICINAS CENTRALES, id 1 as
            // PLANTEL and any other id as EMSAD; for example, id 2 is shown as EMSAD.
            var querymodalidad = @"select IdModalidadEstudio,
                                 CASE WHEN IdModalidadEstudio = 0 THEN 'OFICINAS CENTRALES'WHEN IdModalidadEstudio = 1 THEN 'PLANTEL' ELSE 'EMSAD'
                                 END AS ModalidadEstudio
                                 from vwDatosAspirantesTrabajadores
                                 where EstatusTrabajador = 'ALTA'
                                 group by IdModalidadEstudio";

            // One connection serves all three catalog queries and is closed before the report data
            // is fetched.
            Nova.Libraries.DapperQuery dq = new Nova.Libraries.DapperQuery("bdNovaEntities");

            // Dapper's default buffered Query materializes a List, which is what makes this cast
            // succeed; the catalog is restricted to relation ids below 3.
            List<RelLaboralSeguimiento> rel = (List<RelLaboralSeguimiento>)dq.connection.Query<RelLaboralSeguimiento>(queryrelacionlaboral); //THE ACTUAL QUERY
            // Both the value and the label are the relation name, so the filter posted back is the
            // name text, not the id.
            IEnumerable<SelectListItem> relacionlaboralsel = rel.Select(s => new SelectListItem { Value = s.RelacionLaboral.ToString(), Text = s.RelacionLaboral });
            ViewBag.relacionlaboral = new SelectList(relacionlaboralsel, "Value", "Text");

            List<YearSeguimiento> yearsel = (List<YearSeguimiento>)dq.connection.Query<YearSeguimiento>(queryyear);
            IEnumerable<SelectListItem> yearselected = yearsel.Select(s => new SelectListItem { Value = s.year.ToString(), Text = s.year });
            ViewBag.year = new SelectList(yearselected, "Value", "Text");

            List<ModalidadSeguimiento> imodalidad = (List<ModalidadSeguimiento>)dq.connection.Query<ModalidadSeguimiento>(querymodalidad);
            // Unlike the relation list, the value here is the numeric modality id as text, so the
            // modalidad filter receives "0", "1" and so on.
            IEnumerable<SelectListItem> modalidadsel = imodalidad.Select(s => new SelectListItem { Value = s.IdModalidadEstudio.ToString(), Text = s.ModalidadEstudio });
            ViewBag.modalidad = new SelectList(modalidadsel, "Value", "Text");

            // The incoming filters are echoed back so the view can keep the user's selections
            // after the page reloads.
            ViewBag.periodo = periodo;
            ViewBag.years = year;
            ViewBag.relacionlaborals = relacionlaboral;
            ViewBag.modalidads = modalidad;
            ViewBag.periodos = periodo;

            dq.Close();

            // Exact, case-sensitive match: "PRIMER" and "SEGUNDO" pick the semester views, while
            // null or any other value falls to the default view; all three branches run the same
            // data query.
            if (periodo == "PRIMER")
                return View("PuntualidadAsistenciaPrimerSemMesas", IncidenciaPermiso_stIncidenciaTrabajador.getIncidenciasPuntualidadAsistenciaMesas(year, relacionlaboral, modalidad, periodo));

            else if (periodo == "SEGUNDO")
                return View("PuntualidadAsistenciaSegundoSemMesas", IncidenciaPermiso_stIncidenciaTrabajador.getIncidenciasPuntualidadAsistenciaMesas(year, relacionlaboral, modalidad, periodo));

            else
                return View(IncidenciaPermiso_stIncidenciaTrabajador.getIncidenciasPuntualidadAsistenciaMesas(year, relacionlaboral, modalidad, periodo));
        }

        public ActionResult PuntualidadAsistenciaTrabajadoresMesas(string year = null, string relacionlaboral = null, string modalidad = null, string periodo = null)
        {
            ViewBag.JefeRecursosHumanos = Nova.Models.Kardex_ctDatosPersonales.getJefeRecursosHumanos();
            ViewBag.DirectorAdministrativo = Nova.Models.Kardex_ctDatosPersonales.getDirectorAdministrativo();
            ViewBag.Elaboro = Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.Nombre + " " + Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.ApellidoPaterno + " " + Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.ApellidoMaterno;
            
            // This per-worker list, rather than the grouped data, is the model for the PDF.
            List<IncidenciasDiasEconomicos> Incidencias = IncidenciaPermiso_stIncidenciaTrabajador.getIncidenciasPuntualidadAsistenciaTrabajadoresMesas(year, relacionlaboral, modalidad, periodo);
            var fileName = "Nomina_ReporteIncidencias_Fecha_" + DateTime.Now.ToShortDateString() + ".pdf";

            // Rotativa renders this action's default view with the list as its model into a
            // ledger-size landscape PDF; setting FileName makes the response a download under that
            // name.
            var report = new Rotativa.ViewAsPdf(Incidencias)
            {
                PageSize = Rotativa.Options.Size.Ledger,
                PageOrientation = Rotativa.Options.Orientation.Landscape,
                PageMargins = new Rotativa.Options.Margins { Bottom = 0, Left = 8, Right = 4, Top = 7 },
                FileName = fileName
            };
            return report;
        }
    }
}
