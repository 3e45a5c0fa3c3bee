/*
 * Record linked to one ctPersonal through IdPersonal, holding text fields plus an optional Anio.
 * NivelPuntaje is free text, not a number.
 */
namespace Nova.Models {
    using System;
    
    public partial class stPersonalEvaluaciones
    {
        public int IdPersonalEvaluaciones { get; set; }
        public int IdPersonal { get; set; }
        public string Nombre { get; set; }
        public string Resultados { get; set; }
        public string Institucion { get; set; }
        public Nullable<int> Anio { get; set; }
        public string NivelPuntaje { get; set; }
    
        public virtual ctPersonal ctPersonal { get; set; }
    }
}
