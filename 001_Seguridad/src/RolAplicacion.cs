/*
 * Binds a Rol to an Aplicacion by IdRol and IdAplicacion. Its AccesoRolAplicacion set starts empty
 * in the constructor and holds the access rows that refer to this binding.
 */
namespace Seguridad
{
    using System.Collections.Generic;
    
    public class RolAplicacion
    {
        public RolAplicacion()
        {
            this.AccesoRolAplicacion = new HashSet<AccesoRolAplicacion>();
        }
    
        public int IdRolAplicacion { get; set; }
        public int IdRol { get; set; }
        public int IdAplicacion { get; set; }

        public virtual ICollection<AccesoRolAplicacion> AccesoRolAplicacion { get; set; }
        public virtual Aplicacion Aplicacion { get; set; }
        public virtual Rol Rol { get; set; }
    }
}
