/*
 * Records one amonestación applied to a worker's category assignment: the catalog id, the
 * free-text Amonestacion, Acta and ObservacionAmo, and a required start date.
 * FechaTerminoAmonestacion is nullable, so a row may exist without an end date. Process rows point
 * back to it through IdAmonestacionTrabajador, and the constructor gives that collection an empty
 * HashSet.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Juridico_stAmonestacionTrabajador
    {
        public Juridico_stAmonestacionTrabajador()
        {
            this.Juridico_stProcesoTrabajador = new HashSet<Juridico_stProcesoTrabajador>();
        }
    
        public short IdAmonestacionTrabajador { get; set; }
        public short IdAmonestacion { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public string Amonestacion { get; set; }
        public string Acta { get; set; }
        public string ObservacionAmo { get; set; }
        public System.DateTime FechaInicioAmonestacion { get; set; }
        public Nullable<System.DateTime> FechaTerminoAmonestacion { get; set; }
    
        public virtual Juridico_ctAmonestacion Juridico_ctAmonestacion { get; set; }
        public virtual ICollection<Juridico_stProcesoTrabajador> Juridico_stProcesoTrabajador { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }
}
