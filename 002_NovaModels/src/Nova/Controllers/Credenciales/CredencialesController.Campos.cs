using System.Collections.Generic;
using System.Web.Mvc;
using Nova.Libraries;
using Nova.Models;

namespace Nova.Controllers.Credenciales
{
    /// <summary>
    /// Parte del controlador que usan las otras tres: contextos de bdNova y de Aries, la consulta
    /// Dapper sobre las tablas de Aries y la página de la reducción de fotografías.
    /// </summary>
    public partial class CredencialesController : Controller
    {
        bdNovaEntities bdnova = new bdNovaEntities();
        bdAriesEntities bdaries = new bdAriesEntities();

        // DapperQuery abre la conexión al crearse: se crea hasta que una acción la usa
        DapperQuery _dp;
        DapperQuery dp => _dp ?? (_dp = new DapperQuery("bdAriesEntities"));

        // la forma que envía a ReduceFotografia (vacía: todas; una CURP: ese estudiante)
        public ActionResult Index()
        {
            return View(new List<AlumnoInformacionFotografia>());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                bdnova.Dispose();
                bdaries.Dispose();
                _dp?.connection.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
