/*
 * Entity that holds a Porcentaje for one sub-deduction (IdSubDeduccion), tied to the
 * FechaInicial–FechaFinal pair, with a navigation back to that sub-deduction row.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Deducciones_ctSubDeduccionValores
    {
        public long IdSubDeduccionValores { get; set; }
        public short IdSubDeduccion { get; set; }
        public decimal Porcentaje { get; set; }
        public System.DateTime FechaInicial { get; set; }
        public System.DateTime FechaFinal { get; set; }
    
        public virtual Deducciones_ctSubDeduccion Deducciones_ctSubDeduccion { get; set; }
    }
}
