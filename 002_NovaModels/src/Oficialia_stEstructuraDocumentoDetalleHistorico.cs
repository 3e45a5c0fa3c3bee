/*
 * Declares a partial entity class keyed by the int IdEstructuraDocumentoDetalleHistorico.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Oficialia_stEstructuraDocumentoDetalleHistorico
    {
        public int IdEstructuraDocumentoDetalleHistorico { get; set; }
    }
}
