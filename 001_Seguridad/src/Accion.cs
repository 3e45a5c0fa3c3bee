/*
 * Names one action by IdAccion and Accion1 and holds the ControladorAccion rows that use it, in a
 * set that starts empty.
 */
namespace Seguridad
{
    using System.Collections.Generic;
    
    public class Accion
    {
        public Accion()
        {
            this.ControladorAccion = new HashSet<ControladorAccion>();
        }
    
        public int IdAccion { get; set; }
        public string Accion1 { get; set; }
    
        public virtual ICollection<ControladorAccion> ControladorAccion { get; set; }
    }
}
