/*
 * Training row with call and course names, the course and course-venue-classroom ids, and a
 * participant count.
 */
using System;

namespace Nova.Models
{
    public class vwCapacitacion
    {
        public string Convocatoria { get; set; }
        public string Curso { get; set; }
        public int IdConvocatoriaCursos { get; set; }
        public Int16 NumeroParticipantes { get; set; }
        public int IdConvocatoriaCursosSedesAulas { get; set; }
    }
}
