/*
 * A labour-relation catalogue entry keyed by a short id. It links to
 * Convenios_stRelacionConvenioLaboral rows and to the GrupoRolAplicacionRelacionLaboral rows that
 * assign groups to it, and both sets start empty.
 */
namespace Seguridad
{
    using System.Collections.Generic;
    
    public class Catalogos_ctRelacionLaboral
    {
        public Catalogos_ctRelacionLaboral()
        {
            this.Convenios_stRelacionConvenioLaboral = new HashSet<Convenios_stRelacionConvenioLaboral>();
            this.GrupoRolAplicacionRelacionLaboral = new HashSet<GrupoRolAplicacionRelacionLaboral>();
        }
    
        public short IdRelacionLaboral { get; set; }
        public string RelacionLaboral { get; set; }
    
        public virtual ICollection<Convenios_stRelacionConvenioLaboral> Convenios_stRelacionConvenioLaboral { get; set; }
        public virtual ICollection<GrupoRolAplicacionRelacionLaboral> GrupoRolAplicacionRelacionLaboral { get; set; }
    }
}
