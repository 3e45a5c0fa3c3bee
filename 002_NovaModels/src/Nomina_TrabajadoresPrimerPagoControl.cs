/*
 * Holds only the integer key of a first-payment control record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_TrabajadoresPrimerPagoControl
    {
        public int IdTrabajadoresPrimerPagoControl { get; set; }
    }
}
