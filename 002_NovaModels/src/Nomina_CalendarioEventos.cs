namespace Nova.Models
{
    using System;
    
    public partial class Nomina_CalendarioEventos
    {
        public int IdCalendarioEventos { get; set; }
    }
}
