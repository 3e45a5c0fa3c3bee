/*
 * A flat report row for travel costs. Each row holds one project and indicator with one
 * origin-destination and its tariff, the days and people, a count and an amount for every month,
 * and totals for per diem, tolls and tickets. A flag tells whether the budget is closed.
 */
using System.Web;

namespace Nova.Models
{
    public class ReportViaticosPasajes
    {
        public int NumeroProyecto { get; set; }
        public string Proyecto { get; set; }
        public string EstructuraOrganica { get; set; }
        public string ResumenNarrativo { get; set; }
        public string Indicador { get; set; }
        public int Dias { get; set; }
        public int NumeroPersonas { get; set; }
        public string OrigenDestino { get; set; }
        public int Tarifa { get; set; }
        public decimal ViajeRedondoPersona { get; set; }
        /// <summary>
        /// There are twelve integer month columns. A single row therefore covers a whole year, and
        /// whatever fills the row by name must give matching names.
        /// </summary>
        public int Enero { get; set; }
        public int Febrero { get; set; }
        public int Marzo { get; set; }
        public int Abril { get; set; }
        public int Mayo { get; set; }
        public int Junio { get; set; }
        public int Julio { get; set; }
        public int Agosto { get; set; }
        public int Septiembre { get; set; }
        public int Octubre { get; set; }
        public int Noviembre { get; set; }
        public int Diciembre { get; set; }
        /// <summary>
        /// The twelve decimal month columns carry the same month names with a p prefix.
        /// </summary>
        public decimal pEnero { get; set; }
        public decimal pFebrero { get; set; }
        public decimal pMarzo { get; set; }
        public decimal pAbril { get; set; }
        public decimal pMayo { get; set; }
        public decimal pJunio { get; set; }
        public decimal pJulio { get; set; }
        public decimal pAgosto { get; set; }
        public decimal pSeptiembre { get; set; }
        public decimal pOctubre { get; set; }
        public decimal pNoviembre { get; set; }
        public decimal pDiciembre { get; set; }
        public int TotalVisitas { get; set; }
        public decimal ImporteTotalViaticos { get; set; }
        public decimal ImportePeaje { get; set; }
        public decimal ImporteTotalPeaje { get; set; }
        public decimal ImporteBoleto { get; set; }
        public decimal TotalPasaje { get; set; }

        public string TipoPasaje { get; set; }
        
        /// <summary>
        /// A plain bool; when no value is set it defaults to false.
        /// </summary>
        public bool PresupuestoCerrado { get; set; }


    }

}
