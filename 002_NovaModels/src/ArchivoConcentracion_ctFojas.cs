/*
 * Catalog entry with an IdFojas key and Fojas text, linked to inventory records. The constructor
 * starts that collection as an empty HashSet ready for additions.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class ArchivoConcentracion_ctFojas
    {
        public ArchivoConcentracion_ctFojas()
        {
            this.ArchivoConcentracion_ptInventarioDocumental = new HashSet<ArchivoConcentracion_ptInventarioDocumental>();
        }
    
        public int IdFojas { get; set; }
        public string Fojas { get; set; }
    
        public virtual ICollection<ArchivoConcentracion_ptInventarioDocumental> ArchivoConcentracion_ptInventarioDocumental { get; set; }
    }
}
