/*
 * Records, per ctArea and stPortabilidadSolicitudes, a required Autorizo flag with an optional
 * Fecha. IdValorCiclo here is an int, not a short.
 */
namespace Nova.Models {
    using System;
    
    public partial class stPortabilidadAutorizacion
    {
        public int IdPortabilidadSolicitudes { get; set; }
        public short IdArea { get; set; }
        public Nullable<System.DateTime> Fecha { get; set; }
        public bool Autorizo { get; set; }
        public Nullable<int> IdValorCiclo { get; set; }
    
        public virtual ctArea ctArea { get; set; }
        public virtual stPortabilidadSolicitudes stPortabilidadSolicitudes { get; set; }
    }
}
