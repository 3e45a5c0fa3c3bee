/*
 * Holds only the short key of a report status record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Mst_EstatusReporte
    {
        public short IdEstatusReporte { get; set; }
    }
}
