/*
 * Catalog entry for a knowledge area with an EsVigente flag and optional links to a labour
 * relation and a study modality, both nullable ints. The constructor gives both child collections,
 * evaluation results and evaluation requests, empty HashSets, so they start out non-null.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Kardex_ctAreaConocimiento
    {
        public Kardex_ctAreaConocimiento()
        {
            this.Kardex_ResultadoEvaluacion = new HashSet<Kardex_ResultadoEvaluacion>();
            this.Kardex_SolicitudEvaluaciones = new HashSet<Kardex_SolicitudEvaluaciones>();
        }
    
        public int IdAreaConocimiento { get; set; }
        public string AreaConocimiento { get; set; }
        public bool EsVigente { get; set; }
        public Nullable<int> IdRelacionLaboral { get; set; }
        public Nullable<int> IdModalidadEstudio { get; set; }
    
        public virtual ICollection<Kardex_ResultadoEvaluacion> Kardex_ResultadoEvaluacion { get; set; }
        public virtual ICollection<Kardex_SolicitudEvaluaciones> Kardex_SolicitudEvaluaciones { get; set; }
    }
}
