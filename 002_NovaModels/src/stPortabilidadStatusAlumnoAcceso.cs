/*
 * Associates a ctStatusAlumno with a stPortabilidadReglamento and a ctModalidadEstudio. It holds
 * only key fields and their references.
 */
namespace Nova.Models {
    public partial class stPortabilidadStatusAlumnoAcceso
    {
        public short IdPortabilidadReglamento { get; set; }
        public short IdStatusAlumno { get; set; }
        public short IdModalidadEstudio { get; set; }
    
        public virtual ctModalidadEstudio ctModalidadEstudio { get; set; }
        public virtual ctStatusAlumno ctStatusAlumno { get; set; }
        public virtual stPortabilidadReglamento stPortabilidadReglamento { get; set; }
    }
}
