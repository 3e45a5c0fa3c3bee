/*
 * Declares plain data holders for area budget reports, consolidated purchase items, products,
 * indicator budgets and per-month product lines. They carry no logic or validation.
 * PresupuestoRequerido declares no members.
 */
namespace Nova.Models
{
    public partial class PresupuestoAreasReporte
    {
        public string EstructuraOrganica { get; set; }
        public string Proyecto { get; set; }
        /// <summary>
        /// PorEjercer is not computed here. A ceiling of 1000 with 400 budgeted gives 600 only if
        /// the code that fills the row subtracts.
        /// </summary>
        public decimal TechoPresupuestal { get; set; }
        public decimal Presupuestado { get; set; }
        public decimal PorEjercer { get; set; }
    }

    public partial class PresupuestoRequerido
    {
    }

    public partial class PartidasConsolidadas
    {
        public int IdComprasConsolidadas { get; set; }
        public short IdMes { get; set; }
        public string Mes { get; set; }
        public string PartidaEspecifica { get; set; }
    }

    public partial class Productos
    {
        public int IdProductos { get; set; }
        public decimal Precio { get; set; }
        public string Producto { get; set; }

        /// <summary>
        /// EsConsolidada is bool here but string in ProductoMesValorCantidad, so values copied
        /// between them need a conversion.
        /// </summary>
        public bool EsConsolidada { get; set; }
        public string PartidaEspecifica { get; set; }
    }

    public partial class PresupuestoIndicador
    {
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        /// <summary>
        /// IdProyectos, Año, IdEstructuraOrganica and IdProyectosAño are short, the same types as
        /// the entity keys.
        /// </summary>
        public short IdProyectos { get; set; }
        public string Proyecto { get; set; }
        public short Año { get; set; }
        public int Numero { get; set; }
        public string Indicador { get; set; }
        public short IdEstructuraOrganica { get; set; }
        public decimal Presupuesto { get; set; }
        public string NombreUsuario { get; set; }
        public short IdProyectosAño { get; set; }
    }

    public class ProductoMesValorCantidad
    {
        public string Proyecto { get; set; }
        public string EstructuraOrganica { get; set; }
        public string Usuario { get; set; }
        public string EsConsolidada { get; set; }
        public string Clase { get; set; }
        public string PartidaGenerica { get; set; }
        public string PartidaEspecifica { get; set; }
        public string Partida { get; set; }
        public string UnidadMedida { get; set; }
        public string Producto { get; set; }
        public string Mes { get; set; }
        public string Componente { get; set; }
        /// <summary>
        /// Total is not derived here. A price of 12.50 and a quantity of 4 give 50.00 only if the
        /// filler multiplies them.
        /// </summary>
        public decimal Precio { get; set; }
        public int Cantidad { get; set; }
        public decimal Total { get; set; }
        /// <summary>
        /// Año is int here but short in Poa_ProductosAux below.
        /// </summary>
        public int Año { get; set; }
    }

    public partial class Poa_ProductosAux
    {
        public int IdProductos { get; set; }
        public string CapituloInterno { get; set; }
        public string Partida { get; set; }
        public string PartidaEspecifica { get; set; }
        public string PartidaGenerica { get; set; }
        public decimal Precio { get; set; }
        public string Productos { get; set; }
        public string Descripcion { get; set; }
        public string UnidadMedida { get; set; }
        public string ClaveCUCOP { get; set; }
        public short Año { get; set; }
        public int IdPartidas { get; set; }
    }
}
