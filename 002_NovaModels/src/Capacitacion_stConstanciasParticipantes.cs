/*
 * Represents a certificate issued to one participant, with its issue date and cancellation state.
 * The constructor starts the printings collection as an empty HashSet, so a certificate can exist
 * with no printings recorded.
 */
using System;
using System.Collections.Generic;

namespace Nova.Models
{
    public partial class Capacitacion_stConstanciasParticipantes
    {
        public Capacitacion_stConstanciasParticipantes()
        {
            this.Capacitacion_stConstanciasImpresas = new HashSet<Capacitacion_stConstanciasImpresas>();
        }
    
        public int IdConstanciaParticipante { get; set; }
        public long IdParticipantes { get; set; }
        public System.DateTime FechaConstancia { get; set; }
        /// <summary>
        /// Cancellation is held both here as an optional date and in the EsCancelada flag, and
        /// these setters enforce no link between the two.
        /// </summary>
        public Nullable<System.DateTime> FechaCancelacionConstancia { get; set; }
        public bool EsCancelada { get; set; }
    
        public virtual ICollection<Capacitacion_stConstanciasImpresas> Capacitacion_stConstanciasImpresas { get; set; }
        public virtual Capacitacion_stParticipantes Capacitacion_stParticipantes { get; set; }
    }
}
