/*
 * Monthly travel row: separate decimal fare and per-diem totals keyed by travel record, indicator
 * and month.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Poa_ViaticosPasajesMeses
    {
        public int IdViaticosPasajes { get; set; }
        public int IdIndicadores { get; set; }
        public int IdMes { get; set; }
        public decimal TotalPasaje { get; set; }
        public decimal TotalViaticos { get; set; }
    }
}
