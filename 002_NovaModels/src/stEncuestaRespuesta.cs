/*
 * Records one survey answer: survey, question and answer ids, the answer text, a user id and the
 * respondent's name, with references to the three entities.
 */
namespace Nova.Models
{
    public class stEncuestaRespuesta
    {
        public short IdEncuesta { get; set; }
        public short IdPregunta { get; set; }
        public short IdRespuesta { get; set; }
        public string Respuesta { get; set; }
        public short IdUsuario { get; set; }
        public string NombreEncuestado { get; set; }
    
        public virtual ctEncuesta ctEncuesta { get; set; }
        public virtual ctPregunta ctPregunta { get; set; }
        public virtual ctRespuesta ctRespuesta { get; set; }
    }
}
