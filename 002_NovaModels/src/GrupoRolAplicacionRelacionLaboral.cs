namespace Nova.Models
{
    using System;
    
    public partial class GrupoRolAplicacionRelacionLaboral
    {
        public int IdGrupoRolAplicacionRelacionLaboral { get; set; }
        public short IdGrupo { get; set; }
        public short IdRelacionLaboral { get; set; }
    
        public virtual Catalogos_ctRelacionLaboral Catalogos_ctRelacionLaboral { get; set; }
        public virtual Grupo Grupo { get; set; }
        public virtual GrupoRolAplicacion GrupoRolAplicacion { get; set; }
    }
}
