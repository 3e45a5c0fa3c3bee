/*
 * Declares a partial entity class with a short key, IdClasificacionIAIP.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Oficialia_ctClasificacionIAIP
    {
        public short IdClasificacionIAIP { get; set; }
    }
}
