/*
 * Catalog entry with an IdEstatus key and Estatus text, linked to archive records and inventory
 * records, with both collections started empty by the constructor. Archive records and their
 * history rows store IdEstatus as a required int, so every archive record carries one status.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class ArchivoConcentracion_ctEstatus
    {
        public ArchivoConcentracion_ctEstatus()
        {
            this.ArchivoConcentracion_ptArchivoDocumental = new HashSet<ArchivoConcentracion_ptArchivoDocumental>();
            this.ArchivoConcentracion_ptInventarioDocumental = new HashSet<ArchivoConcentracion_ptInventarioDocumental>();
        }
    
        public int IdEstatus { get; set; }
        public string Estatus { get; set; }
    
        public virtual ICollection<ArchivoConcentracion_ptArchivoDocumental> ArchivoConcentracion_ptArchivoDocumental { get; set; }
        public virtual ICollection<ArchivoConcentracion_ptInventarioDocumental> ArchivoConcentracion_ptInventarioDocumental { get; set; }
    }
}
