/*
 * Holds an application record with its name and CSS text, linked to RolAplicacion entries that the
 * constructor starts as an empty HashSet.
 */
namespace Nova.Models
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
