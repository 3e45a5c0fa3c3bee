namespace Seguridad
{
    /// <summary>
    /// Scope row that limits a Grupo to one clasificación laboral through short
    /// IdClasificacionLaboral and IdGrupo, with references to both and to GrupoRolAplicacion.
    /// </summary>
    public class GrupoRolAplicacionClasificacionLaboral
    {
        public int IdGrupoRolAplicacionClasificacionLaboral { get; set; }
        public short IdClasificacionLaboral { get; set; }
        public short IdGrupo { get; set; }

        public virtual Catalogos_ctClasificacionLaboral Catalogos_ctClasificacionLaboral { get; set; }
        public virtual Grupo Grupo { get; set; }
        public virtual GrupoRolAplicacion GrupoRolAplicacion { get; set; }
    }
}
