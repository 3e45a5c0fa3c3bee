namespace Nova.Models
{
    using System;
    
    public partial class Nomina_ApoyoEstudios
    {
        public int IdApoyoEstudios { get; set; }
        public int IdTrabajador { get; set; }
        public decimal PorcentajeApoyo { get; set; }
    }
}
