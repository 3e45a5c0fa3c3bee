/*
 * Catalog entry with an IdTransferencia key, a NumTransferencia text, a Transferencia text and a
 * Vigente flag, linked to inventory records. The constructor starts that collection as an empty
 * HashSet, so it can be added to directly.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class ArchivoConcentracion_ctTransferencia
    {
        public ArchivoConcentracion_ctTransferencia()
        {
            this.ArchivoConcentracion_ptInventarioDocumental = new HashSet<ArchivoConcentracion_ptInventarioDocumental>();
        }
    
        public int IdTransferencia { get; set; }
        public string NumTransferencia { get; set; }
        public string Transferencia { get; set; }
        public bool Vigente { get; set; }
    
        public virtual ICollection<ArchivoConcentracion_ptInventarioDocumental> ArchivoConcentracion_ptInventarioDocumental { get; set; }
    }
}
