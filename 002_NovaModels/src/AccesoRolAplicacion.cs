namespace Nova.Models
{
    using System;
    
    public partial class AccesoRolAplicacion
    {
        public int IdAccesoRolAplicacion { get; set; }
    
        public virtual RolAplicacion RolAplicacion { get; set; }
    }
}
