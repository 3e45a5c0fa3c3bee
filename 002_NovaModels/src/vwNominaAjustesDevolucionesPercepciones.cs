/*
 * Record keyed by a long payroll perception identifier, freely settable.
 */
namespace Nova.Models
{
    using System;
    
    public partial class vwNominaAjustesDevolucionesPercepciones
    {
        public long IdNominaTrabajadorPercepciones { get; set; }
    }
}
