/*
 * Detail row under a stProgramasDocentesAsignacion and a stProgramasDocentesSubconceptos, holding
 * a Descripcion and an optional date range.
 */
namespace Nova.Models {
    using System;
    
    public partial class stProgramasDocentesDetalle
    {
        public short IdProgramasDocentesAsignacion { get; set; }
        public short IdProgramasDocentesSubconceptos { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// Both dates are nullable, and nothing here checks that FechaInicio comes before
        /// FechaTermino.
        /// </summary>
        public Nullable<System.DateTime> FechaInicio { get; set; }
        public Nullable<System.DateTime> FechaTermino { get; set; }
        /// <summary>
        /// IdProgramasSubconceptosDetalle is nullable and has no navigation property here, so it is
        /// held only as a number.
        /// </summary>
        public Nullable<short> IdProgramasSubconceptosDetalle { get; set; }
    
        public virtual stProgramasDocentesAsignacion stProgramasDocentesAsignacion { get; set; }
        public virtual stProgramasDocentesSubconceptos stProgramasDocentesSubconceptos { get; set; }
    }
}
