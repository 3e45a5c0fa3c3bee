/*
 * Catalog entry with an IdDestinoFinal key and DestinoFinal text, linked to inventory records. The
 * constructor starts that collection as an empty HashSet so it can be filled immediately.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class ArchivoConcentracion_ctDestinoFinal
    {
        public ArchivoConcentracion_ctDestinoFinal()
        {
            this.ArchivoConcentracion_ptInventarioDocumental = new HashSet<ArchivoConcentracion_ptInventarioDocumental>();
        }
    
        public int IdDestinoFinal { get; set; }
        public string DestinoFinal { get; set; }
    
        public virtual ICollection<ArchivoConcentracion_ptInventarioDocumental> ArchivoConcentracion_ptInventarioDocumental { get; set; }
    }
}
