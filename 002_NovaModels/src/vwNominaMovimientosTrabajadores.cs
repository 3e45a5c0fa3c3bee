/*
 * Payroll movement row for one agreement category: the worker's three name parts, the movement
 * text, a required start date and an optional end date.
 */
namespace Nova.Models
{
    using System;
    
    public partial class vwNominaMovimientosTrabajadores
    {
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public string ApellidoMaterno { get; set; }
        public string ApellidoPaterno { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public Nullable<System.DateTime> FechaTermino { get; set; }
        public string Movimiento { get; set; }
        public string Nombre { get; set; }
    }
}
