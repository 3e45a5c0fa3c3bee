/*
 * Builds the alert entries for the signed-in user from two session values: the name and, if
 * present, the application key. These values decide which entries are added to the inherited
 * ListaAlertas. Each entry carries a controller and action to link to, an icon type, a label, an
 * element id and a count as text. Counts come from SieEventos or SieDocumentoEstructura rows whose
 * tracking date is still unset. The method needs a live HTTP request with a session, and it opens
 * its own bdNovaEntities context.
 */
using Nova.Libraries;
using Nova.Models;
using System;
using System.Linq;
using System.Web;

namespace Nova.Models
{
    public class AlertasEventos : Alertas
    {
        public override void GeneraAlertas()
        {
            bdNovaEntities db = new bdNovaEntities();
            // Session["Nombre"] must be set, because calling ToString on a missing value throws
            // before any alert is built.
            string Nombre = System.Web.HttpContext.Current.Session["Nombre"].ToString();
            string sistema = "";
            // The application key is optional. When it is absent, sistema stays empty, which fails
            // the first branch but does not affect the second.
            if (HttpContext.Current.Session["Aplicacion"] != null)
            {
                sistema = HttpContext.Current.Session["Aplicacion"].ToString();
            }

            // Both the name and the application must match. The events alert (id1) is then added,
            // followed by the documents alert (id2).
            if (Nombre == "enlace.eventos@correo.example" && sistema == "EVENTOS")
            {
                alerta a = new alerta();
                a.controlador = "SieEventos";
                a.accion = "IndexEnterar";
                a.tipoicono = TipoIcono.aviso;
                a.mensaje = "Eventos";
                a.numero = "0";
                a.idLi = "id1";

                // Each row is projected to an empty object so that only the row count matters. The
                // query runs when Count() is called below.
                var alertaevento = db.SieEventos.Where(e => e.FechaEnterado == null).Select(e => new { });
                if (alertaevento != null)
                {
                    a.controlador = "SieEventos";
                    a.accion = "IndexEnterar";
                    a.tipoicono = TipoIcono.aviso;
                    a.mensaje = "Eventos";
                    // For example, three events with no FechaEnterado give numero "3".
                    a.numero = alertaevento.Count().ToString();
                    a.idLi = "id1";
                }
                ListaAlertas.Add(a);


                alerta a1 = new alerta();
                a1.controlador = "SieDocumentoEstructuras";
                a1.accion = "Index";
                a1.tipoicono = TipoIcono.descarga;
                a1.mensaje = "Documentos";
                a1.numero = "0";
                a1.idLi = "id2";

                // The pending-document count covers assignments that have no FechaReporte yet.
                var alertadocumento = db.SieDocumentoEstructura.Where(d => d.FechaReporte == null).Select(d => new { });
                if (alertadocumento != null)
                {
                    a1.controlador = "SieDocumentoEstructuras";
                    a1.accion = "Index";
                    a1.tipoicono = TipoIcono.descarga;
                    a1.mensaje = "Documentos";
                    a1.numero = alertadocumento.Count().ToString();
                    a1.idLi = "id2";
                }
                ListaAlertas.Add(a1);
            }

            // This check does not depend on the application key or on the first branch. Any other
            // name adds no entry here.
            if (Nombre == "responsable.area@correo.example")
            {
                alerta a2 = new alerta();
                a2.controlador = "SieEventos";
                a2.accion = "Index";
                a2.tipoicono = TipoIcono.aviso;
                a2.mensaje = "Eventos";
                a2.numero = "0";
                a2.idLi = "id3";

                // This counts events with no FechaAtendido whose IdEstructuraOrganicaInformo
                // equals 66.
                var alertaeventos = db.SieEventos.Where(a => a.FechaAtendido == null && a.IdEstructuraOrganicaInformo == 66).Select(a => new { });

                if (alertaeventos != null)
                {
                    a2.controlador = "SieEventos";
                    a2.accion = "Index";
                    a2.tipoicono = TipoIcono.aviso;
                    a2.mensaje = "Eventos";
                    a2.numero = alertaeventos.Count().ToString();
                    a2.idLi = "id3";
                }
                ListaAlertas.Add(a2);
            }
        }
    }

}
