/*
 * Holds one decimal Calificacion for a stPortabilidadSolicitudes, tied to a
 * ctPortabilidadAsignatura, a ctTipoComponente and a ctValorCiclo, plus an optional
 * ctCicloescolar.
 */
namespace Nova.Models {
    using System;
    
    public partial class stPortabilidadCalificaciones
    {
        public int IdPortabilidadCalificaciones { get; set; }
        public int IdPortabilidadSolicitudes { get; set; }
        public short IdPortabilidadAsignatura { get; set; }
        public short IdTipoComponente { get; set; }
        public short IdValorCiclo { get; set; }
        /// <summary>
        /// Calificacion is a required decimal. EsReprobada is stored separately, so nothing here
        /// derives it from the value.
        /// </summary>
        public decimal Calificacion { get; set; }
        public Nullable<bool> EsReprobada { get; set; }
        public Nullable<int> IdPlanEstudioAsignatura { get; set; }
        public Nullable<short> IdCicloEscolar { get; set; }
    
        public virtual ctCicloescolar ctCicloescolar { get; set; }
        public virtual ctPortabilidadAsignatura ctPortabilidadAsignatura { get; set; }
        public virtual ctTipoComponente ctTipoComponente { get; set; }
        public virtual ctValorCiclo ctValorCiclo { get; set; }
        /// <summary>
        /// This class holds two references to stPortabilidadSolicitudes, matching the two
        /// collections on that class, but only one IdPortabilidadSolicitudes field appears here.
        /// </summary>
        public virtual stPortabilidadSolicitudes stPortabilidadSolicitudes { get; set; }
        public virtual stPortabilidadSolicitudes stPortabilidadSolicitudes1 { get; set; }
    }
}
