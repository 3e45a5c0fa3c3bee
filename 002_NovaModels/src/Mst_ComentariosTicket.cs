/*
 * Holds only the integer key of a ticket comment record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Mst_ComentariosTicket
    {
        public int IdComentarioTicket { get; set; }
    }
}
