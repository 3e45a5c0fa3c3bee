/*
 * Study support for one worker, running from a start date to an optional end date, with a support
 * percentage.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_ApoyoEstudios
    {
        public int IdApoyoEstudios { get; set; }
        public int IdTrabajador { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public Nullable<System.DateTime> FechaTermino { get; set; }
        public decimal PorcentajeApoyo { get; set; }
    }
}
