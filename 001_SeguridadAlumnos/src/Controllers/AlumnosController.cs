using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;

namespace SeguridadAlumnos.Controllers
{
    /// <summary>
    /// Inicio de sesión de los alumnos (a donde lleva AlumnosAuthorize). Sustituto: el servicio de la
    /// cuenta de correo de la institución no se reconstruye; entra el correo que ValidateUser acepta y
    /// la cookie de Forms lleva el rol "Alumnos" (Global.asax lo vuelve claim de rol).
    /// </summary>
    public class AlumnosController : Controller
    {
        [AllowAnonymous]
        public ActionResult Login(string ReturnUrl)
        {
            ViewBag.ReturnUrl = ReturnUrl;
            return View();
        }

        [HttpPost]
        [AllowAnonymous]
        public ActionResult Login(string email, string ReturnUrl)
        {
            ViewBag.ReturnUrl = ReturnUrl;
            if (string.IsNullOrWhiteSpace(email))
                ModelState.AddModelError("email", "Escriba su correo electrónico");
            else if (!Alumnos.Instance.ValidateUser(email).Success)
                ModelState.AddModelError("email", "El correo no pertenece a ningún alumno");
            if (!ModelState.IsValid)
                return View();

            var boleto = new FormsAuthenticationTicket(1, email.Trim().ToLower(), DateTime.Now, DateTime.Now.Add(FormsAuthentication.Timeout), false, "Alumnos");
            Response.Cookies.Add(new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(boleto)) { HttpOnly = true, Path = FormsAuthentication.FormsCookiePath });
            if (Url.IsLocalUrl(ReturnUrl))
                return Redirect(ReturnUrl);
            return RedirectToAction("Index", "Asignaturas");
        }
    }
}
