/*
 * Declares a partial entity class keyed by the int IdAnexoDocumentoEntradaTemporal.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Oficialia_stAnexoDocumentoEntradaTemporal
    {
        public int IdAnexoDocumentoEntradaTemporal { get; set; }
    }
}
