/*
 * Holds only the integer key of a report delivery record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Mst_EntregaReporte
    {
        public int IdEntregaReporte { get; set; }
    }
}
