/*
 * Assigns an IdUsuario to one stProgramasAsignacion and owns stProgramasDocentesDetalle rows,
 * which the constructor starts as an empty set.
 */
namespace Nova.Models {
    using System.Collections.Generic;
    
    public partial class stProgramasDocentesAsignacion
    {
        public stProgramasDocentesAsignacion()
        {
            this.stProgramasDocentesDetalle = new HashSet<stProgramasDocentesDetalle>();
        }
    
        /// <summary>
        /// The key is a short while IdProgramasAsignacion is an int, so this key holds at most
        /// 32767 positive values.
        /// </summary>
        public short IdProgramasDocentesAsignacion { get; set; }
        public int IdProgramasAsignacion { get; set; }
        public int IdUsuario { get; set; }
    
        public virtual stProgramasAsignacion stProgramasAsignacion { get; set; }
        public virtual ICollection<stProgramasDocentesDetalle> stProgramasDocentesDetalle { get; set; }
    }
}
