/*
 * Entity matching the applied deduction record, for amounts that were not applied to a credit in a
 * payroll. It adds a Motivo text and has no budget adjustment link.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Nova.Models
{
    public class Creditos_stNominaCreditoTrabajadorNoAplicados
    {
        #region Propiedades
        public int IdNominaCreditoTrabajadorNoAplicado { get; set; }
        public int IdCreditoTrabajador { get; set; }
        public long IdNominaTrabajador { get; set; }
        public decimal Importe { get; set; }
        public bool EsAjuste { get; set; }
        /// <summary>
        /// Free text; nothing in this class limits its length or requires a value.
        /// </summary>
        public string Motivo { get; set; }

        #endregion

        #region Propiedades Virutal
        public virtual Creditos_stCreditoTrabajador Creditos_stCreditoTrabajador { get; set; }
        public virtual Nomina_stNominaTrabajador Nomina_stNominaTrabajador { get; set; }
        #endregion
    }

}
