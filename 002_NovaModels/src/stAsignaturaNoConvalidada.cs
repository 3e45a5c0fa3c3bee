/*
 * Ties a plan subject to a ctConvalidacion record, with a required exam date and an optional
 * course date.
 */
namespace Nova.Models
{
    using System;
    
    public class stAsignaturaNoConvalidada
    {
        public int IdConvalidacion { get; set; }
        public int IdPlanEstudioAsignatura { get; set; }
        public System.DateTime FechaExamen { get; set; }
        public Nullable<System.DateTime> FechaCurso { get; set; }
    
        public virtual ctConvalidacion ctConvalidacion { get; set; }
    }
}
