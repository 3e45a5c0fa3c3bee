/*
 * Declares a partial entity class with an int key, IdAnexoDocumentoSalida.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Oficialia_stAnexoDocumentoSalida
    {
        public int IdAnexoDocumentoSalida { get; set; }
    }
}
