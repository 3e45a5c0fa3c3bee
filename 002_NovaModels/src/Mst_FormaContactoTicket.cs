/*
 * Holds only the short key of a ticket contact-form record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Mst_FormaContactoTicket
    {
        public short IdFormaContactoTicket { get; set; }
    }
}
