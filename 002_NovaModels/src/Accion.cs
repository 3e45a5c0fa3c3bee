namespace Nova.Models
{
    using System;
    
    public partial class Accion
    {
        public int IdAccion { get; set; }
    }
}
