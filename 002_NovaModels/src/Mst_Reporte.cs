/*
 * Holds only the integer key of a report record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Mst_Reporte
    {
        public int IdReporte { get; set; }
    }
}
