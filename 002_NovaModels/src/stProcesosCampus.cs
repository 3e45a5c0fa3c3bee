/*
 * Holds an EsCompletado flag for each pair of IdCampus and IdProcesos.
 */
namespace Nova.Models {
    public partial class stProcesosCampus
    {
        public short IdCampus { get; set; }
        public short IdProcesos { get; set; }
        public bool EsCompletado { get; set; }
    }
}
