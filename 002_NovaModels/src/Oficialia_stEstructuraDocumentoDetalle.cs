/*
 * Declares a partial entity class keyed by the int IdEstructuraDocumentoDetalle.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Oficialia_stEstructuraDocumentoDetalle
    {
        public int IdEstructuraDocumentoDetalle { get; set; }
    }
}
