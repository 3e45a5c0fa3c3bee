using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;

namespace SeguridadTutores.Controllers
{
    /// <summary>
    /// Inicio de sesión de los tutores (a donde lleva TutoresAuthorize). Sustituto: el servicio de la
    /// cuenta de correo de la institución no se reconstruye; entra el correo que ValidateUser acepta y
    /// la cookie de Forms lleva el rol "Tutores" (Global.asax lo vuelve claim de rol).
    /// </summary>
    public class TutoresController : Controller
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
            else if (!Tutores.Instance.ValidateUser(email).Success)
                ModelState.AddModelError("email", "El correo no pertenece a ningún tutor");
            if (!ModelState.IsValid)
                return View();

            var boleto = new FormsAuthenticationTicket(1, email.Trim().ToLower(), DateTime.Now, DateTime.Now.Add(FormsAuthentication.Timeout), false, "Tutores");
            Response.Cookies.Add(new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(boleto)) { HttpOnly = true, Path = FormsAuthentication.FormsCookiePath });
            if (Url.IsLocalUrl(ReturnUrl))
                return Redirect(ReturnUrl);
            return RedirectToAction("Index", "Tutor");
        }
    }
}
