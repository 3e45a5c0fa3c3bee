/*
 * Links a ctPreinscripcionCriterio to an IdCampus and an optional ctModalidadEstudio. IdCampus has
 * no navigation property, so it is held only as a number.
 */
namespace Nova.Models {
    using System;
    
    public partial class stPreinscripcionCriterios
    {
        public Nullable<short> IdModalidadEstudio { get; set; }
        public short IdCampus { get; set; }
        public short IdPreinscripcionCriterio { get; set; }
    
        public virtual ctModalidadEstudio ctModalidadEstudio { get; set; }
        public virtual ctPreinscripcionCriterio ctPreinscripcionCriterio { get; set; }
    }
}
