/*
 * Holds only the short key of a ticket handling-process record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Mst_ProcesoAtencionTicket
    {
        public short IdProcesoAtencionTicket { get; set; }
    }
}
