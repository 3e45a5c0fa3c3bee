/*
 * Holds only the short key of a ticket type record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Mst_TipoTicket
    {
        public short IdTipoTicket { get; set; }
    }
}
