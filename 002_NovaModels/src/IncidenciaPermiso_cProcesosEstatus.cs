/*
 * Holds a process status, its integer key and text, plus a collection of related worker incident
 * status records.
 */
using System.Collections.Generic;
using System.Web;

namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class IncidenciaPermiso_cProcesosEstatus
    {
        public IncidenciaPermiso_cProcesosEstatus()
        {
            // Starting the collection as an empty HashSet lets new instances add records without a
            // null check.
            this.IncidenciaPermiso_stIncidenciaTrabajadorProcesoEstatus = new HashSet<IncidenciaPermiso_stIncidenciaTrabajadorProcesoEstatus>();
        }
    
        public int IdProcesosEstatus { get; set; }
        public string IncidenciasProcesosEstatus { get; set; }
    
        public virtual ICollection<IncidenciaPermiso_stIncidenciaTrabajadorProcesoEstatus> IncidenciaPermiso_stIncidenciaTrabajadorProcesoEstatus { get; set; }
    }
}
