using System.Web.Mvc;
using SeguridadAlumnos.Controllers;

namespace SeguridadTutores.Controllers
{
    /// <summary>
    /// Inicio de sesión de los tutores, a donde lleva TutoresAuthorize.
    /// </summary>
    public class TutoresController : InicioSesionController
    {
        protected override string Rol => "Tutores";
        protected override bool Valida(string email) => Tutores.Instance.ValidateUser(email).Success;
        protected override ActionResult Inicio() => RedirectToAction("Index", "Tutor");
    }
}
