using System.Collections.Generic;

namespace Seguridad
{
    /// <summary>
    /// Liga una cuenta de AspNetUsers con su registro de kardex.
    /// </summary>
    public class UsuarioKardex
    {
        public UsuarioKardex()
        {
            this.ControladorAccionUsuarioKardexExcluido = new HashSet<ControladorAccionUsuarioKardexExcluido>();
            this.GrupoRolAplicacionUsuarioKardex = new HashSet<GrupoRolAplicacionUsuarioKardex>();
        }

        public int IdUsuarioKardex { get; set; }
        public string Id { get; set; }
        public int IdKardex { get; set; }
        public bool EsSuperUsuario { get; set; }

        public virtual AspNetUsers AspNetUsers { get; set; }
        public virtual ICollection<ControladorAccionUsuarioKardexExcluido> ControladorAccionUsuarioKardexExcluido { get; set; }
        public virtual ICollection<GrupoRolAplicacionUsuarioKardex> GrupoRolAplicacionUsuarioKardex { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
    }
}
