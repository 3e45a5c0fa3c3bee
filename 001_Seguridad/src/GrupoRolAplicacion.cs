/*
 * Grants a Grupo one AccesoRolAplicacion by pairing IdGrupo with IdAccesoRolAplicacion. It carries
 * the same six scope collections as Grupo, so a scope row can be reached from its group and from
 * this entry.
 */
namespace Seguridad
{
    using System.Collections.Generic;
    
    public class GrupoRolAplicacion
    {
        /// <summary>
        /// Starts the six scope sets as empty HashSets. Entries are compared by reference, since
        /// the scope classes do not override Equals.
        /// </summary>
        public GrupoRolAplicacion()
        {
            this.GrupoRolAplicacionEstructura = new HashSet<GrupoRolAplicacionEstructura>();
            this.GrupoRolAplicacionCategoria = new HashSet<GrupoRolAplicacionCategoria>();
            this.GrupoRolAplicacionClasificacionLaboral = new HashSet<GrupoRolAplicacionClasificacionLaboral>();
            this.GrupoRolAplicacionConvenioLaboral = new HashSet<GrupoRolAplicacionConvenioLaboral>();
            this.GrupoRolAplicacionRelacionLaboral = new HashSet<GrupoRolAplicacionRelacionLaboral>();
            this.GrupoRolAplicacionUsuarioKardex = new HashSet<GrupoRolAplicacionUsuarioKardex>();
        }
    
        /// <summary>
        /// The own key is a short while IdAccesoRolAplicacion is an int, so this table holds at
        /// most 32767 positive ids.
        /// </summary>
        public short IdGrupoRolAplicacion { get; set; }
        public short IdGrupo { get; set; }
        public int IdAccesoRolAplicacion { get; set; }

        public virtual AccesoRolAplicacion AccesoRolAplicacion { get; set; }
        public virtual Grupo Grupo { get; set; }
        public virtual ICollection<GrupoRolAplicacionEstructura> GrupoRolAplicacionEstructura { get; set; }
        public virtual ICollection<GrupoRolAplicacionCategoria> GrupoRolAplicacionCategoria { get; set; }
        public virtual ICollection<GrupoRolAplicacionClasificacionLaboral> GrupoRolAplicacionClasificacionLaboral { get; set; }
        public virtual ICollection<GrupoRolAplicacionConvenioLaboral> GrupoRolAplicacionConvenioLaboral { get; set; }
        public virtual ICollection<GrupoRolAplicacionRelacionLaboral> GrupoRolAplicacionRelacionLaboral { get; set; }
        public virtual ICollection<GrupoRolAplicacionUsuarioKardex> GrupoRolAplicacionUsuarioKardex { get; set; }
    }
}
