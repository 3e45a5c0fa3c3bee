/*
 * Account record that links the string Id of an AspNetUsers row and an IdKardex with its
 * personal-data navigation. It also holds lock state and reason, a super-user flag that starts
 * false, and collections of excluded controller actions and role-group assignments.
 */
using System.Collections.Generic;
using System.Web;

namespace Nova.Models
{
    public class UsuarioKardex
    {
        public UsuarioKardex()
        {
            // Both collections start as empty HashSets, so a new instance can take entries without
            // a null check.
            this.ControladorAccionUsuarioKardexExcluido = new HashSet<ControladorAccionUsuarioKardexExcluido>();
            this.GrupoRolAplicacionUsuarioKardex = new HashSet<GrupoRolAplicacionUsuarioKardex>();
        }

        public int IdUsuarioKardex { get; set; }
        public string Id { get; set; }
        public int IdKardex { get; set; }
        public bool CuentaBloqueada { get; set; }
        public string RazonBloqueo { get; set; }
        public bool EsSuperUsuario { get; set; } = false;

        public virtual AspNetUsers AspNetUsers { get; set; }
        public virtual ICollection<ControladorAccionUsuarioKardexExcluido> ControladorAccionUsuarioKardexExcluido { get; set; }
        public virtual ICollection<GrupoRolAplicacionUsuarioKardex> GrupoRolAplicacionUsuarioKardex { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
    }
}
