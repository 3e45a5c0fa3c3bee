namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class AccesoRolAplicacion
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
