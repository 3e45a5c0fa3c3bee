/*
 * Pairs an expediente document type id with its DocumentoExpediente name.
 */
namespace Nova.Models
{
    public class TipoDocumento
    {
        public int IdKardexTipoDocumento { get; set; }
        public string DocumentoExpediente { get; set; }
    }
}
