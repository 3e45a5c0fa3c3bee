/*
 * Catalog entry with an IdValorSecundario key, ValorSecundario text and a Vigente flag, linked to
 * inventory records. The constructor starts that collection as an empty HashSet, so it can be
 * filled at once.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class ArchivoConcentracion_ctValorSecundario
    {
        public ArchivoConcentracion_ctValorSecundario()
        {
            this.ArchivoConcentracion_ptInventarioDocumental = new HashSet<ArchivoConcentracion_ptInventarioDocumental>();
        }
    
        public int IdValorSecundario { get; set; }
        public string ValorSecundario { get; set; }
        public bool Vigente { get; set; }
    
        public virtual ICollection<ArchivoConcentracion_ptInventarioDocumental> ArchivoConcentracion_ptInventarioDocumental { get; set; }
    }
}
