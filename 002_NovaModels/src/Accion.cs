namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class Accion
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
