/*
 * A row per ctPortabilidadSituacion and ctModalidadEstudio that owns child collections of
 * stPortabilidadAreasProceso, stPortabilidadPagoServicio and stPortabilidadStatusAlumnoAcceso.
 * Each of those child types carries IdPortabilidadReglamento back to this row.
 */
namespace Nova.Models {
    using System.Collections.Generic;
    
    public partial class stPortabilidadReglamento
    {
        /// <summary>
        /// The constructor starts all three collections empty, so children can be added at once.
        /// </summary>
        public stPortabilidadReglamento()
        {
            this.stPortabilidadAreasProceso = new HashSet<stPortabilidadAreasProceso>();
            this.stPortabilidadPagoServicio = new HashSet<stPortabilidadPagoServicio>();
            this.stPortabilidadStatusAlumnoAcceso = new HashSet<stPortabilidadStatusAlumnoAcceso>();
        }
    
        /// <summary>
        /// The key is a short, and the child rows store it as a short too, so all of them share the
        /// same range.
        /// </summary>
        public short IdPortabilidadReglamento { get; set; }
        public short IdPortabilidadSituacion { get; set; }
        public short IdModalidadEstudio { get; set; }
        public bool Vigente { get; set; }
    
        public virtual ctModalidadEstudio ctModalidadEstudio { get; set; }
        public virtual ctPortabilidadSituacion ctPortabilidadSituacion { get; set; }
        public virtual ICollection<stPortabilidadAreasProceso> stPortabilidadAreasProceso { get; set; }
        public virtual ICollection<stPortabilidadPagoServicio> stPortabilidadPagoServicio { get; set; }
        public virtual ICollection<stPortabilidadStatusAlumnoAcceso> stPortabilidadStatusAlumnoAcceso { get; set; }
    }
}
