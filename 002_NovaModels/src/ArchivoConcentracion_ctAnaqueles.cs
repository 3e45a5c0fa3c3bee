/*
 * Catalog entry with an IdAnaqueles key and Anaqueles text, linked to inventory records. The
 * constructor gives that collection an empty HashSet, so new instances can be added to at once.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class ArchivoConcentracion_ctAnaqueles
    {
        public ArchivoConcentracion_ctAnaqueles()
        {
            this.ArchivoConcentracion_ptInventarioDocumental = new HashSet<ArchivoConcentracion_ptInventarioDocumental>();
        }
    
        public int IdAnaqueles { get; set; }
        public string Anaqueles { get; set; }
    
        public virtual ICollection<ArchivoConcentracion_ptInventarioDocumental> ArchivoConcentracion_ptInventarioDocumental { get; set; }
    }
}
