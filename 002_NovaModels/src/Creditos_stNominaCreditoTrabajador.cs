/*
 * Entity for one deduction amount applied to a credit within a worker's payroll record. It is
 * flagged when the amount is an adjustment and may be tied to a budget adjustment.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Nova.Models
{
    public class Creditos_stNominaCreditoTrabajador
    {
        #region Propiedades
        public int IdNominaCreditoTrabajador { get; set; }
        public int IdCreditoTrabajador { get; set; }
        public long IdNominaTrabajador { get; set; }
        public decimal Importe { get; set; }
        public bool EsAjuste { get; set; }

        // 2020/06/24
        public int? IdNominaAjustePresupuestal { get; set; }

        #endregion

        #region Propiedades Virutal
        public virtual Creditos_stCreditoTrabajador Creditos_stCreditoTrabajador { get; set; }
        public virtual Nomina_stNominaTrabajador Nomina_stNominaTrabajador { get; set; }
        /// <summary>
        /// Follows the optional IdNominaAjustePresupuestal key, so a deduction need not belong to
        /// any budget adjustment.
        /// </summary>
        public virtual Nomina_AjustePresupuestal Nomina_AjustePresupuestal { get; set; }
        #endregion
    }
}
