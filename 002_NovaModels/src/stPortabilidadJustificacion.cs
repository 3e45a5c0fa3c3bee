/*
 * Justificacion text for one stPortabilidadSolicitudes, which holds this record as a single
 * reference.
 */
namespace Nova.Models {
    public partial class stPortabilidadJustificacion
    {
        public int IdPortabilidadSolicitudes { get; set; }
        public string Justificacion { get; set; }
    
        public virtual stPortabilidadSolicitudes stPortabilidadSolicitudes { get; set; }
    }
}
