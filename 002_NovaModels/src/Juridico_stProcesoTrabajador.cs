/*
 * One process step under a worker amonestación: IdAmonestacionTrabajador points to the parent row
 * and IdProceso to the catalog entry, with text fields and a required start date.
 * FechaTerminoProceso is nullable, so a step may lack an end date.
 */
namespace Nova.Models
{
    using System;
    
    public class Juridico_stProcesoTrabajador
    {
        public short IdProcesoTrabajador { get; set; }
        public short IdAmonestacionTrabajador { get; set; }
        public short IdProceso { get; set; }
        public string Proceso { get; set; }
        public string ObservacionProceso { get; set; }
        public System.DateTime FechaInicioProceso { get; set; }
        public Nullable<System.DateTime> FechaTerminoProceso { get; set; }
    
        public virtual Juridico_ctProceso Juridico_ctProceso { get; set; }
        public virtual Juridico_stAmonestacionTrabajador Juridico_stAmonestacionTrabajador { get; set; }
    }
}
