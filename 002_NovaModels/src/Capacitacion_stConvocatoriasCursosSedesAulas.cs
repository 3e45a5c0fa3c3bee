/*
 * Part of a partial class holding three int values and a related
 * Capacitacion_stConvocatoriasCursos reference.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Capacitacion_stConvocatoriasCursosSedesAulas
    {
        public int IdConvocatoriaCursosSedesAulas { get; set; }
        public int IdConvocatoriaCursos { get; set; }
        public int NumeroParticipantes { get; set; }
    
        /// <summary>
        /// Nothing here keeps it matched to IdConvocatoriaCursos.
        /// </summary>
        public virtual Capacitacion_stConvocatoriasCursos Capacitacion_stConvocatoriasCursos { get; set; }
    }
}
