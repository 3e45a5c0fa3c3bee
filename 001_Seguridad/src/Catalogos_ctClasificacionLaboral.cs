/*
 * A labour-classification catalogue entry keyed by a short id. It links to the
 * GrupoRolAplicacionClasificacionLaboral rows that assign groups to it and to Plazas_ctCategoria
 * rows, and both sets start empty.
 */
namespace Seguridad
{
    using System.Collections.Generic;
    
    public class Catalogos_ctClasificacionLaboral
    {
        public Catalogos_ctClasificacionLaboral()
        {
            this.GrupoRolAplicacionClasificacionLaboral = new HashSet<GrupoRolAplicacionClasificacionLaboral>();
            this.Plazas_ctCategoria = new HashSet<Plazas_ctCategoria>();
        }
    
        public short IdClasificacionLaboral { get; set; }
        public string ClasificacionLaboral { get; set; }
    
        public virtual ICollection<GrupoRolAplicacionClasificacionLaboral> GrupoRolAplicacionClasificacionLaboral { get; set; }
        public virtual ICollection<Plazas_ctCategoria> Plazas_ctCategoria { get; set; }
    }
}
