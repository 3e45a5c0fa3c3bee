/*
 * One answer row that joins a question, an IdKardex and an optional IdKardexSolicitudEvaluacion,
 * with the answer text, a registration date and a CicloEscolar string.
 */
namespace Nova.Models
{
    using System;
    
    public class Kardex_PreguntaAdicionalContratoRespuesta
    {
        public long IdKardexPreguntaAdicionalContratoRespuesta { get; set; }
        public int IdKardexPreguntaAdicionalContrato { get; set; }
        /// <summary>
        /// This is nullable, so an answer can exist without any linked evaluation request.
        /// </summary>
        public Nullable<long> IdKardexSolicitudEvaluacion { get; set; }
        public int IdKardex { get; set; }
        public string Respuesta { get; set; }
        public System.DateTime FechaRegistro { get; set; }
        public string CicloEscolar { get; set; }
    
        public virtual Kardex_PreguntaAdicionalContrato Kardex_PreguntaAdicionalContrato { get; set; }
        /// <summary>
        /// Kardex_SolicitudEvaluaciones and Kardex_SolicitudEvaluaciones1 share one type. The
        /// model's mapping, not these names, decides which key each follows.
        /// </summary>
        public virtual Kardex_SolicitudEvaluaciones Kardex_SolicitudEvaluaciones { get; set; }
        public virtual Kardex_SolicitudEvaluaciones Kardex_SolicitudEvaluaciones1 { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
    }
}
