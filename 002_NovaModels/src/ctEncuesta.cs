/*
 * Holds the text fields of one encuesta along with its two child sets, ctPregunta and
 * stEncuestaRespuesta.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctEncuesta
    {
        public ctEncuesta()
        {
            // Both sets start empty, so questions and responses can be added to a new instance
            // before it is stored, with no null check.
            this.ctPregunta = new HashSet<ctPregunta>();
            this.stEncuestaRespuesta = new HashSet<stEncuestaRespuesta>();
        }

        public short IdEncuesta { get; set; }
        public string Nombre { get; set; }
        public string Titulo { get; set; }
        public string Objetivo { get; set; }
        public string Instrucciones { get; set; }
        public string ClaveGeneracion { get; set; }

        public virtual ICollection<ctPregunta> ctPregunta { get; set; }
        public virtual ICollection<stEncuestaRespuesta> stEncuestaRespuesta { get; set; }
    }
}
