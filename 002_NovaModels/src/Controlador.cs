/*
 * Holds IdControlador and its Controlador1 text, with the ControladorAccion rows under it in a set
 * that starts empty.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Controlador
    {
        public Controlador()
        {
            this.ControladorAccion = new HashSet<ControladorAccion>();
        }

        public int IdControlador { get; set; }
        public string Controlador1 { get; set; }

        public virtual ICollection<ControladorAccion> ControladorAccion { get; set; }
    }
}
