/*
 * Stores one decimal Calificacion per stPortabilidadSolicitudes and ctValorCiclo, with an optional
 * ctCicloescolar. It has no key field of its own, unlike stPortabilidadCalificaciones.
 */
namespace Nova.Models {
    using System;
    
    public partial class stPortabilidadCalificacionesGrado
    {
        public int IdPortabilidadSolicitudes { get; set; }
        public Nullable<short> IdCicloEscolar { get; set; }
        public short IdValorCiclo { get; set; }
        public decimal Calificacion { get; set; }
    
        public virtual ctCicloescolar ctCicloescolar { get; set; }
        public virtual ctValorCiclo ctValorCiclo { get; set; }
        public virtual stPortabilidadSolicitudes stPortabilidadSolicitudes { get; set; }
    }
}
