/*
 * A flat record with only auto-properties and no behaviour. Each instance joins one payroll
 * concept line (Concepto, Importe, type and budget item) with the worker's payroll, payroll
 * period, ISR group, labour agreement, category, position, organisational unit, personal and
 * address details, and payment method. Since the concept columns sit beside the worker and period
 * columns, one IdNominaTrabajador can appear on many rows, one per concept. Nothing here checks
 * that the columns agree with each other.
 */
using System;

namespace Nova.Models
{
    public class vwNominaTrabajadorConcentrado
    {
        public string Concepto { get; set; }
        /// <summary>
        /// Importe and SubImporte are nullable decimals, so a missing amount stays null rather than
        /// 0. Code that sums them must treat null explicitly, for example with `?? 0m`.
        /// </summary>
        public decimal? Importe { get; set; }
        public decimal? SubImporte { get; set; }
        public string TipoConcepto { get; set; }
        public string SubTipoConcepto { get; set; }
        public string TipoCuota { get; set; }
        public string PartidaPresupuestal { get; set; }
        public long IdNominaTrabajador { get; set; }
        /// <summary>
        /// These rate and salary columns are non-nullable decimals, so an unset value reads as 0
        /// and cannot be told apart from a real zero.
        /// </summary>
        public decimal CostoPorHora { get; set; }
        public decimal CostoPorHoraExcedente { get; set; }
        public string CuentaBancaria { get; set; }
        /// <summary>
        /// Day and hour counts are shorts, so they range from -32768 to 32767.
        /// </summary>
        public short DiasEfectivosLaborados { get; set; }
        public bool EsDevolucion { get; set; }
        public short HorasEfectivasDeTrabajo { get; set; }
        public short HorasTrabajadas { get; set; }
        public short HorasTrabajasExcedentes { get; set; }
        /// <summary>
        /// Byte identifiers hold only 0 to 255. IdInstitucionFinanciera and IdFormaDePago are
        /// separate properties from IdInstitucion and IdFormaPago further down, and each one has to
        /// be set on its own.
        /// </summary>
        public byte IdInstitucionFinanciera { get; set; }
        public byte IdFormaDePago { get; set; }
        public int IdNomina { get; set; }
        public decimal SalarioBruto { get; set; }
        public decimal SalarioDiarioEfectivo { get; set; }
        public decimal SalarioDiarioEfectivoExcente { get; set; }
        public decimal SueldoNeto { get; set; }
        public string AliasNomina { get; set; }
        /// <summary>
        /// The year is a short here, unlike the int Año in ComprobantePago.
        /// </summary>
        public short Año { get; set; }
        public bool EsCerrada { get; set; }
        public DateTime FechaInicioNomina { get; set; }
        public DateTime FechaTerminoNomina { get; set; }
        public short IdIsrGrupo { get; set; }
        public byte IdMesGeneracion { get; set; }
        public int IdNominaConfiguracionNomina { get; set; }
        public short IdQuincenaMes { get; set; }
        public short IdPlantillaNomina { get; set; }
        public string Plantilla { get; set; }
        public short IdRelacionConvenioLaboralNomina { get; set; }
        public short IdPeriodoNomina { get; set; }
        public short IdMes { get; set; }
        public string QuincenaMes { get; set; }
        public string Mes { get; set; }
        public DateTime FechaInicioIsr { get; set; }
        public DateTime FechaTerminoIsr { get; set; }
        public string IsrGrupo { get; set; }
        public short IdConvenioLaboralNomina { get; set; }
        /// <summary>
        /// This identifier is a short, while IdPeriodoSalarioDiarioIntegradoNomina below is a
        /// string. Comparing the two means converting one of them, for example `short.Parse`.
        /// </summary>
        public short IdPeriodoSalarioDiarioIntegrado { get; set; }
        public short IdRelacionLaboral { get; set; }
        public string RelacionLaboralNomina { get; set; }
        public string ConvenioLaboralNomina { get; set; }
        public byte IdFormaPagoPlantilla { get; set; }
        public string FormaPagoPlantilla { get; set; }
        /// <summary>
        /// This identifier is a string, not a number, so it is compared as text.
        /// </summary>
        public string IdPeriodoSalarioDiarioIntegradoNomina { get; set; }
        public short TotalQuincenasNomina { get; set; }
        public bool EsVigentePlantillaNomina { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public bool EsCanceladoConvenio { get; set; }
        public bool EsComisionado { get; set; }
        public DateTime FechaInicioConvenioTrabajadorCategoria { get; set; }
        /// <summary>
        /// The end dates of the category assignment and of the agreement are nullable DateTime,
        /// while the start dates are not. A null end date is therefore possible, and date-range
        /// checks must handle it.
        /// </summary>
        public DateTime? FechaTerminoConvenioTrabajadorCategoria { get; set; }
        public short IdConvenioLaboralTrabajador { get; set; }
        public int IdDistribucionPlazaCategoria { get; set; }
        public short IdEstructuraOrganica { get; set; }
        public DateTime FechaInicioConvenio { get; set; }
        public DateTime? FechaTerminoConvenio { get; set; }
        public int IdTrabajador { get; set; }
        public int IdKardex { get; set; }
        public string CURP { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public DateTime FechaNacimiento { get; set; }
        public string Sexo { get; set; }
        public string RFC { get; set; }
        public string Calle { get; set; }
        /// <summary>
        /// The street numbers are non-nullable ints here, so an unset number reads as 0. The budget
        /// row class declares them as int? instead.
        /// </summary>
        public int NumeroInterior { get; set; }
        public int NumeroExterior { get; set; }
        public string Colonia { get; set; }
        /// <summary>
        /// Because the postal code is a decimal, leading zeros are not kept. For example, 01000 is
        /// stored as 1000 and needs padding to five digits when it is shown.
        /// </summary>
        public decimal CodigoPostal { get; set; }
        public short IdLocalidadVive { get; set; }
        public short IdMunicipioVive { get; set; }
        public short IdEstadoVive { get; set; }
        public string Telefono { get; set; }
        public string TelefonoCelular { get; set; }
        public string Pais { get; set; }
        public short IdLocalidadNacimiento { get; set; }
        public short IdMunicipioNacimiento { get; set; }
        public short IdEstadoNacimiento { get; set; }
        public DateTime FechaAsignacion { get; set; }
        public bool EsVacantePlaza { get; set; }
        public bool EsVigentePlaza { get; set; }
        public short IdCategoria { get; set; }
        public string Categoria { get; set; }
        public string ClaveCategoria { get; set; }
        public bool EsHomologado { get; set; }
        public short IdRelacionConvenioLaboral { get; set; }
        public string NombreEquivalencia { get; set; }
        public short IdConvenioLaboral { get; set; }
        /// <summary>
        /// IPSI is a short, like the other numeric fields in this block.
        /// </summary>
        public short IPSI { get; set; }
        public short IdRelacionLaboralCategoria { get; set; }
        public string ConvenioLaboral { get; set; }
        public string RelacionLaboral { get; set; }
        public string PeriodoSalarioDiarioIntegrado { get; set; }
        public short TotalQuincenas { get; set; }
        public string EstructuraOrganica { get; set; }
        /// <summary>
        /// IdInstitucion, InstitucionFinanciera, IdFormaPago and FormaDePago pair an identifier
        /// with its text. Nothing in this class keeps each pair consistent.
        /// </summary>
        public byte IdInstitucion { get; set; }
        public string InstitucionFinanciera { get; set; }
        public byte IdFormaPago { get; set; }
        public string FormaDePago { get; set; }
    }
}
