namespace Seguridad
{
    /// <summary>
    /// Scope row that limits a Grupo to one convenio laboral through short IdGrupo and
    /// IdConvenioLaboral, with references to both and to GrupoRolAplicacion.
    /// </summary>
    public class GrupoRolAplicacionConvenioLaboral
    {
        public int IdGrupoRolAplicacionConvenioLaboral { get; set; }
        public short IdGrupo { get; set; }
        public short IdConvenioLaboral { get; set; }

        public virtual Catalogos_ctConvenioLaboral Catalogos_ctConvenioLaboral { get; set; }
        public virtual Grupo Grupo { get; set; }
        public virtual GrupoRolAplicacion GrupoRolAplicacion { get; set; }
    }
}
