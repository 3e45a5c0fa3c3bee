/*
 * Monthly budget row: a decimal Total keyed by budget, calendar, indicator and month ids.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Poa_PresupuestoMeses
    {
        public int IdPresupuesto { get; set; }
        public int IdCalendario { get; set; }
        public int IdIndicadores { get; set; }
        public int IdMes { get; set; }
        public decimal Total { get; set; }
    }
}
