/*
 * Named entry under one stProgramasDocentesSubconceptos, matched from stProgramasDocentesDetalle
 * through its nullable IdProgramasSubconceptosDetalle.
 */
namespace Nova.Models {
    public partial class stProgramasSubconceptosDetalle
    {
        public short IdProgramasSubconceptosDetalle { get; set; }
        public short IdProgramasDocentesSubconceptos { get; set; }
        public string Nombre { get; set; }
    
        public virtual stProgramasDocentesSubconceptos stProgramasDocentesSubconceptos { get; set; }
    }
}
