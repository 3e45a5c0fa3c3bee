/*
 * Builds the payroll notification entries: each row of the worker movements view becomes an HTML
 * list item, and when at least one row exists two alerta objects are appended to the inherited
 * ListaAlertas, a bare ellipsis item and a bell badge whose dropdown holds those items. With no
 * rows nothing is added. The link URL is resolved from the current HTTP request, so GeneraAlertas
 * needs a live request context.
 */
using Nova.Libraries;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Nova.Models
{
    public class AlertasNomina : Libraries.Alertas
    {
        public override void GeneraAlertas()
        {


         
            bdNovaEntities db = new bdNovaEntities();
            // The whole view is loaded, and its row count later drives both the badge number and
            // the dropdown header, e.g. 3 rows give numero "3" and "3 Movimientos".
            var list = db.vwNominaMovimientosTrabajadores.ToList(); 
            if(list.Count > 0)
            {
                String li = "";
                foreach(vwNominaMovimientosTrabajadores v in list)
                {
                    // Every item links to the same vMovimientosTrabajadores action of the Nomina
                    // controller.
                    UrlHelper u = new UrlHelper(HttpContext.Current.Request.RequestContext);
                    String url = u.Action("vMovimientosTrabajadores", "Nomina");
                    // Only the exact text "BAJAS" gets the red calendar-times icon and yyyy/MM/dd
                    // dates; any other movement gets the green icon and default date formatting,
                    // where an empty end date prints as nothing.
                    if (v.Movimiento == "BAJAS")
                    {
                        // Names are HTML-encoded before being concatenated into the markup.
                        li = li + "<li>\r\n                                         <a href='" + url + "'>\r\n\t\t\t\t\t\t\t\t\t\t<div style='style='font-size:24px'>\r\n                                      <i class='fa fa-calendar-times-o' style='font-size:24px; color: red'></i>\r\n                                        <span class='message'>\r\n\t\t\t\t\t\t\t\t\t\t" + HttpUtility.HtmlEncode(v.Nombre) + " " + HttpUtility.HtmlEncode(v.ApellidoPaterno) + " " + HttpUtility.HtmlEncode(v.ApellidoMaterno) + " " + v.FechaInicio.ToString("yyyy/MM/dd") + "-" + v.FechaTermino.Value.ToString("yyyy/MM/dd") + "</span>\r\n                                                </div>\r\n\t\t\t\t\t\t\t\t\t\t</a>\r\n\t\t\t\t\t\t\t\t\t</li>";
                    }
                    else
                    {
                        li = li + "<li>\r\n                                         <a href='" + url + "'>\r\n\t\t\t\t\t\t\t\t\t\t<div style='style='font-size:24px'>\r\n                                      <i class='fa fa-calendar-check-o' style='font-size:24px; color: green'></i>\r\n                                        <span class='message'>\r\n\t\t\t\t\t\t\t\t\t\t" + HttpUtility.HtmlEncode(v.Nombre) + " " + HttpUtility.HtmlEncode(v.ApellidoPaterno) + " " + HttpUtility.HtmlEncode(v.ApellidoMaterno) + " " + v.FechaInicio.ToString() + "-" + v.FechaTermino.ToString() + "</span>\r\n                                        </div>\r\n\t\t\t\t\t\t\t\t\t\t</a>\r\n\t\t\t\t\t\t\t\t\t</li>";
                    }
                }
                 
                // This first entry only carries the ellipsis icon and a fixed li id, with every
                // text field left empty.
                Libraries.alerta a = new alerta();
                a.controlador = "";
                a.accion = "";
                a.icono = "fa fa-ellipsis-v";
                a.mensaje = "";
                a.numero = "";
                a.idLi = "nomid_2018";
                a.cssBadge = "";
                a.ulsubmenu = "";
                ListaAlertas.Add(a);

                a = new alerta();
                a.controlador = "Nomina";
                a.accion = "Movimientos";
                a.icono = "fa fa-bell-o";
                a.mensaje = "Movimientos";
                a.numero = list.Count.ToString();
                a.idLi = "nomid_781";
                a.cssBadge = "badge badge-info m-animate-blink";
                // The dropdown wraps all the accumulated li items under the count header.
                a.ulsubmenu = "<ul class='dropdown-menu'>\r\n\t\t\t\t\t\t\t<li class='external'>\r\n\t\t\t\t\t\t\t\t<h3><span class='bold'> " + list.Count.ToString() +"</span> Movimientos </h3>\r\n\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t\t\t</li>\r\n\t\t\t\t\t\t\t<li>\r\n\t\t\t\t\t\t\t\t<ul class='dropdown-menu-list scrollable-menu' >\r\n                                    \r\n\t\t\t\t\t\t\t\t\t" + li + "\r\n\t\t\t\t\t\t\t\t</ul>\r\n\t\t\t\t\t\t\t</li>\r\n\t\t\t\t\t\t</ul>";
                ListaAlertas.Add(a);
            }
        }
    }
}
