namespace Seguridad
{
    /// <summary>
    /// Scope row that limits a Grupo to one Plazas_ctCategoria through the short IdGrupo and
    /// IdCategoria, with references to both and to GrupoRolAplicacion.
    /// </summary>
    public class GrupoRolAplicacionCategoria
    {
        public int IdGrupoRolAplicacionCategoria { get; set; }
        public short IdGrupo { get; set; }
        public short IdCategoria { get; set; }

        public virtual Grupo Grupo { get; set; }
        public virtual GrupoRolAplicacion GrupoRolAplicacion { get; set; }
        public virtual Plazas_ctCategoria Plazas_ctCategoria { get; set; }
    }
}
