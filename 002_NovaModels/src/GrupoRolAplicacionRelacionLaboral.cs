/*
 * Part of a partial class declaring one int and two short properties, with no logic.
 */
namespace Nova.Models
{
    using System;
    
    public partial class GrupoRolAplicacionRelacionLaboral
    {
        public int IdGrupoRolAplicacionRelacionLaboral { get; set; }
        public short IdGrupo { get; set; }
        public short IdRelacionLaboral { get; set; }
    }
}
