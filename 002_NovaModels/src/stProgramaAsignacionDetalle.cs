/*
 * Detail row under one stProgramasAsignacion that pairs a ctProgramasConceptos with a
 * ctProgramasSubconceptos. All three of those Ids are required.
 */
namespace Nova.Models {
    public partial class stProgramaAsignacionDetalle
    {
        public int IdProgramaAsignacionDetalle { get; set; }
        public int IdProgramasAsignacion { get; set; }
        public short IdProgramasConceptos { get; set; }
        public short IdProgramasSubconceptos { get; set; }
    
        public virtual ctProgramasConceptos ctProgramasConceptos { get; set; }
        public virtual ctProgramasSubconceptos ctProgramasSubconceptos { get; set; }
        public virtual stProgramasAsignacion stProgramasAsignacion { get; set; }
    }
}
