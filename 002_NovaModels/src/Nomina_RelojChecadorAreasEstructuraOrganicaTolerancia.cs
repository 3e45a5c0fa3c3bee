/*
 * Sets the tolerance and the late-arrival tolerance of a time clock area for each labor relation.
 * The area is reached through the Nomina_RelojChecadorAreas navigation property.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_RelojChecadorAreasEstructuraOrganicaTolerancia
    {
        public int IdRelojChecadorAreasEstructuraOrganicaTolerancia { get; set; }
        public short IdRelacionConvenioLaboral { get; set; }
        public int Tolerancia { get; set; }
        public int ToleranciaRetardo { get; set; }
    
        public virtual Nomina_RelojChecadorAreas Nomina_RelojChecadorAreas { get; set; }
    }
}
