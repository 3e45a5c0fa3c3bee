/*
 * Entity assigning a labour agreement to a group, with navigations to the group, the agreement
 * catalog and a GrupoRolAplicacion.
 */
namespace Nova.Models
{
    public partial class GrupoRolAplicacionConvenioLaboral
    {
        public int IdGrupoRolAplicacionConvenioLaboral { get; set; }
        public short IdGrupo { get; set; }
        public short IdConvenioLaboral { get; set; }
    
        public virtual Catalogos_ctConvenioLaboral Catalogos_ctConvenioLaboral { get; set; }
        public virtual Grupo Grupo { get; set; }
        public virtual GrupoRolAplicacion GrupoRolAplicacion { get; set; }
    }
}
