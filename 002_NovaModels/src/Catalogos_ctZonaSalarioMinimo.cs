/*
 * Pairs a short id and ZonaSalarioMinimo text with the Catalogos_ctSalarioMinimo rows that point
 * to it. MetadataType applies the attributes declared in Catalogos_ctZonaSalarioMinimoMetaData to
 * these properties.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
 
namespace Nova.Models
{
    [MetadataType(typeof(Catalogos_ctZonaSalarioMinimoMetaData))]
    public class Catalogos_ctZonaSalarioMinimo
    {
        public Catalogos_ctZonaSalarioMinimo()
        {
            this.Catalogos_ctSalarioMinimo = new HashSet<Catalogos_ctSalarioMinimo>();
        }
    
        public short IdZonaSalarioMinimo { get; set; }
        public string ZonaSalarioMinimo { get; set; }
    
        public virtual ICollection<Catalogos_ctSalarioMinimo> Catalogos_ctSalarioMinimo { get; set; }
    }
}
