/*
 * One concept line of a payroll entry: its name, amount, sub-amount, concept type, sub-type, quota
 * type and budget item.
 */
namespace Nova.Models
{
    public class vwSueldoNetoAntesImpuesto
    {
        /// <summary>
        /// Here IdNominaTrabajador is a nullable long, while the payroll row classes declare it as
        /// a non-nullable long, so copying it needs a null check.
        /// </summary>
        public long? IdNominaTrabajador { get; set; }
        public string Concepto { get; set; }
        public decimal? Importe { get; set; }
        public decimal? SubImporte { get; set; }
        public string TipoConcepto { get; set; }
        public string SubTipoConcepto { get; set; }
        public string TipoCuota { get; set; }
        public string PartidaPresupuestal { get; set; }
    }
}
