/*
 * Looks up a certificate by folio for anonymous callers, first in the full-certificate entity set
 * and then, with a Dapper query, in the partial-certificate table. Folio takes the folio from the
 * route and ObtenFolio from a posted form, and both render the Folio view with the first record
 * found or DetalleFolio when neither table has it.
 */
using Seguridad;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data.Entity;
using Dapper;

using Nova.Models;
namespace Nova.Controllers
{
    public class MiCertificadoController : Controller
    {
        [AllowAnonymous]
        public ActionResult Folio(string id)
        {
            var ctx = new bdAriesEntities();
            DapperQuery cc = new DapperQuery("bdAriesEntities");


            // Partial rows are read into the full-certificate model, so their columns must match
            // its property names.
            string oComando = "select * from Certificacion_stCertificadoParcialAlumno where Folio=@id";
            var Contenido = ctx.Certificacion_stCertificadoAlumno.Where(x => x.Folio == id).FirstOrDefault();

            // Returns null when no row matches and throws when the folio matches several rows; it
            // runs even when the first lookup succeeded.
            var Contenido2= cc.connection.QuerySingleOrDefault<Nova.Models.Certificacion_stCertificadoAlumno>(oComando,new { id});
            cc.connection.Dispose();
            if (Contenido != null)
            return View(Contenido);

            else
            {
                // When both tables hold the folio, the full certificate is shown.
                if (Contenido2 != null)
                {
                    return View(Contenido2);
                }
                else
                {
                    // DetalleFolio gets the searched folio only through ViewBag.ID.
                    ViewBag.ID = id;
                    return View("DetalleFolio");
                }
            }
        }

        [AllowAnonymous]
        [HttpPost]
        public ActionResult ObtenFolio(string folio)
        {
            var ctx = new bdAriesEntities();

            var Contenido = ctx.Certificacion_stCertificadoAlumno.Where(x => x.Folio == folio).FirstOrDefault();
            DapperQuery cc = new DapperQuery("bdAriesEntities");
            string oComando = "select * from Certificacion_stCertificadoParcialAlumno where Folio= @folio";

            var Contenido2 = cc.connection.QuerySingleOrDefault<Nova.Models.Certificacion_stCertificadoAlumno>(oComando, new { folio });
            cc.connection.Dispose();
            // The view name is given explicitly because this action's own name would pick another
            // view.
            if (Contenido != null)
            return View("Folio", Contenido);

            else
            {
                if (Contenido2 != null)
                {
                    return View("Folio", Contenido2);
                }
                else
                {
                    ViewBag.ID = folio;
                    return View("DetalleFolio");
                }
            }

        }
        [AllowAnonymous]
        public ActionResult DetalleFolio()
        {
            return View();
        }




    }
}
