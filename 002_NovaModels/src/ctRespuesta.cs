/*
 * Answer row linked to one ctPregunta and one ctTipoControl through IdPregunta and IdTipoControl.
 * It also carries a collection of stEncuestaRespuesta rows, which the constructor starts as an
 * empty HashSet.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class ctRespuesta
    {
        public ctRespuesta()
        {
            this.stEncuestaRespuesta = new HashSet<stEncuestaRespuesta>();
        }
    
        public short IdRespuesta { get; set; }
        public short IdPregunta { get; set; }
        public string Nombre { get; set; }
        /// <summary>
        /// EsCorrecta, Orden and Requerida are nullable, so readers must treat a missing value
        /// separately from false or 0. Width is a plain int and defaults to 0.
        /// </summary>
        public Nullable<bool> EsCorrecta { get; set; }
        public short IdTipoControl { get; set; }
        public string Mascara { get; set; }
        public Nullable<short> Orden { get; set; }
        public Nullable<bool> Requerida { get; set; }
        public int Width { get; set; }
    
        public virtual ctPregunta ctPregunta { get; set; }
        public virtual ctTipoControl ctTipoControl { get; set; }
        public virtual ICollection<stEncuestaRespuesta> stEncuestaRespuesta { get; set; }
    }
}
