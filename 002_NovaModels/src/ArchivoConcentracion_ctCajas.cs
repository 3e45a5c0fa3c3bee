/*
 * Catalog entry with an IdCaja key and Caja text, linked both to documentary archive records and
 * to inventory records. The constructor starts both collections as empty HashSets. Archive records
 * carry a nullable IdCaja, so a record may have no box.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class ArchivoConcentracion_ctCajas
    {
        public ArchivoConcentracion_ctCajas()
        {
            this.ArchivoConcentracion_ptArchivoDocumental = new HashSet<ArchivoConcentracion_ptArchivoDocumental>();
            this.ArchivoConcentracion_ptInventarioDocumental = new HashSet<ArchivoConcentracion_ptInventarioDocumental>();
        }
    
        public int IdCaja { get; set; }
        public string Caja { get; set; }
    
        public virtual ICollection<ArchivoConcentracion_ptArchivoDocumental> ArchivoConcentracion_ptArchivoDocumental { get; set; }
        public virtual ICollection<ArchivoConcentracion_ptInventarioDocumental> ArchivoConcentracion_ptInventarioDocumental { get; set; }
    }
}
