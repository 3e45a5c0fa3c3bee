/*
 * Entity assigning a labour classification to a group. Besides the Grupo and classification
 * navigations, it also has a GrupoRolAplicacion navigation.
 */
namespace Nova.Models
{
    public partial class GrupoRolAplicacionClasificacionLaboral
    {
        public int IdGrupoRolAplicacionClasificacionLaboral { get; set; }
        public short IdClasificacionLaboral { get; set; }
        public short IdGrupo { get; set; }
    
        public virtual Catalogos_ctClasificacionLaboral Catalogos_ctClasificacionLaboral { get; set; }
        public virtual Grupo Grupo { get; set; }
        public virtual GrupoRolAplicacion GrupoRolAplicacion { get; set; }
    }
}
