/*
 * Declares flat report rows: MIR report rows, a calendarized budget row with monthly quantities
 * and totals, and validation rows with indicator details and quarterly values. Each Admin type
 * repeats its base type's property list exactly, with no inheritance between them, so a new column
 * must be added to both. No type here computes anything. Every total or ratio is whatever the code
 * that fills the row puts in.
 */
namespace Nova.Models
{
    public partial class PoaReporteMir
    {
        /// <summary>
        /// The element type is a string, not an enum, so comparisons against it are textual.
        /// </summary>
        public string TipoElementoObjetivos { get; set; }
        public int Numero { get; set; }
        public string Objetivo { get; set; }
        public string Proyecto { get; set; }
        public string EstructuraOrganica { get; set; }
        public int Año { get; set; }
        public string ResumenNarrativo { get; set; }
        public string Indicador { get; set; }
        public string Numerador { get; set; }
        public string Denominador { get; set; }
        public string FuentesMediosVerificacion { get; set; }
        public string Supuestos { get; set; }
        /// <summary>
        /// OrdenMir is a key for sorting the report rows, but nothing here orders them.
        /// </summary>
        public int OrdenMir { get; set; }
        public int IdTrabajador { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaIndicadores { get; set; }
        public string NombreCompleto { get; set; }
        /// <summary>
        /// This Id is a string, unlike the int Id fields above, so it holds its value as text.
        /// </summary>
        public string IdEstructuraOrganicaFirmaDirectores { get; set; }
        public string NombreCompletoFirmadirectores { get; set; }
        public string EstructuraOrganicaFirmaDirectores { get; set; }
    }

    public partial class PoaReporteMirAdmin
    {
        /// <summary>
        /// Has the same nineteen properties, in the same order, as PoaReporteMir. The two types
        /// share no base class, so one cannot be assigned to the other.
        /// </summary>
        public string TipoElementoObjetivos { get; set; }
        public int Numero { get; set; }
        public string Objetivo { get; set; }
        public string Proyecto { get; set; }
        public string EstructuraOrganica { get; set; }
        public int Año { get; set; }
        public string ResumenNarrativo { get; set; }
        public string Indicador { get; set; }
        public string Numerador { get; set; }
        public string Denominador { get; set; }
        public string FuentesMediosVerificacion { get; set; }
        public string Supuestos { get; set; }
        public int OrdenMir { get; set; }
        public int IdTrabajador { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaIndicadores { get; set; }
        public string NombreCompleto { get; set; }
        public string IdEstructuraOrganicaFirmaDirectores { get; set; }
        public string NombreCompletoFirmadirectores { get; set; }
        public string EstructuraOrganicaFirmaDirectores { get; set; }
    }

    public partial class PoaReportePresupuestoCalendarizado
    {
        /// <summary>
        /// Each row is one year, area, project, indicator and product, with a quantity and a total
        /// for each month.
        /// </summary>
        public int Año { get; set; }
        public string EstructuraOrganica { get; set; }
        public string Proyecto { get; set; }
        public string Indicador { get; set; }
        public string Productos { get; set; }
        /// <summary>
        /// PrecioProducto is decimal, but the monthly totals and TotalImporte are int, so a
        /// fractional amount has to be converted before it is stored in them.
        /// </summary>
        public decimal PrecioProducto { get; set; }
        /// <summary>
        /// Monthly quantities run from Enero to Dic, and only the first month is spelled out in
        /// full.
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
        /// TotalProductos is not derived from the twelve quantities here. If a row has 2 in each
        /// month, it reads 24 only when the code filling it sums them.
        /// </summary>
        public int TotalProductos { get; set; }
        public int EneroTotal { get; set; }
        public int FebTotal { get; set; }
        public int MarTotal { get; set; }
        public int AbrTotal { get; set; }
        public int MayTotal { get; set; }
        public int JunTotal { get; set; }
        public int JulTotal { get; set; }
        public int AgoTotal { get; set; }
        public int SepTotal { get; set; }
        public int OctTotal { get; set; }
        public int NovTotal { get; set; }
        public int DicTotal { get; set; }
        /// <summary>
        /// TotalImporte is likewise not computed from the monthly totals.
        /// </summary>
        public int TotalImporte { get; set; }
    }

    public partial class PoaReporteValidar
    {
        	/// <summary>
        	/// Extends the MIR report columns with indicator attributes, a baseline, an annual
        	/// target, the component it feeds and quarterly values. It drops
        	/// FuentesMediosVerificacion and Supuestos.
        	/// </summary>
        	public string TipoElementoObjetivos{get;set;}
	        public int Numero{get;set;}
	        public string Objetivo{get;set;}
	        public string Proyecto{get;set;}
	        public string EstructuraOrganica{get;set;}
	        public int Año{get;set;}
	        public string ResumenNarrativo{get;set;}
	        public string Indicador{get;set;}
	        public string Numerador{get;set;}
	        public string Denominador{get;set;}
	        public string UnidadMedidaIndicador{get;set;}
	        public string DimensionIndicador{get;set;}
	        public string FrecuenciaMedicion{get;set;}
	        public string SentidoIndicador{get;set;}
	        public string TipoIndicador{get;set;}
            /// <summary>
            /// LineaBase is a double beside two int parts, and nothing keeps them in step. A
            /// numerator of 3 and a denominator of 4 give 0.75 only if the filler divides them, and
            /// a zero denominator is left for the filler to handle.
            /// </summary>
            public int LineaBaseNumerador { get; set; }
            public int LineaBaseDenominador { get; set; }
            public double LineaBase { get; set; }
            /// <summary>
            /// MetaAnual and its numerator and denominator follow the same rule as the baseline.
            /// </summary>
            public double MetaAnual { get; set; }
            public int MetaAnualNumerador { get; set; }
            public int MetaAnualDenominador { get; set; }
            public int IdIndicadores { get; set; }
            public int IdIndicadorComponente { get; set; }
            public string AlimentaComponente { get; set; }
            public string ResumenNarrativoActividad { get; set; }
            public int OrdenMir { get; set; }
            public int IdTrabajador { get; set; }

            public string NombreCompleto { get; set; }
            /// <summary>
            /// IdCalendarioElemento is a string despite its name, so it cannot be compared with int
            /// keys without a conversion.
            /// </summary>
            public string IdCalendarioElemento { get; set; }
            /// <summary>
            /// Four quarterly ints, with no total across the quarters stored.
            /// </summary>
            public int PrimerTrimestre { get; set; }
            public int SegundoTrimestre { get; set; }
            public int TercerTrimestre { get; set; }
            public int CuartoTrimestre { get; set; }
            public int IdConvenioLaboralTrabajadorCategoriaIndicadores { get; set; }
            public string IdEstructuraOrganicaFirmaDirectores { get; set; }
            public string NombreCompletoFirmadirectores { get; set; }
            public string EstructuraOrganicaFirmaDirectores { get; set; }
    }
    public partial class PoaReporteValidarAdmin
    {
        /// <summary>
        /// Has the same property list as PoaReporteValidar, in the same order, with no shared base
        /// type.
        /// </summary>
        public string TipoElementoObjetivos { get; set; }
        public int Numero { get; set; }
        public string Objetivo { get; set; }
        public string Proyecto { get; set; }
        public string EstructuraOrganica { get; set; }
        public int Año { get; set; }
        public string ResumenNarrativo { get; set; }
        public string Indicador { get; set; }
        public string Numerador { get; set; }
        public string Denominador { get; set; }
        public string UnidadMedidaIndicador { get; set; }
        public string DimensionIndicador { get; set; }
        public string FrecuenciaMedicion { get; set; }
        public string SentidoIndicador { get; set; }
        public string TipoIndicador { get; set; }
        public int LineaBaseNumerador { get; set; }
        public int LineaBaseDenominador { get; set; }
        public double LineaBase { get; set; }
        public double MetaAnual { get; set; }
        public int MetaAnualNumerador { get; set; }
        public int MetaAnualDenominador { get; set; }
        public int IdIndicadores { get; set; }
        public int IdIndicadorComponente { get; set; }
        public string AlimentaComponente { get; set; }
        public string ResumenNarrativoActividad { get; set; }
        public int OrdenMir { get; set; }
        public int IdTrabajador { get; set; }

        public string NombreCompleto { get; set; }
        public string IdCalendarioElemento { get; set; }
        public int PrimerTrimestre { get; set; }
        public int SegundoTrimestre { get; set; }
        public int TercerTrimestre { get; set; }
        public int CuartoTrimestre { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaIndicadores { get; set; }

        public string IdEstructuraOrganicaFirmaDirectores { get; set; }
        public string NombreCompletoFirmadirectores { get; set; }
        public string EstructuraOrganicaFirmaDirectores { get; set; }
    }
}
