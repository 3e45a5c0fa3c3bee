using System.Web.Mvc;

namespace SeguridadAlumnos.Controllers
{
    /// <summary>
    /// Inicio de sesión de los alumnos, a donde lleva AlumnosAuthorize.
    /// </summary>
    public class AlumnosController : InicioSesionController
    {
        protected override string Rol => "Alumnos";
        protected override bool Valida(string email) => Alumnos.Instance.ValidateUser(email).Success;
        protected override ActionResult Inicio() => RedirectToAction("Index", "Asignaturas");
    }
}
