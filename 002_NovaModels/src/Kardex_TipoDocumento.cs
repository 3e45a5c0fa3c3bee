/*
 * Catalogue row for a document type, holding the expediente documents that use it. The collection
 * is created empty in the constructor, so documents can be attached to a new type straight away.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class Kardex_TipoDocumento
    {
        public Kardex_TipoDocumento()
        {
            this.Kardex_DocumentosExpediente = new HashSet<Kardex_DocumentosExpediente>();
        }
    
        public short IdKardexTipoDocumento { get; set; }
        public string DocumentoExpediente { get; set; }
        public bool EsSolicitadoPorSemestre { get; set; }
    
        public virtual ICollection<Kardex_DocumentosExpediente> Kardex_DocumentosExpediente { get; set; }
    }
}
