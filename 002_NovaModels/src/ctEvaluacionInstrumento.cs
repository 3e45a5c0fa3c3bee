/*
 * Named record tied to a modalidad and a ctTipoComponente. It owns stEvaluacionCampusAsignatura
 * entries, which start as an empty set.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctEvaluacionInstrumento
    {
        public ctEvaluacionInstrumento()
        {
            this.stEvaluacionCampusAsignatura = new HashSet<stEvaluacionCampusAsignatura>();
        }

        public int IdEvaluacionInstrumento { get; set; }
        public string Nombre { get; set; }
        public short IdModalidadEstudio { get; set; }
        /// <summary>
        /// This scalar key is paired with the ctTipoComponente reference below, and nothing here
        /// keeps the two in step.
        /// </summary>
        public short IdTipoComponente { get; set; }

        public virtual ctTipoComponente ctTipoComponente { get; set; }
        public virtual ICollection<stEvaluacionCampusAsignatura> stEvaluacionCampusAsignatura { get; set; }
    }
}
