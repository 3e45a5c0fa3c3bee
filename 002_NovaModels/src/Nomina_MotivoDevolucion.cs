/*
 * Catalog of return reasons: a short id, its text, and the Nomina_stNominaTrabajador records
 * citing it, which the constructor starts as an empty set.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class Nomina_MotivoDevolucion
    {
        public Nomina_MotivoDevolucion()
        {
            this.Nomina_stNominaTrabajador = new HashSet<Nomina_stNominaTrabajador>();
        }
    
        public short IdMotivoDevolucion { get; set; }
        public string MotivoDevolucion { get; set; }
    
        public virtual ICollection<Nomina_stNominaTrabajador> Nomina_stNominaTrabajador { get; set; }
    }
}
