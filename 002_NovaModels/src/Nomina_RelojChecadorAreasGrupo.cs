/*
 * Holds only the integer key of a time clock area group.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_RelojChecadorAreasGrupo
    {
        public int IdRelojChecadorAreasGrupo { get; set; }
    }
}
