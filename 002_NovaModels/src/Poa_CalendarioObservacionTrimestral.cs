/*
 * Entity holding the key of a quarterly calendar observation.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Poa_CalendarioObservacionTrimestral
    {
        public int IdCalendarioObservacionTrimestral { get; set; }
    }
}
