namespace Nova.Models
{
    using System;
    
    public partial class GrupoRolAplicacionEstructura
    {
        public int IdGrupoRolAplicacionEstructura { get; set; }
        public short IdGrupo { get; set; }
        public short IdEstructuraOrganica { get; set; }
    
        public virtual Catalogos_ctEstructuraOrganica Catalogos_ctEstructuraOrganica { get; set; }
        public virtual Grupo Grupo { get; set; }
        public virtual GrupoRolAplicacion GrupoRolAplicacion { get; set; }
    }
}
