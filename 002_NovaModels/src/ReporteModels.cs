/*
 * Two flat report row types for budgeted products. One is a wide row per product, with the partida
 * levels, the unit and price, and a pair of columns for every month. The other is a narrow row per
 * structure and month, with quantity, price and total.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    /// <summary>
    /// One row per product of an activity within a project. The product is placed under partida,
    /// generic partida and specific partida.
    /// </summary>
    public class ProductosPresupuestadosMes
    {
        public int NumeroProyecto { get; set; }

        public string Proyecto { get; set; }

        public string EstructuraOrganica { get; set; }

        public string Usuario { get; set; }

        public string Actividad { get; set; }

        public string EsConsolidada { get; set; }

        public string Clase { get; set; }

        public string Partida { get; set; }

        public string PartidaGenerica { get; set; }

        public string PartidaEspecifica { get; set; }

        public string Productos { get; set; }

        public string UnidadMedida { get; set; }

        public decimal PrecioProducto { get; set; }

        /// <summary>
        /// Each month has two decimals: a c-prefixed column and a plain column. Both are named in
        /// upper case, so the names that fill the row must match that case.
        /// </summary>
        public decimal cENERO { get; set; }

        public decimal ENERO { get; set; }

        public decimal cFEBRERO { get; set; }

        public decimal FEBRERO { get; set; }

        public decimal cMARZO { get; set; }

        public decimal MARZO { get; set; }

        public decimal cABRIL { get; set; }

        public decimal ABRIL { get; set; }

        public decimal cMAYO { get; set; }

        public decimal MAYO { get; set; }

        public decimal cJUNIO { get; set; }

        public decimal JUNIO { get; set; }

        public decimal cJULIO { get; set; }
        public decimal JULIO { get; set; }
        public decimal cAGOSTO { get; set; }
        public decimal AGOSTO { get; set; }
        public decimal cSEPTIEMBRE { get; set; }
        public decimal SEPTIEMBRE { get; set; }
        public decimal cOCTUBRE { get; set; }
        public decimal OCTUBRE { get; set; }
        public decimal cNOVIEMBRE { get; set; }
        public decimal NOVIEMBRE { get; set; }
        public decimal cDICIEMBRE { get; set; }
        public decimal DICIEMBRE { get; set; }
        /// <summary>
        /// An int quantity with a decimal Total; nothing here computes Total from the monthly
        /// columns.
        /// </summary>
        public int CantidadProducto { get; set; }
        public decimal Total { get; set; }
    }

    /// <summary>
    /// The narrow form names the month in a text column, so one product spread over a year takes up
    /// to twelve rows here.
    /// </summary>
    public class ProductosTotalReporte
    {
        public string EstructuraOrganica { get; set; }
        public string Mes { get; set; }
        public string Productos { get; set; }
        public string PartidaEspecifica { get; set; }
        public string PartidaGenerica { get; set; }
        public string Partida { get; set; }
        public int CantidadProducto { get; set; }
        public decimal Precio { get; set; }
        public decimal Total { get; set; }
        public string Proyecto { get; set; }
    }
}
