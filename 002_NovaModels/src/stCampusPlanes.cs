/*
 * Links a campus to a study plan, with an optional study modality and an optional Vigente flag,
 * referencing ctModalidadEstudio and ctPlanEstudio.
 */
namespace Nova.Models
{
    using System;
    
    public class stCampusPlanes
    {
        public short IdCampusPlanes { get; set; }
        public short IdCampus { get; set; }
        public Nullable<short> IdModalidadEstudio { get; set; }
        public int IdPlanEstudio { get; set; }
        public Nullable<bool> Vigente { get; set; }
    
        public virtual ctModalidadEstudio ctModalidadEstudio { get; set; }
        public virtual ctPlanEstudio ctPlanEstudio { get; set; }
    }
}
