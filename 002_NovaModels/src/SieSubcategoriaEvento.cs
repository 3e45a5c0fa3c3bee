/*
 * Defines the event subcategory entity, which is validated through SieSubcategoriaEventoMetaData.
 * Its SieEventos collection starts empty and holds the events that reference this subcategory.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;


namespace Nova.Models
{
    using System.Collections.Generic;
    
    [MetadataType(typeof(SieSubcategoriaEventoMetaData))]
    public class SieSubcategoriaEvento
    {
        public SieSubcategoriaEvento()
        {
            this.SieEventos = new HashSet<SieEventos>();
        }
    
        public short IdSubCategoriaEvento { get; set; }
        public string SubCategoriaEvento { get; set; }
    
        public virtual ICollection<SieEventos> SieEventos { get; set; }
    }
}
