/*
 * Part of a partial class declaring two int properties and one short, with no logic.
 */
namespace Nova.Models
{
    using System;
    
    public partial class GrupoRolAplicacionUsuarioKardex
    {
        public int IdGrupoRolAplicacionUsuarioKardex { get; set; }
        public short IdGrupo { get; set; }
        public int IdUsuarioKardex { get; set; }
    }
}
