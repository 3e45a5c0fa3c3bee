/*
 * Flat payroll configuration row. It covers alias, year, closed flag and payroll dates, the
 * template and its payment form, month and fortnight labels, ISR group with its own dates,
 * agreement and labor relation, and the integrated daily salary period.
 */
using System;

namespace Nova.Models
{
    public class vwConfiguracionNomina
    {
        public string AliasNomina { get; set; }
        public short Año { get; set; }
        public bool EsCerrada { get; set; }
        /// <summary>
        /// Two date ranges are kept: the payroll's own dates and, further down, the ISR dates.
        /// Nothing in this type ties the two together.
        /// </summary>
        public DateTime FechaInicioNomina { get; set; }
        public DateTime FechaTerminoNomina { get; set; }
        public Int16 IdIsrGrupo { get; set; }
        /// <summary>
        /// IdMesGeneracion and IdFormaPagoPlantilla are bytes, limited to 0 through 255. The other
        /// ids are shorts or an int.
        /// </summary>
        public byte IdMesGeneracion { get; set; }
        public int IdNomina { get; set; }
        public Int16 IdQuincenaMes { get; set; }
        public Int16 IdPlantillaNomina { get; set; }
        public string Plantilla { get; set; }
        public Int16 IdRelacionConvenioLaboral { get; set; }
        public Int16 IdParametroRelacionLaboral { get; set; }
        public short IdPeriodoNomina { get; set; }
        public byte IdFormaPagoPlantilla { get; set; }
        public string FormaPagoPlantilla { get; set; }
        public short IdMes { get; set; }
        public string QuincenaMes { get; set; }
        public string Mes { get; set; }
        public DateTime FechaInicioIsr { get; set; }
        public DateTime FechaTerminoIsr { get; set; }
        public string IsrGrupo { get; set; }
        public short IdConvenioLaboral { get; set; }
        public short IdPeriodoSalarioDiarioIntegrado { get; set; }
        public short IdRelacionLaboral { get; set; }
        public string RelacionLaboral { get; set; }
        public string ConvenioLaboral { get; set; }
        public string PeriodoSalarioDiarioIntegrado { get; set; }
        public short TotalQuincenas { get; set; }
        
        //Paramos saber si la plantilla de nomina está vigente o no por la fecha
        public bool EsVigentePlantillaNomina { get; set; }
    }
}
