/*
 * Groups student statuses: each ctStatusAlumno points back here through its ctStatusAlumnoGrupal
 * property. The constructor starts all three collections as empty HashSets.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class ctStatusAlumnoGrupal
    {
        /// <summary>
        /// Empty sets mean new instances can take related statuses, service situations and
        /// evaluation classifications without null checks.
        /// </summary>
        public ctStatusAlumnoGrupal()
        {
            this.ctStatusAlumno = new HashSet<ctStatusAlumno>();
            this.stServiciosSituacion = new HashSet<stServiciosSituacion>();
            this.ctEvaluacionPeriodoClasificacion = new HashSet<ctEvaluacionPeriodoClasificacion>();
        }
    
        public short IdStatusAlumnoGrupal { get; set; }
        public string Nombre { get; set; }
    
        public virtual ICollection<ctStatusAlumno> ctStatusAlumno { get; set; }
        public virtual ICollection<stServiciosSituacion> stServiciosSituacion { get; set; }
        public virtual ICollection<ctEvaluacionPeriodoClasificacion> ctEvaluacionPeriodoClasificacion { get; set; }
    }
}
