/*
 * MVC controller whose only action returns its default view with no model, reachable anonymously.
 */
using Nova.Controllers;
using Nova.Models;
using System;
using System.Web;
using System.Web.Mvc;

namespace Nova.Controllers.Alumnos
{
    public class AlumnoController : Controller
    {
        [AllowAnonymous]
        public ActionResult Index()
        {
            return View();
        }
    }
}
