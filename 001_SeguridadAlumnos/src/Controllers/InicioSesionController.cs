using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;

namespace SeguridadAlumnos.Controllers
{
    /// <summary>
    /// Inicio de sesión de alumnos y tutores. Sustituto: el servicio de la cuenta de correo de la
    /// institución no se reconstruye; entra el correo que Valida acepta y la cookie de Forms lleva el
    /// rol (Global.asax lo vuelve claim de rol).
    /// </summary>
    public abstract class InicioSesionController : Controller
    {
        protected abstract string Rol { get; }
        protected abstract bool Valida(string email);
        protected abstract ActionResult Inicio();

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
            else if (!Valida(email))
                ModelState.AddModelError("email", "El correo no está registrado");
            if (!ModelState.IsValid)
                return View();

            var boleto = new FormsAuthenticationTicket(1, email.Trim().ToLower(), DateTime.Now, DateTime.Now.Add(FormsAuthentication.Timeout), false, Rol);
            Response.Cookies.Add(new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(boleto)) { HttpOnly = true, Path = FormsAuthentication.FormsCookiePath });
            if (Url.IsLocalUrl(ReturnUrl))
                return Redirect(ReturnUrl);
            return Inicio();
        }
    }
}
