/*
 * Calendar event from FechaInicio to FechaTermino for one labor relation, linked to its type
 * through the Nomina_CalendarioTipoEvento navigation property.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_CalendarioEventos
    {
        public int IdCalendarioEventos { get; set; }
        public short IdRelacionConvenioLaboral { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public System.DateTime FechaTermino { get; set; }
    
        public virtual Nomina_CalendarioTipoEvento Nomina_CalendarioTipoEvento { get; set; }
    }
}
