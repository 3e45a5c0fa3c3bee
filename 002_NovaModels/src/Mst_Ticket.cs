/*
 * Holds only the integer key of a ticket record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Mst_Ticket
    {
        public int IdTicket { get; set; }
    }
}
