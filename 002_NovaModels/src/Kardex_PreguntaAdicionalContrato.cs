/*
 * A question entity linked to one Kardex_KardexEncuesta through IdKardexEncuesta. It holds the
 * Kardex_PreguntaAdicionalContratoRespuesta rows answering it.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class Kardex_PreguntaAdicionalContrato
    {
        public Kardex_PreguntaAdicionalContrato()
        {
            this.Kardex_PreguntaAdicionalContratoRespuesta = new HashSet<Kardex_PreguntaAdicionalContratoRespuesta>();
        }
    
        public int IdKardexPreguntaAdicionalContrato { get; set; }
        public string Pregunta { get; set; }
        /// <summary>
        /// This flags a yes/no question. The answer entity still stores Respuesta as a string, so
        /// boolean answers are kept as text.
        /// </summary>
        public bool EsBoleana { get; set; }
        public int IdKardexEncuesta { get; set; }
    
        public virtual Kardex_KardexEncuesta Kardex_KardexEncuesta { get; set; }
        public virtual ICollection<Kardex_PreguntaAdicionalContratoRespuesta> Kardex_PreguntaAdicionalContratoRespuesta { get; set; }
    }
}
