/*
 * Signs staff in and out. The POST Login reads the stored password hash for the user name through
 * Dapper and verifies the typed password against it. On success it sets a non-persistent
 * forms-authentication cookie and keeps the name in Session. LogOff clears both and returns to the
 * login page.
 */
using System.Linq;
using System.Web.Helpers;
using System.Web.Mvc;
using System.Web.Security;
using Dapper;
using Nova.Models;

namespace Nova.Controllers
{
    /// <summary>
    /// Inicio y cierre de sesión del personal contra AspNetUsers; los permisos siguen en Seguridad.
    /// </summary>
    public class AccountController : Controller
    {
        [AllowAnonymous]
        public ActionResult Login(string returnUrl)
        {
            ViewBag.ReturnUrl = returnUrl;
            return View();
        }

        [HttpPost]
        [AllowAnonymous]
        public ActionResult Login(LoginViewModel model, string returnUrl)
        {
            ViewBag.ReturnUrl = returnUrl;
            if (!ModelState.IsValid)
                return View(model);

            // An unknown user yields a null hash, which PasswordValido rejects before any hashing,
            // so a wrong name and a wrong password get the same message.
            if (!PasswordValido(ObtenPasswordHash(model.UserName), model.Password))
            {
                ModelState.AddModelError("", "Usuario o contraseña incorrectos");
                return View(model);
            }

            FormsAuthentication.SetAuthCookie(model.UserName, false);
            Session["UserName"] = model.UserName;
            // A return URL is followed only when it is local; otherwise the user is sent back to
            // Login.
            if (Url.IsLocalUrl(returnUrl))
                return Redirect(returnUrl);
            return RedirectToAction("Login");
        }

        [HttpPost]
        [AllowAnonymous]
        public ActionResult LogOff()
        {
            FormsAuthentication.SignOut();
            Session.Abandon();
            return RedirectToAction("Login");
        }

        /// <summary>
        /// Compara la contraseña con el hash de ASP.NET Identity (PBKDF2 con sal).
        /// </summary>
        public static bool PasswordValido(string passwordHash, string password)
        {
            return !string.IsNullOrEmpty(passwordHash) && Crypto.VerifyHashedPassword(passwordHash, password);
        }

        private static string ObtenPasswordHash(string userName)
        {
            var dp = new Seguridad.DapperQuery("bdSeguridad");
            try
            {
                // FirstOrDefault gives null when no row matches, and the finally block closes the
                // connection even if the query throws.
                return dp.connection.Query<string>("SELECT PasswordHash FROM AspNetUsers WHERE UserName = @userName", new { userName }).FirstOrDefault();
            }
            finally
            {
                dp.Close();
            }
        }
    }
}
