/*
 * Links a long payroll-worker id and an int IdPensionTrabajador to a decimal Importe.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Pensiones_stNominaPensionTrabajador
    {
        public long IdNominaPensionTrabajador { get; set; }
        public long IdNominaTrabajador { get; set; }
        public int IdPensionTrabajador { get; set; }
        public decimal Importe { get; set; }
    }
}
