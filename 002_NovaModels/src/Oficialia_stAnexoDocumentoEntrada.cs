/*
 * Declares a partial entity class with an int key, IdAnexoDocumentoEntrada.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Oficialia_stAnexoDocumentoEntrada
    {
        public int IdAnexoDocumentoEntrada { get; set; }
    }
}
