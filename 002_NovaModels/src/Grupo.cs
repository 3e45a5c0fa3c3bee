/*
 * Entity for a user group, keyed by IdGrupo, with its name and seven collections of
 * role-application assignments. These cover applications, categories, labour classifications,
 * agreements, structures, labour relations and kardex users. Each collection holds rows whose
 * IdGrupo points back to this group.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class Grupo
    {
        /// <summary>
        /// Every collection starts empty, so a new group can be given assignments before it is
        /// saved.
        /// </summary>
        public Grupo()
        {
            this.GrupoRolAplicacion = new HashSet<GrupoRolAplicacion>();
            this.GrupoRolAplicacionCategoria = new HashSet<GrupoRolAplicacionCategoria>();
            this.GrupoRolAplicacionClasificacionLaboral = new HashSet<GrupoRolAplicacionClasificacionLaboral>();
            this.GrupoRolAplicacionConvenioLaboral = new HashSet<GrupoRolAplicacionConvenioLaboral>();
            this.GrupoRolAplicacionEstructura = new HashSet<GrupoRolAplicacionEstructura>();
            this.GrupoRolAplicacionRelacionLaboral = new HashSet<GrupoRolAplicacionRelacionLaboral>();
            this.GrupoRolAplicacionUsuarioKardex = new HashSet<GrupoRolAplicacionUsuarioKardex>();
        }
    
        public short IdGrupo { get; set; }
        /// <summary>
        /// The name column is exposed as Grupo1 because C# does not allow a member to share its
        /// enclosing class's name.
        /// </summary>
        public string Grupo1 { get; set; }
    
        public virtual ICollection<GrupoRolAplicacion> GrupoRolAplicacion { get; set; }
        public virtual ICollection<GrupoRolAplicacionCategoria> GrupoRolAplicacionCategoria { get; set; }
        public virtual ICollection<GrupoRolAplicacionClasificacionLaboral> GrupoRolAplicacionClasificacionLaboral { get; set; }
        public virtual ICollection<GrupoRolAplicacionConvenioLaboral> GrupoRolAplicacionConvenioLaboral { get; set; }
        public virtual ICollection<GrupoRolAplicacionEstructura> GrupoRolAplicacionEstructura { get; set; }
        public virtual ICollection<GrupoRolAplicacionRelacionLaboral> GrupoRolAplicacionRelacionLaboral { get; set; }
        public virtual ICollection<GrupoRolAplicacionUsuarioKardex> GrupoRolAplicacionUsuarioKardex { get; set; }
    }
}
