namespace Seguridad
{
    using System.Collections.Generic;
    
    /// <summary>
    /// A role with an int IdRol and a text Rol1, plus the RolAplicacion rows that bind it to
    /// applications.
    /// </summary>
    public class Rol
    {
        public Rol()
        {
            this.RolAplicacion = new HashSet<RolAplicacion>();
        }
    
        public int IdRol { get; set; }
        public string Rol1 { get; set; }

        public virtual ICollection<RolAplicacion> RolAplicacion { get; set; }
    }
}
