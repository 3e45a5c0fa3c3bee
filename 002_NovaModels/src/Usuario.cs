/*
 * Works out what kind of user an email belongs to, and returns the student record, tutor record or
 * first role claim of the current request's identity. ValidaTipoUsuario checks worker, then
 * student, then tutor, and stops at the first match.
 */
using System.Linq;
using System.Web;

namespace Nova.Models
{
    public static class Usuario
    {
        public static string ValidaTipoUsuario(string email)
        {
            var db = new bdNovaEntities();
            // A worker matches when an agreement whose FechaTermino is null or not yet past leads,
            // through the worker's personal data, to a lower-cased email equal to the argument.
            var existeTrabajador = db.Convenios_stConvenioLaboralTrabajadorCategoria.Where(b => (b.Convenios_stConvenioLaboralTrabajador.FechaTermino >= System.DateTime.Now || b.Convenios_stConvenioLaboralTrabajador.FechaTermino == null) &&
            b.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.CorreoElectronico.ToLower() == email).FirstOrDefault();

            // The empty string stays as the result when no source recognises the email.
            string tipoUsuario = "";
            if (existeTrabajador != null)
                tipoUsuario = "trabajador";
            else
            {
                var alu = SeguridadAlumnos.Alumnos.Instance.ValidateUser(email);
                if (alu.Success)
                    tipoUsuario = "alumno";
                else
                {
                    var alut = SeguridadTutores.Tutores.Instance.ValidateUser(email);
                    if (alut.Success)
                        tipoUsuario = "tutor";
                }
            }

            return tipoUsuario;
        }

        public static SeguridadAlumnos.catalogoAlumnos Alumno()
        {
            var alu = SeguridadAlumnos.Alumnos.Instance.Logeado(HttpContext.Current.User.Identity.Name);

            return alu;
        }

        public static SeguridadTutores.catalogoAlumnos Tutor()
        {
            var alut = SeguridadTutores.Tutores.Instance.Logeado(HttpContext.Current.User.Identity.Name);

            return alut;
        }

        public static string Rol()
        {
            var strRol = "";

            // A principal that is not a ClaimsPrincipal, or one with no role claim, gives an empty
            // string. With several role claims, only the first one found is returned.
            if (HttpContext.Current.User is System.Security.Claims.ClaimsPrincipal currentPrincipal)
            {
                if (currentPrincipal.HasClaim(c => c.Type == System.Security.Claims.ClaimTypes.Role))
                    strRol = currentPrincipal.FindFirst(System.Security.Claims.ClaimTypes.Role).Value;
            }

            return strRol;
        }
    }
}
