/*
 * Holds only the short key of a ticket priority record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Mst_PrioridadTicket
    {
        public short IdPrioridadTicket { get; set; }
    }
}
