/*
 * Link row pairing a document type id with a convenio laboral id, plus an EsProcesoContrato flag.
 * It declares no navigation properties.
 */
namespace Nova.Models
{
    public class Kardex_stTipoDocumentoConvenio
    {
        public int IdKardexTipoDocumentoCovenio { get; set; }
        public int IdKardexTipoDocumento { get; set; }
        public int IdConvenioLaboral { get; set; }
        public bool EsProcesoContrato { get; set; }
    }
}
