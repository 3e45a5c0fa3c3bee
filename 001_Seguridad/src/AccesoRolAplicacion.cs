/*
 * Links one RolAplicacion to one ControladorAccion by their ids. Both ends are exposed as
 * navigation properties, along with the GrupoRolAplicacion rows that refer to this link.
 */
namespace Seguridad
{
    using System.Collections.Generic;
    
    public class AccesoRolAplicacion
    {
        public AccesoRolAplicacion()
        {
            this.GrupoRolAplicacion = new HashSet<GrupoRolAplicacion>();
        }
    
        public int IdAccesoRolAplicacion { get; set; }
        public int IdRolAplicacion { get; set; }
        public int IdControladorAccion { get; set; }
    
        public virtual ControladorAccion ControladorAccion { get; set; }
        public virtual RolAplicacion RolAplicacion { get; set; }
        public virtual ICollection<GrupoRolAplicacion> GrupoRolAplicacion { get; set; }
    }
}
