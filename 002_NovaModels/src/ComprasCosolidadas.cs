/*
 * Flat row that pairs a project and its organic structure with one product, its price and partida
 * classification. It spreads that product across the twelve months as a quantity and a monetary
 * total per month, and it holds values only and computes nothing.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class ComprasCosolidadas
    {
        public int NumeroProyecto { get; set; }
        public string Proyecto { get; set; }
        public string EstructuraOrganica { get; set; }
        public int IdProductos { get; set; }
        public string Productos { get; set; }
        public decimal PrecioProducto { get; set; }
        public string PartidaGenerica { get; set; }
        public string PartidaEspecifica { get; set; }
        public string Partida { get; set; }
        /// <summary>
        /// Monthly quantities are whole units, one property per month from January to December.
        /// </summary>
        public int EneroCantidad { get; set; }
        public int FebCantidad { get; set; }
        public int MarCantidad { get; set; }
        public int AbrCantidad { get; set; }
        public int MayCantidad { get; set; }
        public int JunCantidad { get; set; }
        public int JulCantidad { get; set; }
        public int AgoCantidad { get; set; }
        public int SepCantidad { get; set; }
        public int OctCantidad { get; set; }
        public int NovCantidad { get; set; }
        public int DicCantidad { get; set; }

        /// <summary>
        /// Monthly totals are decimal and are stored independently; nothing here ties them to the
        /// quantities or to PrecioProducto.
        /// </summary>
        public decimal EneroTotal { get; set; }
        public decimal FebTotal { get; set; }
        public decimal MarTotal { get; set; }
        public decimal AbrTotal { get; set; }
        public decimal MayTotal { get; set; }
        public decimal JunTotal { get; set; }
        public decimal JulTotal { get; set; }
        public decimal AgoTotal { get; set; }
        public decimal SepTotal { get; set; }
        public decimal OctTotal { get; set; }
        public decimal NovTotal { get; set; }
        public decimal DicTotal { get; set; }

    }
}
