/*
 * Holds a required FechaInicio and FechaTermino for one stProgramasAsignacion. An unset DateTime
 * reads as MinValue, not null.
 */
namespace Nova.Models {
    using System;
    
    public partial class stProgramasPeriodosEvaluaciones
    {
        public int IdProgramasAsignacion { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public System.DateTime FechaTermino { get; set; }
    
        public virtual stProgramasAsignacion stProgramasAsignacion { get; set; }
    }
}
