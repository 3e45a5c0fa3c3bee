/*
 * A labour-agreement catalogue entry keyed by a short id. It links to
 * Convenios_stRelacionConvenioLaboral rows and to the GrupoRolAplicacionConvenioLaboral rows that
 * assign groups to it, and both sets start empty.
 */
namespace Seguridad
{
    using System.Collections.Generic;
    
    public class Catalogos_ctConvenioLaboral
    {
        public Catalogos_ctConvenioLaboral()
        {
            this.Convenios_stRelacionConvenioLaboral = new HashSet<Convenios_stRelacionConvenioLaboral>();
            this.GrupoRolAplicacionConvenioLaboral = new HashSet<GrupoRolAplicacionConvenioLaboral>();
        }
    
        public short IdConvenioLaboral { get; set; }
        public string ConvenioLaboral { get; set; }
    
        public virtual ICollection<Convenios_stRelacionConvenioLaboral> Convenios_stRelacionConvenioLaboral { get; set; }
        public virtual ICollection<GrupoRolAplicacionConvenioLaboral> GrupoRolAplicacionConvenioLaboral { get; set; }
    }
}
