/*
 * An evaluation record keyed by a long IdEvaluacionIngreso. It carries acceptance and evaluated
 * flags, dates, an area id, an office number string, and two references to personal-data records.
 */
namespace Nova.Models
{
    using System;
    
    public class Kardex_ResultadoEvaluacion
    {
        public long IdEvaluacionIngreso { get; set; }
        public int IdKardex { get; set; }
        public bool EsAceptable { get; set; }
        public System.DateTime FechaEvaluacion { get; set; }
        public int IdAreaConocimiento { get; set; }
        public int IdKardexUsuario { get; set; }
        public System.DateTime FechaRegistro { get; set; }
        public string NumeroOficio { get; set; }
        public bool EsEvaluado { get; set; }
    
        public virtual Kardex_ctAreaConocimiento Kardex_ctAreaConocimiento { get; set; }
        /// <summary>
        /// Kardex_ctDatosPersonales and Kardex_ctDatosPersonales1 share one type alongside IdKardex
        /// and IdKardexUsuario. The mapping decides which id each one follows.
        /// </summary>
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales1 { get; set; }
    }
}
