/*
 * Lookup entity that pairs IdTipoSubDeduccion with its TipoSubDeduccion text and the
 * Deducciones_ctSubDeduccion rows that point to it. The MetadataType attribute pulls validation
 * attributes from a separate metadata class.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    using System.ComponentModel.DataAnnotations;

    [MetadataType(typeof(Deducciones_TipoSubDeduccionMetaData))]
    public partial class Deducciones_TipoSubDeduccion
    {
        public Deducciones_TipoSubDeduccion()
        {
            // The set starts empty so children can be added without a null check.
            this.Deducciones_ctSubDeduccion = new HashSet<Deducciones_ctSubDeduccion>();
        }
    
        public short IdTipoSubDeduccion { get; set; }
        public string TipoSubDeduccion { get; set; }
    
        public virtual ICollection<Deducciones_ctSubDeduccion> Deducciones_ctSubDeduccion { get; set; }
    }
}
