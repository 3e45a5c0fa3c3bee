/*
 * Record keyed by a long payroll deduction identifier, freely settable.
 */
namespace Nova.Models
{
    using System;
    
    public partial class vwDeduccionesDevoluciones
    {
        public long IdNominaTrabajadorDeduccion { get; set; }
    }
}
