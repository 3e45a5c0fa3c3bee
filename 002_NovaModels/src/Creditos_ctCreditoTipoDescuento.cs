/*
 * Catalog of credit discount types. Each type lists the worker credits that use it, and the
 * constructor starts that collection empty so credits can be added to a new instance directly.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Nova.Models
{
    public class Creditos_ctCreditoTipoDescuento
    {
        public Creditos_ctCreditoTipoDescuento()
        {
            this.Creditos_stCreditoTrabajador = new HashSet<Creditos_stCreditoTrabajador>();
        }
    
        public short IdCreditoTipoDescuento { get; set; }
        public string CreditoTipoDescuento { get; set; }
    
        public virtual ICollection<Creditos_stCreditoTrabajador> Creditos_stCreditoTrabajador { get; set; }
    }
}
