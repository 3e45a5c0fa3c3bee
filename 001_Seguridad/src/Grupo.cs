/*
 * A Grupo is identified by a short IdGrupo and one text value, Grupo1. It is the hub for seven
 * collections: the GrupoRolAplicacion rows, plus six scope tables that narrow the group by
 * categoría, clasificación laboral, convenio laboral, estructura orgánica, relación laboral and
 * UsuarioKardex. Each scope row stores this group's IdGrupo.
 */
namespace Seguridad
{
    using System.Collections.Generic;
    
    public class Grupo
    {
        /// <summary>
        /// All seven sets start empty, so they are not null after construction, though the public
        /// setters can still replace them.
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
    
        /// <summary>
        /// Short key; every scope row holds it as a short IdGrupo.
        /// </summary>
        public short IdGrupo { get; set; }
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
