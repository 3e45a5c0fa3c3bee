/*
 * Declares a partial entity class with a short key, IdEstatusDocumento.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Oficialia_ctEstatusDocumento
    {
        public short IdEstatusDocumento { get; set; }
    }
}
