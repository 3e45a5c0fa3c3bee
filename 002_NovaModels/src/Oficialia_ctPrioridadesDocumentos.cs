/*
 * Declares a partial entity class with a short key, IdPrioridadDocumento.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Oficialia_ctPrioridadesDocumentos
    {
        public short IdPrioridadDocumento { get; set; }
    }
}
