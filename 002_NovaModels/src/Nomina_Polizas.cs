/*
 * A named poliza with an int id and the Nomina_DispersionPolizas records that reference it, which
 * the constructor starts as an empty set.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class Nomina_Polizas
    {
        public Nomina_Polizas()
        {
            this.Nomina_DispersionPolizas = new HashSet<Nomina_DispersionPolizas>();
        }
    
        public int IdPoliza { get; set; }
        public string Poliza { get; set; }
    
        public virtual ICollection<Nomina_DispersionPolizas> Nomina_DispersionPolizas { get; set; }
    }
}
