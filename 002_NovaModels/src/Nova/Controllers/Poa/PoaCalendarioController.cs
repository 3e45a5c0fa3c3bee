/*
 * Serves the POA calendar screens and reports, and the small pieces of HTML that refresh single
 * calendar cells. Most reports come as a pair of actions. The GET action loads the distinct
 * project years from Poa_ProyectosAño through Dapper into ViewBag.Anios for a year picker. The
 * POST action takes the chosen year, gets the role string from PoaMir.setRol, and passes both to
 * PoaCalendario.getCalendarioInidcadores, then renders the result as a Rotativa PDF or as an HTML
 * table served with an Excel content type. The get* actions return JSON that pairs a cell key with
 * an HTML fragment, so client script can replace one calendar cell after a change.
 */
using Dapper;
using Nova.Libraries;
using Nova.Models;
using Rotativa;
using Rotativa.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Nova.Controllers.Poa
{
    /// <summary>
    /// Derives from BaseController, which supplies the JsonView helper used by CerrarPresupuesto.
    /// </summary>
    public class PoaCalendarioController : BaseController
    {
        /// <summary>
        /// Entity Framework context created with each controller instance. CerrarPresupuesto, the
        /// get* fragment actions and Index read through it; Inicio creates its own local context
        /// instead.
        /// </summary>
        private bdNovaEntities bd = new bdNovaEntities();

        /*******************************************
         * REPORTE TRIMESTRAL INDICADORES
         *******************************************/
        public ActionResult ReporteTrimestralHtml(int pagenum = 0, int RecordsPerPage = 0, string filter = null)
        {
            // Missing paging values become page 1 with 10000 records per page, so one page holds
            // the whole report.
            if (pagenum == 0) pagenum = 1;
            if (RecordsPerPage == 0) RecordsPerPage = 10000;
            PoaCalendario dc = new PoaCalendario();
            string pdfname = "Poa_Programacion" + DateTime.Now.ToShortDateString() + ".pdf";
            Margins margins = new Margins
            {
                Bottom = 0,
                Left = 4,
                Right = 4,
                Top = 0
            };
            // The role string from setRol is passed to every getCalendarioInidcadores call in this
            // controller as its last argument.
            PoaMir notas = new PoaMir();
            string rol = notas.setRol();
            // Renders the PDF template as an ordinary HTML view, passing 0 for both the id and the
            // year.
            return View("ReporteTrimestralPdf", dc.getCalendarioInidcadores(0, 0, pagenum, RecordsPerPage, filter, rol));
        }
        [HttpPost]
        public ActionResult ConsultarProyectosAnio()
        {
            // Reads Anio from the form or query string; a missing value converts to 0, and
            // non-numeric text throws a FormatException.
            int anio = Convert.ToInt32(Request["Anio"]);
            // Any value at or below 2000, including the 0 from a missing field, is replaced by the
            // first Año in Poa_SistemaAñoVigente, which is 0 if that table is empty.
            if (anio == 0 || anio <= 2000)
                anio = bd.Poa_SistemaAñoVigente.Select(s => s.Año).FirstOrDefault();

            int idcat = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
            PoaMir notas = new PoaMir();

            // Distinct project years, newest first; "order by 1" sorts on the first selected
            // column.
            var query = "select AñoProyectos as Año from Poa_ProyectosAño group by AñoProyectos order by 1 desc";
            DapperQuery dapper = new DapperQuery("bdNovaEntities");
            // Dapper maps the single column of each row to a short.
            List<Int16> list = dapper.connection.Query<Int16>(query).ToList();

            // Each option uses the year string as both value and text.
            var anios = list.Select(x => new SelectListItem { Value = x.ToString(), Text = x.ToString() });

            // The fourth argument preselects the resolved year. For example, anio 2024 marks the
            // "2024" option as selected if that year is in the list.
            ViewBag.Anios = new SelectList(anios, "Value", "Text", anio);

            // The connection is closed after ToList has loaded every row, so the deferred Select
            // above runs only over the list in memory.
            dapper.Close();
            // Returns only the partial form, with the year list in ViewBag.
            return PartialView("_FormListView");
        }

        [HttpGet]
        public ActionResult ReporteTrimestralPdf(int pagenum = 0, int RecordsPerPage = 0, string filter = null)
        {
            if (pagenum == 0) pagenum = 1;
            if (RecordsPerPage == 0) RecordsPerPage = 10000;

            var query = "select AñoProyectos as Año from Poa_ProyectosAño group by AñoProyectos order by 1 desc";
            DapperQuery dapper = new DapperQuery("bdNovaEntities");
            // The connection closes right after the rows are loaded, because the rest of the
            // action works on the in-memory list.
            List<Int16> list = dapper.connection.Query<Int16>(query).ToList();
            dapper.Close();

            var anios = list.Select(x => new SelectListItem { Value = x.ToString(), Text = x.ToString() });

            // No selected value is given here, unlike ConsultarProyectosAnio, so the picker shows
            // its first option, which is the newest year.
            ViewBag.Anios = new SelectList(anios, "Value", "Text");

            return View();
        }
        [HttpPost]
        public ActionResult ReporteTrimestralPdf(int anios)
        {
            // The POST overload receives the year picked in the GET view through the parameter
            // named anios.
            PoaCalendario dc = new PoaCalendario();
            string pdfname = "Poa_Programacion" + DateTime.Now.ToShortDateString() + ".pdf";
            Margins margins = new Margins
            {
                Bottom = 0,
                Left = 4,
                Right = 4,
                Top = 0
            };
            PoaMir notas = new PoaMir();
            string rol = notas.setRol();
            // Builds the indicators report for the chosen year on one page of up to 10000 records,
            // on Letter landscape paper with side margins of 4 and no top or bottom margin.
            // FileName sets the name of the downloaded file.
            return new ViewAsPdf("ReporteTrimestralPdf2", dc.getCalendarioInidcadores(0, anios, 1, 10000, null, rol))
            {
                PageSize = Rotativa.Options.Size.Letter,
                PageOrientation = Orientation.Landscape,
                PageMargins = margins,
                FileName = pdfname
            };
        }
        /*******************************************
        * REPORTE TRIMESTRAL INDICADORES
        *******************************************/
        /*******************************************
         * REPORTE TRIMESTRAL ACTIVIDADES
         *******************************************/
        [HttpGet]
        public ActionResult ReporteTrimestralActividadPdf(int pagenum = 0, int RecordsPerPage = 0, string filter = null)
        {
            if (pagenum == 0) pagenum = 1;
            if (RecordsPerPage == 0) RecordsPerPage = 10000;

            var query = "select AñoProyectos as Año from Poa_ProyectosAño group by AñoProyectos order by 1 desc";
            DapperQuery dapper = new DapperQuery("bdNovaEntities");
            List<Int16> list = dapper.connection.Query<Int16>(query).ToList();
            dapper.Close();

            var anios = list.Select(x => new SelectListItem { Value = x.ToString(), Text = x.ToString() });

            ViewBag.Anios = new SelectList(anios, "Value", "Text");
            return View();
        }
        [HttpPost]
        public ActionResult ReporteTrimestralActividadPdf(int anios)
        {
            // The GET overload above fills the year picker that posts back to this action.
            PoaCalendario dc = new PoaCalendario();
            string pdfname = "Poa_Programacion" + DateTime.Now.ToShortDateString() + ".pdf";
            Margins margins = new Margins
            {
                Bottom = 0,
                Left = 4,
                Right = 4,
                Top = 0
            };
            PoaMir notas = new PoaMir();
            string rol = notas.setRol();
            // Uses the same data call as the indicators report; only the template
            // ReporteTrimestralActividadPdf2 differs.
            PoaCalendarioEstructura data = dc.getCalendarioInidcadores(0, anios, 1, 10000, null, rol);

            return new ViewAsPdf("ReporteTrimestralActividadPdf2", data)
            {
                PageSize = Rotativa.Options.Size.Letter,
                PageOrientation = Orientation.Landscape,
                PageMargins = margins,
                FileName = pdfname
            };
        }
        /*******************************************
        * REPORTE TRIMESTRAL ACTIVIDADES
        *******************************************/
        [HttpGet]
        public ActionResult ReporteXls(int pagenum = 0, int RecordsPerPage = 0, string filter = null)
        {
            if (pagenum == 0) pagenum = 1;
            if (RecordsPerPage == 0) RecordsPerPage = 10000;

            var query = "select AñoProyectos as Año from Poa_ProyectosAño group by AñoProyectos order by 1 desc";
            DapperQuery dapper = new DapperQuery("bdNovaEntities");
            List<Int16> list = dapper.connection.Query<Int16>(query).ToList();
            dapper.Close();

            var anios = list.Select(x => new SelectListItem { Value = x.ToString(), Text = x.ToString() });

            ViewBag.Anios = new SelectList(anios, "Value", "Text");

            return View();
        }
        [HttpPost]
        public ActionResult ReporteXls(int anios)
        {
            PoaCalendario dc = new PoaCalendario();
            string pdfname = "Poa_Programacion" + DateTime.Now.ToShortDateString() + ".xls";
            // The response is the HTML table from _tablacalendarioreporte with an Excel content
            // type. The attachment disposition makes the browser save it as a .xls file rather
            // than display it.
            Response.AddHeader("Content-Type", "application/vnd.ms-excel");
            Response.AddHeader("Content-Disposition", "attachment;filename=/" + pdfname);
            PoaMir notas = new PoaMir();
            string rol = notas.setRol();
            // Same data call as the PDF reports: chosen year, page 1, up to 10000 records, no
            // filter.
            return View("_tablacalendarioreporte", dc.getCalendarioInidcadores(0, anios, 1, 10000, null, rol));
        }

        public ActionResult ReporteHtml(int pagenum = 0, int RecordsPerPage = 0, string filter = null)
        {
            if (pagenum == 0) pagenum = 1;
            if (RecordsPerPage == 0) RecordsPerPage = 10000;
            PoaCalendario dc = new PoaCalendario();
            string pdfname = "Poa__Fecha_" + DateTime.Now.ToShortDateString() + ".pdf";
            // The top margin here is 7, while the other report actions use 0.
            Margins margins = new Margins
            {
                Bottom = 0,
                Left = 4,
                Right = 4,
                Top = 7
            };
            
            PoaMir notas = new PoaMir();
            string rol = notas.setRol();
            // Renders the ReportePdf template as HTML with the caller's paging and filter, passing
            // 0 for the id and the year.
            return View("ReportePdf", dc.getCalendarioInidcadores(0, 0, pagenum, RecordsPerPage, filter, rol));
        }
        [HttpGet]
        public ActionResult ReportePdf(int pagenum = 0, int RecordsPerPage = 0, string filter = null)
        {
            if (pagenum == 0) pagenum = 1;
            // This report defaults to 100 records per page, not the 10000 that the other report
            // actions use.
            if (RecordsPerPage == 0) RecordsPerPage = 100;

            var query = "select AñoProyectos as Año from Poa_ProyectosAño group by AñoProyectos order by 1 desc";
            DapperQuery dapper = new DapperQuery("bdNovaEntities");
            List<Int16> list = dapper.connection.Query<Int16>(query).ToList();
            dapper.Close();

            var anios = list.Select(x => new SelectListItem { Value = x.ToString(), Text = x.ToString() });

            ViewBag.Anios = new SelectList(anios, "Value", "Text");

            return View();
        }
        [HttpPost]
        public ActionResult ReportePdf(int anios) 
        {
            PoaCalendario dc = new PoaCalendario();
            string pdfname = "Poa_Programacion" + DateTime.Now.ToShortDateString() + ".pdf";
            Margins margins = new Margins
            {
                Bottom = 0,
                Left = 4,
                Right = 4,
                Top = 0
            };

            PoaMir notas = new PoaMir();
            string rol = notas.setRol();
            // Produces the PDF with up to 100 records. The custom switches set the page to 279.4
            // by 215.9 mm, which is Letter size turned sideways, so the sheet comes out landscape
            // even though the orientation is Portrait. Disabling smart shrinking and fixing the
            // zoom at 1.0 keep content at its CSS size, and MinimumFontSize keeps text at size 8
            // or larger.
            return new ViewAsPdf("ReportePdf2",dc.getCalendarioInidcadores(0, anios, 1, 100, null, rol))
            {
                PageSize = Rotativa.Options.Size.Letter,
                PageOrientation = Rotativa.Options.Orientation.Portrait,
                PageMargins = margins,
                FileName = pdfname,
                CustomSwitches = "--page-width 279.4 --page-height 215.9 --disable-smart-shrinking --zoom 1.0",
                MinimumFontSize = 8
            };
            
        }
        [HttpPost]
        public ActionResult CerrarPresupuesto(int id)
        {
            // Looks up the indicator by primary key before checking the model state.
            Poa_Indicadores upd = bd.Poa_Indicadores.Find(id);
            if (ModelState.IsValid)
            {
                // Marks the indicator's budget as closed. Setting the whole entry to Modified
                // makes SaveChanges write every column of the row, not only this flag.
                upd.PresupuestoCerrado = true;
                bd.Entry(upd).State = System.Data.Entity.EntityState.Modified;
                try
                {
                    bd.SaveChanges();
                }
                catch (Exception x)
                {
                    // A save failure is reported as JSON with success false and the message of the
                    // exception returned by GetOriginalException.
                    return Json(new { success = false, responseText = x.GetOriginalException().Message });
                }
                // On success, BaseController.JsonView returns the confirmation message together
                // with the URL of the calendar Index action.
                return JsonView(ModelState.IsValid, "Se ha cerrado el presupuesto exitosamente", null, null, Url.Action("Index", "PoaCalendario"));
            }
            // Joins every model-binding error message with "; " into one response text.
            string messages = string.Join("; ", ModelState.Values
                                        .SelectMany(x => x.Errors)
                                        .Select(x => x.ErrorMessage));
            return Json(new { success = false, responseText = messages });
        }
        public ActionResult CalendarioPdf(int pagenum = 0, int RecordsPerPage = 0, string filter = null)
        {
            if (pagenum == 0) pagenum = 1;
            // Applies the defaults before building the report arguments.
            if (RecordsPerPage == 0) RecordsPerPage = 100;

            PoaCalendario dc = new PoaCalendario();
            string pdfname = "Poa_Programacion" + DateTime.Now.ToShortDateString() + ".pdf";
            Margins margins = new Margins
            {
                Bottom = 0,
                Left = 4,
                Right = 4,
                Top = 0
            };
            PoaMir notas = new PoaMir();
            string rol = notas.setRol();
            if (pagenum == 0) pagenum = 1;
            if (RecordsPerPage == 0) RecordsPerPage = 10000;
            // Renders the ReportePdf template as HTML with 0 for id and year. The filter parameter
            // is not passed on; null is sent instead.
            return View("ReportePdf", dc.getCalendarioInidcadores(0, 0, pagenum, RecordsPerPage, null, rol));            
        }
        public ActionResult getDeleteProgramacion(int id)
        {
            // Loads the calendar entry and its indicator so the cell can be rebuilt in its empty
            // state.
            Poa_Calendario cun = bd.Poa_Calendario.Where(f => f.IdCalendario == id).FirstOrDefault();


            // Cell key in the form "IdIndicadores-IdMes". For example, indicator 15 and month 3
            // give "15-3".
            string a = cun.IdIndicadores.ToString() + "-" + cun.IdMes;
            // Rebuilds the "add programming" plus link for the cell. It reads the year and project
            // name through the Indicadores, Mir, ProyectoArbol and Proyectos navigation
            // properties, and HTML-encodes the indicator and project text placed in attributes.
            string b = "  <a class='btnaddprogramacion additemcalendar' data-id='" + cun.IdIndicadores + "' data-mes='" + cun.IdMes + "' data-anio='" + cun.Poa_Indicadores.Poa_Mir.AñoMir + "' data-resumen='" + HttpUtility.HtmlEncode(cun.Poa_Indicadores.Indicador) + "' data-proyecto='" + HttpUtility.HtmlEncode(cun.Poa_Indicadores.Poa_Mir.Poa_ProyectoArbol.Poa_Proyectos.Proyecto) + "' href='javascript:void(0);'>\r\n                                                <i style = 'font-size:9px;color:#c6c6c6;' class='fa fa-plus '></i>\r\n                                            </a>";

            // AllowGet is required because ASP.NET MVC refuses to return JSON to GET requests by
            // default.
            return Json(new
            {
                Indicador = a,
                Programacion = b
            },
            JsonRequestBehavior.AllowGet);
        }
        public ActionResult getProgramacion(int id, short idmes)
        {
            // Matches on both the calendar id and the month, so the entry must belong to the month
            // that was asked for.
            Poa_Calendario cun = bd.Poa_Calendario.Where(f => f.IdCalendario == id && f.IdMes == idmes).FirstOrDefault();


            // The key uses the idmes argument in the same "indicator-month" form as
            // getDeleteProgramacion, so both responses target the same cell.
            string a = cun.IdIndicadores.ToString() + "-" + idmes;
            // Dropdown that shows the encoded programmed value, with Edit and Delete links that
            // carry IdCalendario for the client handlers.
            string b = "  <button class='btn btn-default btn-xs dropdown-toggle' type='button' data-toggle='dropdown' aria-expanded='true'>\r\n                                        <span class='bold theme-font'>" + HttpUtility.HtmlEncode(cun.Valor) + "</span> <i class='fa fa-angle-down'></i>\r\n                                    </button>\r\n                                    <ul class='dropdown-menu' role='menu'>\r\n                                        <li>\r\n                                            <a class='btneditprogramacion' data-id='" + cun.IdCalendario + "' data-mes='" + idmes + "' data-anio='" + cun.Poa_Indicadores.Poa_Mir.AñoMir + "' data-resumen='" + HttpUtility.HtmlEncode(cun.Poa_Indicadores.Indicador) + "' data-proyecto='" + HttpUtility.HtmlEncode(cun.Poa_Indicadores.Poa_Mir.Poa_ProyectoArbol.Poa_Proyectos.Proyecto) + "' href='javascript:void(0);'>\r\n                                                Editar\r\n                                            </a>\r\n                                        </li>\r\n                                        <li>\r\n                                            <a class='btndeleteprogramacion' data-id='" + cun.IdCalendario + "' href='javascript:void(0);'>\r\n                                                Eliminar\r\n                                            </a>\r\n                                        </li>\r\n                                    </ul>";

            return Json(new
            {
                Indicador = a,
                Programacion = b
            },
            JsonRequestBehavior.AllowGet);
        }
        public ActionResult getDeletePresupuesto(int id)
        {
            Poa_Calendario cun = bd.Poa_Calendario.Where(f => f.IdCalendario == id).FirstOrDefault();

            // Same "indicator-month" key form as the programming cells, built from the loaded
            // entry.
            string a = cun.IdIndicadores.ToString() + "-" + cun.IdMes;
            // Returns the cell to its empty state: a single add-budget link that carries the
            // indicator, month and Mir year.
            string b = "&nbsp;<a class='btnaddpresupuesto additemcalendar' data-id='" + cun.IdIndicadores + "' data-mes='" + cun.IdMes + "' data-anio='" + cun.Poa_Indicadores.Poa_Mir.AñoMir + "' href='javascript:void(0);'><i style='font-size:9px;color:#c6c6c6;' class='fa fa-plus '></i></a>\r\n                                 ";


            return Json(new
            {
                Indicador = a,
                Presupuesto = b
            },
            JsonRequestBehavior.AllowGet);
        }
        public ActionResult getPresupuesto(int id, short idmes)
        {
            DapperQuery dapper = new DapperQuery("bdNovaEntities");
            // Joins budget rows to their calendar entries and keeps only those whose calendar
            // element is 'Presupuesto'. Rows are chosen by indicator only, while idmes is used
            // just in the cell key and links. Dapper binds @id from the anonymous object, and with
            // a single value "in (@id)" acts as an equality test.
            var query = @"SELECT a.IdPresupuesto  
       ,  CantidadProducto  
       , a.IdMes  
        , a.IdCalendario  
       , IdProductos  
       , PrecioProducto  
       , Total  
       , IdIndicadores  
 FROM  Poa_Presupuesto a inner join Poa_Calendario b on
            a.IdCalendario = b.IdCalendario  
inner join Poa_CalendarioElemento e on e.IdCalendarioElemento=b.IdCalendarioElemento
    where e.CalendarioElemento ='Presupuesto' and
 b.IdIndicadores in (@id)";


            // Budget cells use a "pres_" prefix, for example "pres_15-3" for indicator 15 in month
            // 3.
            string a = "pres_" + id + "-" + idmes;

            List<Poa_PresupuestoMeses> pres = dapper.connection.Query<Poa_PresupuestoMeses>(query, new { id }).ToList();

            query = " SELECT Año from  Poa_SistemaAñoVigente";

            // ExecuteScalar returns the first column of the first row of Poa_SistemaAñoVigente.
            // This year is placed on the add link.
            int anio = dapper.connection.ExecuteScalar<int>(query);
            
            // Both queries have run by this point, so the connection can be closed before the HTML
            // is built.
            dapper.Close();
            string b = "";
            // With no budget rows, the cell shows only the add link.
            if (pres.Count == 0)
            {
                b = " &nbsp;<a class='btnaddpresupuesto additemcalendar' data-id='" + id + "' data-mes='" + idmes + "' data-anio='" + anio + "' href='javascript:void(0);'><i style = 'font-size:9px;color:#c6c6c6;' class='fa fa-plus '></i></a>";
            }
            else
            {
                // Otherwise the cell shows the sum of Total. For example, rows of 100.50 and 49.50
                // display 150.00.
                decimal subtotal = (from t in pres select t.Total).Sum();
                // The dropdown offers only an Edit link, which reuses the btnaddpresupuesto
                // handler with the indicator and month.
                b = " &nbsp;\r\n                                        <button class='btn btn-default btn-xs dropdown-toggle' type='button' data-toggle='dropdown' aria-expanded='true'>\r\n                                            <span class='bold theme-font'>" + subtotal + "</span> <i class='fa fa-angle-down'></i>\r\n                                        </button>\r\n                                        <ul class='dropdown-menu' role='menu'>\r\n                                            <li>\r\n                                                <a class='btnaddpresupuesto' data-id='" + id + "' data-mes='" + idmes + "' href='javascript:void(0);'>\r\n                                                    Editar\r\n                                                </a>\r\n                                            </li>\r\n\r\n                                        </ul>";
            }

            return Json(new
            {
                Indicador = a,
                Presupuesto = b
            },
            JsonRequestBehavior.AllowGet);
        }
        public ActionResult getViaticos(int id, short idmes)
        {
            // Selects travel-expense rows through their calendar entry's indicator and month.
            var listviaticos = bd.Poa_ViaticosPasajes.Where(f => f.Poa_Calendario.IdIndicadores == id && f.Poa_Calendario.IdMes == idmes).ToList();

            // Expense cells use a "viat_" prefix on the same "indicator-month" key.
            string a = "viat_" + id + "-" + idmes;
            string b = "";
            foreach (Poa_ViaticosPasajes itm in listviaticos)
            {
                // Each row adds its own dropdown that shows the expense total (V) and the fare
                // total (P), with View and Delete links that carry IdViaticosPasajes.
                b = b + "<div class='btn-group open'>\r\n                                            <a class='btn btn-default btn-xs' href='#' data-toggle='dropdown' >\r\n                                                <span class='bold theme-font'>V: " + itm.TotalViaticos + " P: " + itm.TotalPasaje + "</span> <i class='fa fa-angle-down'></i>\r\n                                            </a>\r\n                                            <ul class='dropdown-menu bottom-up'>\r\n                                                <li>\r\n\r\n                                                    <a class='btnviaticos' data-id='" + itm.IdViaticosPasajes + "' href='javascript:void(0);'>\r\n                                                        <i class='fa fa-edit'></i>  Ver\r\n                                                    </a>\r\n                                                </li>\r\n                                                        <li>\r\n                                                            <a class='btn-vp-delete'  data-mes='" + idmes + "' data-indicador='" + id + "' data-id='" + itm.IdViaticosPasajes + "' href='javascript:void(0);'>\r\n                                                                <i class='fa fa-trash-o'></i> Eliminar\r\n                                                            </a>\r\n                                                        </li>\r\n\r\n                                                \r\n\r\n                                            </ul>\r\n                                        </div>";
            }
            // The add link is appended after all rows, so a cell with no rows shows only this
            // link. It calls the client function addviaticos with the indicator and month.
            b = b + "<a class='additemcalendar' href='javascript:addviaticos(" + id + ", " + idmes + ");'><i style='font-size:9px;color:#c6c6c6;' class='fa fa-plus '></i></a>&nbsp;";

            ActionResult actionResult = Json(new
            {
                Indicador = a,
                Viaticos = b
            },
            JsonRequestBehavior.AllowGet);
            return actionResult;
        }
        public ActionResult TechoPresupuestal(int anio)
        {
            PoaMir notas = new PoaMir();
            string rol = notas.setRol();

            PoaCalendario dc = new PoaCalendario();

            // Loads the calendar data for the given year, passing 0 as the page number where most
            // other actions pass 1.
            return View(dc.getCalendarioInidcadores(0, anio, 0, 10000, null, rol));
        }
        public ActionResult Inicio(int anio = 0)
        {
            // A local context shadows the controller's bd field for the rest of this action.
            bdNovaEntities bd = new bdNovaEntities();

            PoaMir notas = new PoaMir();
            string rol = notas.setRol();

            PoaCalendario dc = new PoaCalendario();
            if (anio == 0)
            {
                // When no year arrives through binding, a non-Ajax request tries Request["anio"]
                // instead; if that is also missing, the year stays 0.
                if (!Request.IsAjaxRequest())
                    anio = Convert.ToInt32(Request["anio"]);
            }

            string hfctrlcalendar = Request.QueryString["hfctrlcalendar"];

            // Distinct Mir years as list options. The query is not enumerated until the SelectList
            // below is rendered.
            IQueryable<SelectListItem> annios = bd.Poa_Mir
                    .GroupBy(s => s.AñoMir)
                    .Select(t => new SelectListItem
                    {
                        Text = t.Key.ToString(),
                        Value = t.Key.ToString()
                    });
            if (anio == 0)
            {
                // With no year chosen, the default shown is the first year in
                // Poa_SistemaAñoVigente.
                ViewBag.AñoDefault = bd.Poa_SistemaAñoVigente.FirstOrDefault().Año;
            }
            else
            {
                ViewBag.AñoDefault = anio;
            }
            // Text and Value hold the same year string, so it does not matter which one is used as
            // the value field.
            ViewBag.SelectAño = new SelectList(annios, "Text", "Value");

            // The data call receives anio as resolved above, which may still be 0 even though
            // ViewBag.AñoDefault shows the current year.
            PoaCalendarioEstructura dt2 = dc.getCalendarioInidcadores(0, anio, 1, 10000, null, rol);
            return View(dt2);

        }
        public ActionResult calendarioDev(int anio)
        {
            PoaMir notas = new PoaMir();
            string rol = notas.setRol();

            PoaCalendario dc = new PoaCalendario();
            PoaCalendarioEstructura dt2 = dc.getCalendarioInidcadores(0, anio, 1, 10000, null, rol);
            // Returns only the _calendarioDev partial, for refreshing the calendar without
            // reloading the page.
            return PartialView("_calendarioDev", dt2);
        }
        public ActionResult Index(int id = 0, int anio = 0, int pagenum = 0, int RecordsPerPage = 0, string filter = null)
        {
            if (anio == 0)
            {
                // Same fallback as Inicio: a non-Ajax request without a bound year reads
                // Request["anio"].
                if (!Request.IsAjaxRequest())
                    anio = Convert.ToInt32(Request["anio"]);
            }
            string hfctrlcalendar = Request.QueryString["hfctrlcalendar"];

            // A query-string flag hfctrlcalendar of "1" sets id to 0 before the data call.
            if (hfctrlcalendar == "1") id = 0;
           
                if (pagenum == 0) pagenum = 1;
                if (RecordsPerPage == 0) RecordsPerPage = 10000;

                PoaMir notas = new PoaMir();
                string rol = notas.setRol();

            // ToList loads the options into memory so the current year can be added below.
            var data = bd.Poa_Mir.GroupBy(s => s.AñoMir)
                           .Select(t => new SelectListItem
                           {
                               Text = t.Key.ToString(),
                               Value = t.Key.ToString()
                           }).ToList();

                int anioVigente = bd.Poa_SistemaAñoVigente.FirstOrDefault().Año;
                // Ensures the current year can be chosen even before any Mir exists for it. For
                // example, Mir years 2022 and 2023 with a current year of 2024 add a "2024"
                // option.
                if (!data.Any(x => x.Value == anioVigente.ToString()))
                {
                    //Verificar si existe el año vigente, si no agregarlo
                    data.Add(new SelectListItem
                    {
                        Text = anioVigente.ToString(),
                        Value = anioVigente.ToString()
                    });
                }

            if (anio == 0)
                {
                    ViewBag.AñoDefault = anioVigente;
                }
                else
                {
                    ViewBag.AñoDefault = anio;
                }
                // Sorts on the year string, which for four-digit years gives the same order as
                // sorting by number. The current year is preselected when no year was given.
                ViewBag.SelectAño = new SelectList(data.OrderByDescending(x=> x.Value), "Value", "Text", anio == 0 ? anioVigente : anio);

                PoaCalendario dc = new PoaCalendario();

                // Ajax requests receive the calendarioDev view, and normal requests receive the
                // Index view; both get the same data call with the caller's id, year, paging and
                // filter.
                if (Request.IsAjaxRequest())
                {
                    return View("calendarioDev", dc.getCalendarioInidcadores(id, anio, pagenum, RecordsPerPage, filter, rol));
                }
                else
                {
                    return View(dc.getCalendarioInidcadores(id, anio, pagenum, RecordsPerPage, filter, rol));
                }
        }
    }//Fin de la clase
}//Fin del NameSpace
