/*
 * Catalog of report types with a short id and a name; each type lists its reports in a collection
 * the constructor starts empty.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Nova.Models
{
    public class Credenciales_TipoReporte
    {
        public Credenciales_TipoReporte()
        {
            this.Credenciales_Reporte = new HashSet<Credenciales_Reporte>();
        }
    
        public short IdTipoReporte { get; set; }
        public string TipoReporte { get; set; }
        public virtual ICollection<Credenciales_Reporte> Credenciales_Reporte { get; set; }
    }
}
