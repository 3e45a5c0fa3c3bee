/*
 * Entity linking a group (IdGrupo) to an application role access (IdAccesoRolAplicacion), with
 * four dependent collections that narrow the link by structure, labour classification, agreement
 * and labour relation.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class GrupoRolAplicacion
    {
        /// <summary>
        /// The four dependent sets start empty, so restrictions can be added right after
        /// construction.
        /// </summary>
        public GrupoRolAplicacion()
        {
            this.GrupoRolAplicacionEstructura = new HashSet<GrupoRolAplicacionEstructura>();
            this.GrupoRolAplicacionClasificacionLaboral = new HashSet<GrupoRolAplicacionClasificacionLaboral>();
            this.GrupoRolAplicacionConvenioLaboral = new HashSet<GrupoRolAplicacionConvenioLaboral>();
            this.GrupoRolAplicacionRelacionLaboral = new HashSet<GrupoRolAplicacionRelacionLaboral>();
        }
    
        public short IdGrupoRolAplicacion { get; set; }
        public short IdGrupo { get; set; }
        /// <summary>
        /// This key is an int while IdGrupo is a short, so values from the two keys are not
        /// interchangeable.
        /// </summary>
        public int IdAccesoRolAplicacion { get; set; }
    
        public virtual AccesoRolAplicacion AccesoRolAplicacion { get; set; }
        public virtual Grupo Grupo { get; set; }
        public virtual ICollection<GrupoRolAplicacionEstructura> GrupoRolAplicacionEstructura { get; set; }
        public virtual ICollection<GrupoRolAplicacionClasificacionLaboral> GrupoRolAplicacionClasificacionLaboral { get; set; }
        public virtual ICollection<GrupoRolAplicacionConvenioLaboral> GrupoRolAplicacionConvenioLaboral { get; set; }
        public virtual ICollection<GrupoRolAplicacionRelacionLaboral> GrupoRolAplicacionRelacionLaboral { get; set; }
    }
}
