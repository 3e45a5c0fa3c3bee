 
/*
 * Marks one ControladorAccion as excluded for one UsuarioKardex, holding both ids and a navigation
 * property to each.
 */
namespace Nova.Models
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
