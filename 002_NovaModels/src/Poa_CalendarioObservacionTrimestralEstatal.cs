/*
 * Entity holding the key of a state-level quarterly calendar observation.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Poa_CalendarioObservacionTrimestralEstatal
    {
        public int IdCalendarioObservacionTrimestralEstatal { get; set; }
    }
}
