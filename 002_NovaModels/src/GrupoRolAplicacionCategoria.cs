/*
 * Entity assigning a category (IdCategoria) to a group (IdGrupo), with navigations to both.
 */
namespace Nova.Models
{
    public partial class GrupoRolAplicacionCategoria
    {
        public int IdGrupoRolAplicacionCategoria { get; set; }
        public short IdGrupo { get; set; }
        public short IdCategoria { get; set; }
    
        public virtual Grupo Grupo { get; set; }
        public virtual Plazas_ctCategoria Plazas_ctCategoria { get; set; }
    }
}
