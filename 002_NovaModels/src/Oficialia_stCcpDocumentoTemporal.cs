/*
 * Declares a partial entity class with an int key, IdCcpDocumentoTemporal.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Oficialia_stCcpDocumentoTemporal
    {
        public int IdCcpDocumentoTemporal { get; set; }
    }
}
