/*
 * Row linking a ctArea to a stPortabilidadReglamento, holding optional flags and status Ids.
 * IdAreaPredecesora can name another area Id.
 */
namespace Nova.Models {
    using System;
    
    public partial class stPortabilidadAreasProceso
    {
        public short IdArea { get; set; }
        public short IdPortabilidadReglamento { get; set; }
        public Nullable<short> IdAreaPredecesora { get; set; }
        /// <summary>
        /// Every flag on this class is a nullable bool, so each can be true, false or unset.
        /// Callers must decide what unset means.
        /// </summary>
        public Nullable<bool> AplicaCambio { get; set; }
        public Nullable<bool> AplicaCambioStatus { get; set; }
        public Nullable<short> IdStatusAlumnoAutorizado { get; set; }
        public Nullable<short> IdStatusAlumnoRechazado { get; set; }
        /// <summary>
        /// IdRole is a required short, so an unset value reads as 0 rather than null.
        /// </summary>
        public short IdRole { get; set; }
        public Nullable<bool> ConfirmacionPago { get; set; }
        public Nullable<bool> AplicaSituacionAnterior { get; set; }
        public Nullable<bool> RequiereCapturaCalificacion { get; set; }
        public Nullable<bool> AplicaAutorizacion { get; set; }
        public Nullable<bool> AplicaCambioGrado { get; set; }
    
        public virtual ctArea ctArea { get; set; }
        public virtual stPortabilidadReglamento stPortabilidadReglamento { get; set; }
    }
}
