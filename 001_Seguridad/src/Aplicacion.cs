/*
 * Describes one application by id, Aplicacion1 and a CSS value. Its RolAplicacion rows are held in
 * a set the constructor creates empty.
 */
namespace Seguridad
{
    using System.Collections.Generic;
    
    public class Aplicacion
    {
        public Aplicacion()
        {
            this.RolAplicacion = new HashSet<RolAplicacion>();
        }
    
        public int IdAplicacion { get; set; }
        public string Aplicacion1 { get; set; }
        public string CssAplicacion { get; set; }
    
        public virtual ICollection<RolAplicacion> RolAplicacion { get; set; }
    }
}
