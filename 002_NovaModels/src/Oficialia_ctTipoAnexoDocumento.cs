/*
 * Declares a partial entity class with a short key, IdTipoAnexoDocumento.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Oficialia_ctTipoAnexoDocumento
    {
        public short IdTipoAnexoDocumento { get; set; }
    }
}
