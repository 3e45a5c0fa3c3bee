/*
 * Join row that pairs one ControladorAccion with one UsuarioKardex by their ids, with references
 * to both ends.
 */
namespace Seguridad
{
    public class ControladorAccionUsuarioKardexExcluido
    {
        public int IdControladorAccionUsuarioKardexExcluido { get; set; }
        public int IdControladorAccion { get; set; }
        public int IdUsuarioKardex { get; set; }

        public virtual ControladorAccion ControladorAccion { get; set; }
        public virtual UsuarioKardex UsuarioKardex { get; set; }
    }
}
