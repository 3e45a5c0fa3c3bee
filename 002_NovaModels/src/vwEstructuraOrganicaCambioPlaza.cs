/*
 * Record whose only member is a short organic structure identifier.
 */
namespace Nova.Models
{
    using System;
    
    public partial class vwEstructuraOrganicaCambioPlaza
    {
        public short IdEstructuraOrganica { get; set; }
    }
}
