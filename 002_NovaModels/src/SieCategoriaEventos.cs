/*
 * Defines the event category entity, which is validated through SieCategoriaEventosMetaData. Its
 * SieEventos collection starts empty and holds the events in that category.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;



namespace Nova.Models
{
    using System.Collections.Generic;
    
    [MetadataType(typeof(SieCategoriaEventosMetaData))]
    public class SieCategoriaEventos
    {
        public SieCategoriaEventos()
        {
            this.SieEventos = new HashSet<SieEventos>();
        }
    
        public short IdCategoriaEvento { get; set; }
        public string CategoriaEvento { get; set; }
    
        public virtual ICollection<SieEventos> SieEventos { get; set; }
    }
}
