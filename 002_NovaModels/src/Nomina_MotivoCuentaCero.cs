/*
 * Catalog of zero-account reasons: a short id, its text, and the Nomina_CuentaCeroTrabajadores
 * records that cite it, which the constructor starts as an empty set.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class Nomina_MotivoCuentaCero
    {
        public Nomina_MotivoCuentaCero()
        {
            this.Nomina_CuentaCeroTrabajadores = new HashSet<Nomina_CuentaCeroTrabajadores>();
        }
    
        public short IdNominaMotivoCuentaCero { get; set; }
        public string MotivoCuentaCero { get; set; }
    
        public virtual ICollection<Nomina_CuentaCeroTrabajadores> Nomina_CuentaCeroTrabajadores { get; set; }
    }
}
