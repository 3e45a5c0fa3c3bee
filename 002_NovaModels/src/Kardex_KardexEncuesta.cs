/*
 * An entity with a name, a description, a start and end date, and a creator id. It owns the
 * Kardex_PreguntaAdicionalContrato rows that point back to it through IdKardexEncuesta.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Kardex_KardexEncuesta
    {
        public Kardex_KardexEncuesta()
        {
            // The question set starts empty, so new questions can be added directly.
            this.Kardex_PreguntaAdicionalContrato = new HashSet<Kardex_PreguntaAdicionalContrato>();
        }
    
        public int IdKardexEncuesta { get; set; }
        public string NombreEncuesta { get; set; }
        public string Descripción { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public System.DateTime FechaTermino { get; set; }
        /// <summary>
        /// This is a non-nullable int, so every row needs a creator id. The
        /// Kardex_ctDatosPersonales reference is the matching loadable record.
        /// </summary>
        public int IdKardexUsuarioCreador { get; set; }
    
        public virtual ICollection<Kardex_PreguntaAdicionalContrato> Kardex_PreguntaAdicionalContrato { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
    }
}
