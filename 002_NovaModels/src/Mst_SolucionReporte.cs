/*
 * Holds only the integer key of a report solution record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Mst_SolucionReporte
    {
        public int IdSolucionReporte { get; set; }
    }
}
