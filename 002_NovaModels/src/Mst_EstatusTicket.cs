/*
 * Holds only the short key of a ticket status record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Mst_EstatusTicket
    {
        public short IdEstatusTicket { get; set; }
    }
}
