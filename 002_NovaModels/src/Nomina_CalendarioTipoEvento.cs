/*
 * Catalog of calendar event types, with a short key and its name.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_CalendarioTipoEvento
    {
        public short IdCalendarioTipoEvento { get; set; }
        public string CalendarioTipoEvento { get; set; }
    }
}
