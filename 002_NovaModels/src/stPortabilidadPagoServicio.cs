/*
 * Links a stPortabilidadReglamento to a ctPagoServicio for a ctModalidadEstudio. Vigente is a
 * required bool, so every row is explicitly on or off.
 */
namespace Nova.Models {
    public partial class stPortabilidadPagoServicio
    {
        public short IdPortabilidadReglamento { get; set; }
        public short IdPagoServicio { get; set; }
        public short IdModalidadEstudio { get; set; }
        public bool Vigente { get; set; }
    
        public virtual ctModalidadEstudio ctModalidadEstudio { get; set; }
        public virtual ctPagoServicio ctPagoServicio { get; set; }
        public virtual stPortabilidadReglamento stPortabilidadReglamento { get; set; }
    }
}
