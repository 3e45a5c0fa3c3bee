/*
 * Two report row types. ViaticosPasajes repeats the travel expense fields with text names for the
 * destination, month and ticket type, keyed by IdMir. DirectorArea pairs a full name with an
 * organic structure.
 */
using System.Web;

namespace Nova.Models
{
    public class ViaticosPasajes
    {
        public int IdMir { get; set; }
        public string ResumenNarrativo { get; set; }
        public string OrigenDestino { get; set; }
        /// <summary>
        /// A decimal here, while Poa_OrigenDestino and ReportViaticosPasajes hold Tarifa as an int.
        /// </summary>
        public decimal Tarifa { get; set; }
        public string Mes { get; set; }
        public int NumeroVisitas { get; set; }
        public int Dias { get; set; }
        public decimal ImporteViaticos { get; set; }
        public int NumeroPersonas { get; set; }
        public decimal TotalViaticos { get; set; }
        public string TipoPasaje { get; set; }
        public decimal ImporteBoleto { get; set; }
        public decimal TotalPasaje { get; set; }
        public decimal ViajeRedondoPersona { get; set; }
    }

    public class DirectorArea
    {
        public string NombreCompleto { get; set; }
        public string EstructuraOrganica { get; set; }
    }


}
