/*
 * Entity for one sub-deduction amount that belongs to a worker's payroll deduction line
 * (IdNominaTrabajadorDeduccion), keyed to a catalog sub-deduction, with a cancellation flag.
 */
namespace Nova.Models
{
    public partial class Deducciones_stNominaTrabajadorSubDeducciones
    {
        public long IdNominaTrabajadorSubDeduccion { get; set; }
        public long IdNominaTrabajadorDeduccion { get; set; }
        public short IdSubDeduccion { get; set; }
        public decimal Importe { get; set; }
        /// <summary>
        /// EsCancelada marks the row without removing it, so the Importe stays stored.
        /// </summary>
        public bool EsCancelada { get; set; }
    
        public virtual Deducciones_ctSubDeduccion Deducciones_ctSubDeduccion { get; set; }
        public virtual Deducciones_stNominaTrabajadorDeduccion Deducciones_stNominaTrabajadorDeduccion { get; set; }
    }
}
