/*
 * Catalog of incident types, each with a short id and text; the constructor starts
 * Credenciales_Incidentes empty so incidents can be added to a new instance without a null check.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Nova.Models
{
    public class Credenciales_Incidencia
    {
        public Credenciales_Incidencia()
        {
            this.Credenciales_Incidentes = new HashSet<Credenciales_Incidentes>();
        }
    
        public short IdCredencialesIncidencia { get; set; }
        public string Incidencia { get; set; }
    
        public virtual ICollection<Credenciales_Incidentes> Credenciales_Incidentes { get; set; }
    }
}
