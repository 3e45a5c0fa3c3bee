/*
 * Catalog entry naming one Proceso. The constructor starts its collection of worker process rows
 * as an empty HashSet, so callers can add to it at once.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class Juridico_ctProceso
    {
        public Juridico_ctProceso()
        {
            this.Juridico_stProcesoTrabajador = new HashSet<Juridico_stProcesoTrabajador>();
        }
    
        public short IdProceso { get; set; }
        public string Proceso { get; set; }
    
        public virtual ICollection<Juridico_stProcesoTrabajador> Juridico_stProcesoTrabajador { get; set; }
    }
}
