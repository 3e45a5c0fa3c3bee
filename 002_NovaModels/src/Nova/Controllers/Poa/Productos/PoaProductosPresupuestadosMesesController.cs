/*
 * Builds a monthly report of budgeted products for the operating plan, filtered by lists of years,
 * projects and organizational areas. Index and Admin send each user to one of two entry pages
 * depending on PoaMir.EsAdministrador, and Admin and ConsultarProyectosAnio fill the ViewBag
 * select lists for the filter form. The three report actions share one flow: they copy the request
 * arrays into the anio, proyecto and area fields, run either the unrestricted query or the
 * user-restricted queryUser, and render the rows as a partial view, a Rotativa PDF or an HTML view
 * sent as an .xls download. Each action opens its own DapperQuery on "bdNovaEntities" and closes
 * it after its last query, before rendering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Nova.Models;
using Nova.Libraries;
using Seguridad;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using Dapper;
using Rotativa.Options;
using Microsoft.SqlServer.Server;
using System.Data.Entity.Infrastructure;

namespace Nova.Controllers.Poa.Productos
{
    /// <summary>
    /// Holds the report SQL as instance fields, so the SQL text is shared by all report actions and
    /// the filter arrays are set per request before each query runs.
    /// </summary>
    public class PoaProductosPresupuestadosMesesController : Controller
    {
        //
        // GET: /PoaProductosPresupuestadosMeses/

        Models.bdNovaEntities db = new Models.bdNovaEntities();
        string query = "select \r\n" +
                "max(cast(p.Numero as nvarchar(2)) + ' ' + p.Proyecto) Proyecto\r\n" +
                ",max(k.EstructuraOrganica) EstructuraOrganica\r\n" +
                ",max(dp.Nombre +' '+ dp.ApellidoPaterno+' '+dp.ApellidoMaterno) AS Usuario\r\n" +
                ",max(c.Numerador) as Actividad\r\n" +
                ",MAX(case when x.IdPartidas IS null then 'No' else 'Si' end) EsConsolidada\r\n" +
                ",max(f.Clase) Clase\r\n" +
                ",max(f.PartidaGenerica) PartidaGenerica,max(f.PartidaEspecifica) PartidaEspecifica, max(f.Partida) Partida\r\n" +
                ",max(e.UnidadMedida) UnidadMedida\r\n" +
                ",max(e.Productos) Productos\r\n" +
                ",max(a.PrecioProducto) PrecioProducto\r\n" +
                ",SUM(case when  a.idmes=1 then  (a.CantidadProducto) ELSE 0 end )  cENERO\r\n" +
                ",SUM(case when  a.idmes=2 then  (a.CantidadProducto) else 0 end)   cFEBRERO\r\n" +
                ",SUM(case when  a.idmes=3 then  (a.CantidadProducto) else 0 end)   cMARZO\r\n" +
                ",SUM(case when  a.idmes=4 then  (a.CantidadProducto) else 0 end)   cABRIL\r\n" +
                ",SUM(case when  a.idmes=5 then  (a.CantidadProducto) else 0 end)   cMAYO\r\n" +
                ",SUM(case when  a.idmes=6 then  (a.CantidadProducto) else 0 end)   cJUNIO\r\n" +
                ",SUM(case when  a.idmes=7 then  (a.CantidadProducto) else 0 end)   cJULIO\r\n" +
                ",SUM(case when  a.idmes=8 then  (a.CantidadProducto) else 0 end)   cAGOSTO\r\n" +
                ",SUM(case when  a.idmes=9 then  (a.CantidadProducto) else 0 end)   cSEPTIEMBRE\r\n" +
                ",SUM(case when  a.idmes=10 then (a.CantidadProducto) else 0 end)   cOCTUBRE\r\n" +
                ",SUM(case when  a.idmes=11 then (a.CantidadProducto) else 0 end)   cNOVIEMBRE\r\n" +
                ",SUM(case when  a.idmes=12 then (a.CantidadProducto) else 0 end)   cDICIEMBRE\r\n" +
                ",SUM(case when (a.idmes)=1 then (a.Total)  ELSE 0 end ) ENERO\r\n" +
                ",SUM(case when  a.idmes=2 then  (a.Total) else 0 end)   FEBRERO\r\n" +
                ",SUM(case when  a.idmes=3 then  (a.Total) else 0 end)   MARZO\r\n" +
                ",SUM(case when  a.idmes=4 then  (a.Total) else 0 end)   ABRIL\r\n" +
                ",SUM(case when  a.idmes=5 then  (a.Total) else 0 end)   MAYO\r\n" +
                ",SUM(case when  a.idmes=6 then  (a.Total) else 0 end)   JUNIO\r\n" +
                ",SUM(case when  a.idmes=7 then  (a.Total) else 0 end)   JULIO\r\n" +
                ",SUM(case when  a.idmes=8 then  (a.Total) else 0 end)   AGOSTO\r\n" +
                ",SUM(case when  a.idmes=9 then  (a.Total) else 0 end)   SEPTIEMBRE\r\n" +
                ",SUM(case when  a.idmes=10 then (a.Total) else 0 end)   OCTUBRE\r\n" +
                ",SUM(case when  a.idmes=11 then (a.Total) else 0 end)   NOVIEMBRE\r\n" +
                ",SUM(case when  a.idmes=12 then (a.Total) else 0 end)   DICIEMBRE\r\n" +
                ",SUM(case when a.IdMes in (1,2,3,4,5,6,7,8,9,10,11,12) then a.CantidadProducto else 0 end) CantidadProducto\r\n" +
                ",SUM(case when a.IdMes in (1,2,3,4,5,6,7,8,9,10,11,12) then a.Total else 0 end) Total\r\n" +
                "\r\n" +
                "from Poa_Presupuesto a\r\n" +
                "inner join Poa_Calendario b on b.IdCalendario=a.IdCalendario\r\n" +
                "inner join Poa_Indicadores c on c.IdIndicadores=b.IdIndicadores\r\n" +
                "inner join Poa_Mir d on d.IdMir=c.IdMir and  d.AñoMir in @anio\r\n" +
                "inner join Poa_ProyectoArbol dd on dd.IdProyectoArbol=d.IdProyectoArbol\r\n" +
                "inner join Poa_Proyectos p on p.IdProyectos=dd.IdProyectos\r\n" +
                "inner join Poa_ProyectosAño p2 on p2.IdProyectos = p.IdProyectos and p2.AñoProyectos in @anio\r\n" +
                "inner join Poa_Productos e on e.IdProductos=a.IdProductos and e.Año in @anio\r\n" +
                "inner join Poa_Partidas f on f.PartidaEspecifica=e.PartidaEspecifica and f.Capitulo=e.CapituloInterno and f.Año in @anio\r\n" +
                "inner join Convenios_stConvenioLaboralTrabajadorCategoria l on l.IdConvenioLaboralTrabajadorCategoria=d.IdConvenioLaboralTrabajadorCategoria\r\n" +
                "inner join Convenios_stConvenioLaboralTrabajador m on m.IdConvenioLaboralTrabajador = l.IdConvenioLaboralTrabajador\r\n" +
                "inner join Kardex_ctTrabajador n on n.IdTrabajador = m.IdTrabajador\r\n" +
                "inner join Kardex_ctDatosPersonales dp on dp.IdKardex = n.IdKardex\r\n" +
                "inner join Catalogos_ctEstructuraOrganica k on k.IdEstructuraOrganica = l.IdEstructuraOrganica\r\n" +
                "inner join Catalogos_ctMes mm on mm.IdMes=a.IdMes\r\n" +
                "left join ( select IdPartidas from Poa_ComprasConsolidadas where Año in @anio group by IdPartidas) x on x.IdPartidas = f.IdPartidas\r\n" +
                "where k.EstructuraOrganica in @area\r\n" +
                "and p.Proyecto in @proyecto\r\n" +
                "group by e.IdProductos, e.Precio, k.IdEstructuraOrganica, p.IdProyectos";
        /// <summary>
        /// Same text as query, plus one extra condition. A row is kept only when the current user's
        /// IdConvenioLaboralTrabajadorCategoria matches the MIR, the indicator or the project tree
        /// node. Any change to query's columns or joins must be copied here, or admin and non-admin
        /// reports will differ in shape.
        /// </summary>
        string queryUser = "select \r\n" +
                "max(cast(p.Numero as nvarchar(2)) + ' ' + p.Proyecto) Proyecto\r\n" +
                ",max(k.EstructuraOrganica) EstructuraOrganica\r\n" +
                ",max(dp.Nombre +' '+ dp.ApellidoPaterno+' '+dp.ApellidoMaterno) AS Usuario\r\n" +
                ",max(c.Numerador) as Actividad\r\n" +
                ",MAX(case when x.IdPartidas IS null then 'No' else 'Si' end) EsConsolidada\r\n" +
                ",max(f.Clase) Clase\r\n" +
                ",max(f.PartidaGenerica) PartidaGenerica,max(f.PartidaEspecifica) PartidaEspecifica, max(f.Partida) Partida\r\n" +
                ",max(e.UnidadMedida) UnidadMedida\r\n" +
                ",max(e.Productos) Productos\r\n" +
                ",max(a.PrecioProducto) PrecioProducto\r\n" +
                ",SUM(case when  a.idmes=1 then  (a.CantidadProducto) ELSE 0 end )  cENERO\r\n" +
                ",SUM(case when  a.idmes=2 then  (a.CantidadProducto) else 0 end)   cFEBRERO\r\n" +
                ",SUM(case when  a.idmes=3 then  (a.CantidadProducto) else 0 end)   cMARZO\r\n" +
                ",SUM(case when  a.idmes=4 then  (a.CantidadProducto) else 0 end)   cABRIL\r\n" +
                ",SUM(case when  a.idmes=5 then  (a.CantidadProducto) else 0 end)   cMAYO\r\n" +
                ",SUM(case when  a.idmes=6 then  (a.CantidadProducto) else 0 end)   cJUNIO\r\n" +
                ",SUM(case when  a.idmes=7 then  (a.CantidadProducto) else 0 end)   cJULIO\r\n" +
                ",SUM(case when  a.idmes=8 then  (a.CantidadProducto) else 0 end)   cAGOSTO\r\n" +
                ",SUM(case when  a.idmes=9 then  (a.CantidadProducto) else 0 end)   cSEPTIEMBRE\r\n" +
                ",SUM(case when  a.idmes=10 then (a.CantidadProducto) else 0 end)   cOCTUBRE\r\n" +
                ",SUM(case when  a.idmes=11 then (a.CantidadProducto) else 0 end)   cNOVIEMBRE\r\n" +
                ",SUM(case when  a.idmes=12 then (a.CantidadProducto) else 0 end)   cDICIEMBRE\r\n" +
                ",SUM(case when (a.idmes)=1 then (a.Total)  ELSE 0 end ) ENERO\r\n" +
                ",SUM(case when  a.idmes=2 then  (a.Total) else 0 end)   FEBRERO\r\n" +
                ",SUM(case when  a.idmes=3 then  (a.Total) else 0 end)   MARZO\r\n" +
                ",SUM(case when  a.idmes=4 then  (a.Total) else 0 end)   ABRIL\r\n" +
                ",SUM(case when  a.idmes=5 then  (a.Total) else 0 end)   MAYO\r\n" +
                ",SUM(case when  a.idmes=6 then  (a.Total) else 0 end)   JUNIO\r\n" +
                ",SUM(case when  a.idmes=7 then  (a.Total) else 0 end)   JULIO\r\n" +
                ",SUM(case when  a.idmes=8 then  (a.Total) else 0 end)   AGOSTO\r\n" +
                ",SUM(case when  a.idmes=9 then  (a.Total) else 0 end)   SEPTIEMBRE\r\n" +
                ",SUM(case when  a.idmes=10 then (a.Total) else 0 end)   OCTUBRE\r\n" +
                ",SUM(case when  a.idmes=11 then (a.Total) else 0 end)   NOVIEMBRE\r\n" +
                ",SUM(case when  a.idmes=12 then (a.Total) else 0 end)   DICIEMBRE\r\n" +
                ",SUM(case when a.IdMes in (1,2,3,4,5,6,7,8,9,10,11,12) then a.CantidadProducto else 0 end) CantidadProducto\r\n" +
                ",SUM(case when a.IdMes in (1,2,3,4,5,6,7,8,9,10,11,12) then a.Total else 0 end) Total\r\n" +
                "\r\n" +
                "from Poa_Presupuesto a\r\n" +
                "inner join Poa_Calendario b on b.IdCalendario=a.IdCalendario\r\n" +
                "inner join Poa_Indicadores c on c.IdIndicadores=b.IdIndicadores\r\n" +
                "inner join Poa_Mir d on d.IdMir=c.IdMir and  d.AñoMir in @anio\r\n" +
                "inner join Poa_ProyectoArbol dd on dd.IdProyectoArbol=d.IdProyectoArbol\r\n" +
                "inner join Poa_Proyectos p on p.IdProyectos=dd.IdProyectos\r\n" +
                "inner join Poa_ProyectosAño p2 on p2.IdProyectos = p.IdProyectos and p2.AñoProyectos in @anio\r\n" +
                "inner join Poa_Productos e on e.IdProductos=a.IdProductos and e.Año in @anio\r\n" +
                "inner join Poa_Partidas f on f.PartidaEspecifica=e.PartidaEspecifica and f.Capitulo=e.CapituloInterno and f.Año in @anio\r\n" +
                "inner join Convenios_stConvenioLaboralTrabajadorCategoria l on l.IdConvenioLaboralTrabajadorCategoria=d.IdConvenioLaboralTrabajadorCategoria\r\n" +
                "inner join Convenios_stConvenioLaboralTrabajador m on m.IdConvenioLaboralTrabajador = l.IdConvenioLaboralTrabajador\r\n" +
                "inner join Kardex_ctTrabajador n on n.IdTrabajador = m.IdTrabajador\r\n" +
                "inner join Kardex_ctDatosPersonales dp on dp.IdKardex = n.IdKardex\r\n" +
                "inner join Catalogos_ctEstructuraOrganica k on k.IdEstructuraOrganica = l.IdEstructuraOrganica\r\n" +
                "inner join Catalogos_ctMes mm on mm.IdMes=a.IdMes\r\n" +
                "left join ( select IdPartidas from Poa_ComprasConsolidadas where Año in @anio  group by IdPartidas) x on x.IdPartidas = f.IdPartidas\r\n" +
                "where k.EstructuraOrganica in @area\r\n" +
                "and p.Proyecto in @proyecto\r\n" +
                "and (d.IdConvenioLaboralTrabajadorCategoria = @idusuario or c.IdConvenioLaboralTrabajadorCategoria = @idusuario or dd.IdConvenioLaboralTrabajadorCategoria = @idusuario)\r\n" +
                "group by e.IdProductos, e.Precio, k.IdEstructuraOrganica, p.IdProyectos";
        string queryResponsable = "SELECT MAX(n.Nombre +' '+n.ApellidoPaterno +' '+n.ApellidoMaterno) NombreCompleto, MAX(EstructuraOrganica) EstructuraOrganica FROM Catalogos_ctEstructuraOrganica a\r\n" +
                                    "inner join Convenios_stConvenioLaboralTrabajadorCategoria b on b.IdEstructuraOrganica = a.IdEstructuraOrganica\r\n" +
                                    "INNER JOIN Plazas_stDistribucionPlazaCategoria f ON f.IdDistribucionPlazaCategoria = b.IdDistribucionPlazaCategoria\r\n" +
                                    "inner join Plazas_ctCategoria g on g.IdCategoria = f.IdCategoria\r\n" +
                                    "inner join Convenios_stRelacionConvenioLaboral h on h.IdRelacionConvenioLaboral = g.IdRelacionConvenioLaboral and h.RelacionConvenioLaboral = 'MANDO MEDIO-CONFIANZA'\r\n" +
                                    "inner join Catalogos_ctRelacionLaboral j on j.IdRelacionLaboral = h.IdRelacionLaboral AND j.RelacionLaboral = 'MANDO MEDIO'\r\n" +
                                    "inner join Convenios_stConvenioLaboralTrabajador k on k.IdConvenioLaboralTrabajador = b.IdConvenioLaboralTrabajador\r\n" +
                                    "inner join Kardex_ctTrabajador m on m.IdTrabajador = k.IdTrabajador\r\n" +
                                    "inner join Kardex_ctDatosPersonales n on n.IdKardex = m.IdKardex\r\n" +
                                    "where EstructuraOrganica  = (\r\n" +
                                    "select a.EstructuraOrganica from Catalogos_ctEstructuraOrganica a \r\n" +
                                    "inner join (SELECT \r\n" +
                                    "case when a.IdEstructuraOrganicaPadre <> 1 THEN a.IdEstructuraOrganicaPadre ELSE a.IdEstructuraOrganica end idEstructuraOrganica\r\n" +
                                    "FROM Catalogos_ctEstructuraOrganica a\r\n" +
                                    "where a.EstructuraOrganica = @areaSingle\r\n" +
                                    ") b on a.IdEstructuraOrganica = b.idEstructuraOrganica\r\n) and b.FechaTermino is null";
        /// <summary>
        /// Filter fields start empty and are overwritten by every report action before querying.
        /// Their names must stay equal to the SQL parameter names, because they are passed as
        /// anonymous-object members.
        /// </summary>
        short[] anio = new short[0];
        string[] proyecto = new string[0];
        string[] area = new string[0];

        /// <summary>
        /// Non-administrators get the filter page here; administrators are redirected to Admin.
        /// </summary>
        public ActionResult Index()
        {
            PoaMir mir = new PoaMir();
            if (mir.EsAdministrador())
            {
                return RedirectToAction("Admin", "PoaProductosPresupuestadosMeses");
            }
            return View();
        }

        /// <summary>
        /// Mirror of Index: non-administrators go back to Index, so each user lands on exactly one
        /// of the two pages.
        /// </summary>
        public ActionResult Admin()
        {
            PoaMir mir = new PoaMir();
            if (!mir.EsAdministrador())
            {
                return RedirectToAction("Index", "PoaProductosPresupuestadosMeses");
            }
            // Admin lists are not scoped to the user: every year, project and area present in the
            // project tree is offered.
            Nova.Libraries.DapperQuery dapper = new Nova.Libraries.DapperQuery("bdNovaEntities");
            string anios = "SELECT \r\n" +
                        "      AñoArbol\r\n" +
                        "  FROM Poa_ProyectoArbol\r\n" +
                        "  group by AñoArbol\r\n" +
                        "  order by 1 desc";
            // The distinct years of the project tree come back as a single short column, newest
            // first because of "order by 1 desc".
            List<short> aniosNombre = dapper.connection.Query<short>(anios).ToList();
            ViewBag.Anios = aniosNombre.Select(x => new SelectListItem { Value = Convert.ToString(x), Text = x.ToString() });

            string proyecto = "SELECT \r\n" +
                        "       b.Numero, b.Proyecto\r\n" +
                        "  FROM Poa_ProyectoArbol a\r\n" +
                        "  inner join Poa_Proyectos b on a.IdProyectos = b.IdProyectos\r\n" +
                        "  group by a.IdProyectos, b.Proyecto, b.Numero\r\n" +
                        "  order by b.Numero";
            List<Poa_Proyectos> proyectoNombre = dapper.connection.Query<Poa_Proyectos>(proyecto).ToList();
            // The option value is the project name, not its id, because the report queries filter
            // on p.Proyecto in @proyecto; the number is shown only in the text.
            ViewBag.Proyectos = proyectoNombre.Select(x => new SelectListItem { Value = Convert.ToString(x.Proyecto), Text = x.Numero + " " + x.Proyecto });

            string area = " select c.EstructuraOrganica \r\n" +
                          "  from Poa_ProyectoArbol a\r\n" +
                          "  inner join Convenios_stConvenioLaboralTrabajadorCategoria b on a.IdConvenioLaboralTrabajadorCategoria = b.IdConvenioLaboralTrabajadorCategoria\r\n" +
                          "  inner join Catalogos_ctEstructuraOrganica c on b.IdEstructuraOrganica = c.IdEstructuraOrganica\r\n" +
                          "  group by c.EstructuraOrganica";
            List<string> areaNombre = dapper.connection.Query<string>(area).ToList();
            // Area options likewise carry the EstructuraOrganica name, which the report queries
            // match against k.EstructuraOrganica.
            ViewBag.Areas = areaNombre.Select(x => new SelectListItem { Value = x, Text = x });

            dapper.Close();

            return View();
        }

        /// <summary>
        /// Returns the report as the partial view _ProductosPresupuestadosMeses, used for the
        /// on-screen result. A null anios makes Select throw, and a non-numeric year makes
        /// Int16.Parse throw a FormatException.
        /// </summary>
        [HttpPost]
        public ActionResult ProductosPresupuestadosMesesView(string[] anios, string[] proyectos, string[] areas)
        {
            anio = anios.Select(s => Int16.Parse(s)).ToArray();
            proyecto = proyectos;
            area = areas;
            Nova.Libraries.DapperQuery dapper = new Nova.Libraries.DapperQuery("bdNovaEntities");
            PoaMir mir = new PoaMir();
            // The user id is read for every caller, but only the non-admin branch passes it, as
            // @idusuario in queryUser.
            int idUsuario = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
            List<ProductosPresupuestadosMes> model = new List<ProductosPresupuestadosMes>();
            if (mir.EsAdministrador())
            {
                // The anonymous object's member names anio, proyecto and area bind to @anio,
                // @proyecto and @area; renaming the fields breaks the binding.
                model = dapper.connection.Query<ProductosPresupuestadosMes>(query, new { anio, proyecto, area }).ToList();
            }
            else
            {
                model = dapper.connection.Query<ProductosPresupuestadosMes>(queryUser, new { anio, proyecto, area, idUsuario }).ToList();
            }

            // The connection is closed before rendering, so the view works only on the already
            // materialized list.
            dapper.Close();
            return PartialView("_ProductosPresupuestadosMeses", model);
        }

        /// <summary>
        /// PDF version of the same report. It adds a responsible-person header when the filter
        /// narrows to a single project and a single area.
        /// </summary>
        public ActionResult ProductosPresupuestadosMeses(string[] anios, string[] proyectos, string[] areas)
        {
            anio = anios.Select(s => Int16.Parse(s)).ToArray();
            proyecto = proyectos;
            area = areas;
            Nova.Libraries.DapperQuery dapper = new Nova.Libraries.DapperQuery("bdNovaEntities");
            PoaMir mir = new PoaMir();
            int idUsuario = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
            List<ProductosPresupuestadosMes> model = new List<ProductosPresupuestadosMes>();
            if (mir.EsAdministrador())
            {
                model = dapper.connection.Query<ProductosPresupuestadosMes>(query, new { anio, proyecto, area }).ToList();
            }
            else
            {
                model = dapper.connection.Query<ProductosPresupuestadosMes>(queryUser, new { anio, proyecto, area, idUsuario }).ToList();
            }

            // Count() is called on the request arrays, so a null proyectos or areas throws here.
            // The responsible lookup only runs for exactly one project and one area, because
            // queryResponsable takes a single area name.
            if (proyecto.Count() == 1 && area.Count() == 1)
            {
                string areaSingle = area.FirstOrDefault();

                List<DirectorArea> usuario = dapper.connection.Query<DirectorArea>(queryResponsable, new { areaSingle }).ToList();
                // If the list is empty, FirstOrDefault leaves UsuarioU null; if the query matched
                // nothing, the single row it returns holds a null name.
                ViewBag.UsuarioU = usuario.Select(t => t.NombreCompleto).FirstOrDefault();
                ViewBag.EstructuraP = usuario.Select(t => t.EstructuraOrganica).FirstOrDefault();
            }
            else
            {
                // "NoUser" is the marker the PDF view receives when no single area was selected;
                // EstructuraP is not set on this path.
                ViewBag.UsuarioU = "NoUser";
            }
            dapper.Close();
            // ToShortDateString follows the server's current culture, so the separators in the
            // file name depend on that setting.
            string FileName = "Poa_ProductosPresupuestadosMeses_Fecha_" + DateTime.Now.ToShortDateString() + ".pdf";
            var margins = new Margins();
            margins.Bottom = 0;
            margins.Left = 4;
            margins.Right = 4;
            margins.Top = 7;
            // ViewAsPdf renders the view named after this action with the model and returns the
            // PDF. The page is Letter landscape, and FileName makes the response a named download.
            var result = new Rotativa.ViewAsPdf(model)
            {
                PageSize = Rotativa.Options.Size.Letter,
                PageOrientation = Rotativa.Options.Orientation.Landscape,
                PageMargins = margins,
                FileName = FileName
            };
            return result;
        }

        /// <summary>
        /// Spreadsheet export: same query choice as the other report actions, with no responsible
        /// lookup.
        /// </summary>
        public ActionResult ProductosPresupuestadosMesesXls(string[] anios, string[] proyectos, string[] areas)
        {
            anio = anios.Select(s => Int16.Parse(s)).ToArray();
            proyecto = proyectos;
            area = areas;
            Nova.Libraries.DapperQuery dapper = new Nova.Libraries.DapperQuery("bdNovaEntities");
            PoaMir mir = new PoaMir();
            int idUsuario = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
            List<ProductosPresupuestadosMes> model = new List<ProductosPresupuestadosMes>();
            if (mir.EsAdministrador())
            {
                model = dapper.connection.Query<ProductosPresupuestadosMes>(query, new { anio, proyecto, area }).ToList();
            }
            else
            {
                model = dapper.connection.Query<ProductosPresupuestadosMes>(queryUser, new { anio, proyecto, area, idUsuario }).ToList();
            }
            dapper.Close();
            string FileName = "Poa_ProductosPresupuestadosMeses_" + DateTime.Now.ToShortDateString() + ".xls";
            // These headers make the browser save the rendered HTML of the view as an .xls
            // attachment; the content is the view's markup, not a native workbook.
            Response.AddHeader("Content-Type", "application/vnd.ms-excel");
            Response.AddHeader("Content-Disposition", "attachment;filename=" + FileName);
            return View(model);
        }

        /// <summary>
        /// Rebuilds the filter form for a chosen year for non-admin users. It returns the partial
        /// _FormListView, or a JSON message when the user has no scope.
        /// </summary>
        [HttpPost]
        public ActionResult ConsultarProyectosAnio()
        {
            // Convert.ToInt32 turns a missing "Anio" into 0 and throws on non-numeric text. Any
            // value of 2000 or less, 0 included, is replaced by the first year in
            // Poa_SistemaAñoVigente, or by 0 if that table is empty.
            int anio = Convert.ToInt32(Request["Anio"]);
            if (anio == 0 || anio <= 2000)
            {
                anio = db.Poa_SistemaAñoVigente.Select(s => s.Año).FirstOrDefault();
            }
            int idUsuario = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;

            PoaMir mir = new PoaMir();

            Nova.Libraries.DapperQuery dapper = new Nova.Libraries.DapperQuery("bdNovaEntities");
            // This local query hides the class field of the same name within this method.
            string query = "SELECT \r\n" +
                        "      AñoArbol\r\n" +
                        "  FROM Poa_ProyectoArbol\r\n" +
                        "  group by AñoArbol\r\n" +
                        "  order by 1 desc";
            List<short> aniosNombre = dapper.connection.Query<short>(query).ToList();
            IEnumerable<SelectListItem> aniosList = aniosNombre.Select(x => new SelectListItem { Value = Convert.ToString(x), Text = x.ToString() });

            // The year list is rebuilt as a SelectList with anio as the selected value, so the
            // dropdown shows the year actually used after the fallback.
            ViewBag.Anios = new SelectList(aniosList, "Value", "Text", anio);

            // Mid-level managers are checked first, so for them TieneIndicadoresAsignados is never
            // consulted. Their projects and areas come through Poa_Mir rows for the year, filtered
            // on AñoMir.
            if (PoaCalendario.EsMandoMedio())
            {
                string proyecto = "select a.Numero, a.Proyecto from Poa_Proyectos a \r\n" +
                     "  inner join Poa_ProyectosAño b on a.IdProyectos = b.IdProyectos\r\n" +
                     "  inner join Poa_ProyectosAñoAreas c on c.IdProyectosAño = b.IdProyectosAño\r\n" +
                     "  inner join Catalogos_ctEstructuraOrganica d on d.IdEstructuraOrganica = c.IdEstructuraOrganica\r\n" +
                     "  inner join Convenios_stConvenioLaboralTrabajadorCategoria e on e.IdEstructuraOrganica = d.IdEstructuraOrganica\r\n" +
                     "  inner join Poa_Mir f on f.IdConvenioLaboralTrabajadorCategoria = e.IdConvenioLaboralTrabajadorCategoria\r\n" +
                     "  WHERE f.AñoMir = @año and e.IdConvenioLaboralTrabajadorCategoria = @idusuario\r\n" +
                     "  group by a.Numero, a.Proyecto\r\n" +
                     "  order by a.Numero";
                // The anonymous member año binds to @año, and idusuario to @idusuario.
                List<Poa_Proyectos> proyectoNombre = dapper.connection.Query<Poa_Proyectos>(proyecto, new { año = anio, idusuario = idUsuario }).ToList();
                ViewBag.Proyectos = proyectoNombre.Select(x => new SelectListItem { Value = Convert.ToString(x.Proyecto), Text = x.Numero + " " + x.Proyecto });
                string area = " select d.EstructuraOrganica from Poa_Proyectos a \r\n" +
                     "  inner join Poa_ProyectosAño b on a.IdProyectos = b.IdProyectos\r\n" +
                     "  inner join Poa_ProyectosAñoAreas c on c.IdProyectosAño = b.IdProyectosAño\r\n" +
                     "  inner join Catalogos_ctEstructuraOrganica d on d.IdEstructuraOrganica = c.IdEstructuraOrganica\r\n" +
                     "  inner join Convenios_stConvenioLaboralTrabajadorCategoria e on e.IdEstructuraOrganica = d.IdEstructuraOrganica\r\n" +
                     "  inner join Poa_Mir f on f.IdConvenioLaboralTrabajadorCategoria = e.IdConvenioLaboralTrabajadorCategoria\r\n" +
                     "  WHERE f.AñoMir = @año and e.IdConvenioLaboralTrabajadorCategoria = @idusuario\r\n" +
                     "  group by d.EstructuraOrganica";
                List<string> areaNombre = dapper.connection.Query<string>(area, new { año = anio, idusuario = idUsuario }).ToList(); ;
                ViewBag.Areas = areaNombre.Select(x => new SelectListItem { Value = x, Text = x });
            }
            else if (mir.TieneIndicadoresAsignados(anio))
            {
                string proyecto = "select a.Numero, a.Proyecto from Poa_Proyectos a \r\n" +
                                 "  inner join Poa_ProyectosAño b on a.IdProyectos = b.IdProyectos\r\n" +
                                 "  inner join Poa_ProyectosAñoAreas c on c.IdProyectosAño = b.IdProyectosAño\r\n" +
                                 "  inner join Catalogos_ctEstructuraOrganica d on d.IdEstructuraOrganica = c.IdEstructuraOrganica\r\n" +
                                 "  inner join Convenios_stConvenioLaboralTrabajadorCategoria e on e.IdEstructuraOrganica = d.IdEstructuraOrganica\r\n" +
                                 "  inner join Poa_Indicadores f on f.IdConvenioLaboralTrabajadorCategoria = e.IdConvenioLaboralTrabajadorCategoria\r\n" +
                                 "  WHERE b.AñoProyectos = @año and e.IdConvenioLaboralTrabajadorCategoria = @idusuario\r\n" +
                                 "  group by a.Numero, a.Proyecto";
                // This query has no ORDER BY, so project order here is whatever SQL Server
                // returns, unlike the ordered manager branch.
                List<Poa_Proyectos> proyectoNombre = dapper.connection.Query<Poa_Proyectos>(proyecto, new { año = anio, idusuario = idUsuario }).ToList();
                ViewBag.Proyectos = proyectoNombre.Select(x => new SelectListItem { Value = Convert.ToString(x.Proyecto), Text = x.Numero + " " + x.Proyecto });
                string area = "select d.EstructuraOrganica from Poa_Proyectos a \r\n" +
                                 "  inner join Poa_ProyectosAño b on a.IdProyectos = b.IdProyectos\r\n" +
                                 "  inner join Poa_ProyectosAñoAreas c on c.IdProyectosAño = b.IdProyectosAño\r\n" +
                                 "  inner join Catalogos_ctEstructuraOrganica d on d.IdEstructuraOrganica = c.IdEstructuraOrganica\r\n" +
                                 "  inner join Convenios_stConvenioLaboralTrabajadorCategoria e on e.IdEstructuraOrganica = d.IdEstructuraOrganica\r\n" +
                                 "  inner join Poa_Indicadores f on f.IdConvenioLaboralTrabajadorCategoria = e.IdConvenioLaboralTrabajadorCategoria\r\n" +
                                 "  WHERE b.AñoProyectos = @año and e.IdConvenioLaboralTrabajadorCategoria = @idusuario\r\n" +
                                 "  group by d.EstructuraOrganica";
                List<string> areaNombre = dapper.connection.Query<string>(area, new { año = anio, idusuario = idUsuario }).ToList(); ;
                ViewBag.Areas = areaNombre.Select(x => new SelectListItem { Value = x, Text = x });
            }
            else
            {
                // With neither role, the connection is closed and a JSON string is returned
                // instead of HTML. The caller has to tell the two response types apart.
                string queryError = "No se encuentra un elmento asociado";
                dapper.Close();
                return Json(queryError, JsonRequestBehavior.AllowGet);
            }

            // The connection is released before rendering; the ViewBag lists were already
            // materialized with ToList.
            dapper.Close();

            return PartialView("_FormListView");
        }

    }
}
