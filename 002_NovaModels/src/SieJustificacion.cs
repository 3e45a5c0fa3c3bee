/*
 * Defines the justification catalog entity, which gets its required-field rule from
 * SieJustificacionMetaData. Its SieInasistencias collection starts empty and holds the related
 * rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    using System.Collections.Generic;
    
    [MetadataType(typeof(SieJustificacionMetaData))]
    public class SieJustificacion
    {
        public SieJustificacion()
        {
            this.SieInasistencias = new HashSet<SieInasistencias>();
        }
    
        public short IdJustificacion { get; set; }
        public string Justificacion { get; set; }
    
        public virtual ICollection<SieInasistencias> SieInasistencias { get; set; }
    }
}
