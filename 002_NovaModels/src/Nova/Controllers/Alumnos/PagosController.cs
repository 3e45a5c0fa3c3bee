/*
 * Loads the current user's payment orders based on role: a student's or tutor's Curp is passed to
 * Models.Alumnos.getOrdenesPago, and the result becomes the view model.
 */
using Nova.Models;
using SeguridadAlumnos;
using System.Web.Mvc;
using SeguridadTutores;


namespace Nova.Controllers.Alumnos
{
    public class PagosController : Controller
    {
        [AllowAnonymous]
        public ActionResult Index()
        {
            if (Usuario.Rol() == "Alumnos")
            {
                SeguridadAlumnos.catalogoAlumnos cc = Usuario.Alumno();
                return View(Models.Alumnos.getOrdenesPago(cc.Curp));
            }
            // Any role other than exactly "Alumnos" or "Tutores" throws ApplicationException
            // instead of returning a view.
            if (Usuario.Rol() == "Tutores")
            {
                SeguridadTutores.catalogoAlumnos t = Usuario.Tutor();
                return View(Models.Alumnos.getOrdenesPago(t.Curp));
            }
            else throw new System.ApplicationException("No estas autorizado para realizar esta acción");
                
        }
    }
}
