/*
 * Holds three flat row shapes for worker credits. vwCreditosFonacotVigentes and
 * vwCreditosInfonavitVigentes declare the same properties with the same types. vwCreditoTrabajador
 * widens a credit with its deduction, payroll line, payroll configuration, agreement, plaza,
 * category and personal data. In that class, every value-type property is nullable except
 * IdCreditoTrabajador, IdTipoCredito, IdDeduccion and the two start dates.
 */
using System;

namespace Nova.Models
{
    /// <summary>
    /// Credit row with worker name, status and agreement, the discount bases, dates, amount,
    /// installments and balance, and flags for applied, to-be-returned and already-returned.
    /// </summary>
    public class vwCreditosFonacotVigentes
    {
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public string EstatusTrabajador { get; set; }
        public string RelacionConvenioLaboral { get; set; }
        public int IdCreditoTrabajador { get; set; }
        public int IdTrabajador { get; set; }
        public Int16 IdTipoCredito { get; set; }
        /// <summary>
        /// VecesSalarioMinimo, CuotaFija and Porcentaje may each be null on its own, and nothing in
        /// the type requires any particular one of them to be set.
        /// </summary>
        public Nullable<decimal> VecesSalarioMinimo { get; set; }
        public Nullable<decimal> CuotaFija { get; set; }
        public Nullable<decimal> Porcentaje { get; set; }
        public DateTime FechaInicioCredito { get; set; }
        public DateTime FechaInicioDescuento { get; set; }
        /// <summary>
        /// A lifted comparison such as FechaTermino &lt; DateTime.Today is false when FechaTermino
        /// is null, so an open-ended credit never compares as past.
        /// </summary>
        public Nullable<DateTime> FechaTermino { get; set; }
        public Nullable<decimal> ImporteCredito { get; set; }
        /// <summary>
        /// Installment counts are nullable shorts, so Parcialidades - ParcialidadesPagadas is null
        /// if either is null. For example, 12 and 5 give 7, but 12 and null give null.
        /// </summary>
        public Nullable<Int16> Parcialidades { get; set; }
        public Nullable<decimal> Saldo { get; set; }
        public Nullable<Int16> ParcialidadesPagadas { get; set; }
        public string NumeroCredito { get; set; }
        public string IdEmpleado { get; set; }
        public string NoFonacot { get; set; }
        public Int16 IdCreditoTipoDescuento { get; set; }
        public bool EsAplicado { get; set; }
        public bool EsParaDevolucion { get; set; }
        public bool EsYaDevuelto { get; set; }
        public string TipoCredito { get; set; }

    }

    /// <summary>
    /// Same properties and types as vwCreditosFonacotVigentes, including NoFonacot. Only the class
    /// name differs.
    /// </summary>
    public class vwCreditosInfonavitVigentes
    {
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public string EstatusTrabajador { get; set; }
        public string RelacionConvenioLaboral { get; set; }
        public int IdCreditoTrabajador { get; set; }
        public int IdTrabajador { get; set; }
        public Int16 IdTipoCredito { get; set; }
        public Nullable<decimal> VecesSalarioMinimo { get; set; }
        public Nullable<decimal> CuotaFija { get; set; }
        public Nullable<decimal> Porcentaje { get; set; }
        public DateTime FechaInicioCredito { get; set; }
        public DateTime FechaInicioDescuento { get; set; }
        public Nullable<DateTime> FechaTermino { get; set; }
        public Nullable<decimal> ImporteCredito { get; set; }
        public Nullable<Int16> Parcialidades { get; set; }
        public Nullable<decimal> Saldo { get; set; }
        public Nullable<Int16> ParcialidadesPagadas { get; set; }
        public string NumeroCredito { get; set; }
        public string IdEmpleado { get; set; }
        public string NoFonacot { get; set; }
        public Int16 IdCreditoTipoDescuento { get; set; }
        public bool EsAplicado { get; set; }
        public bool EsParaDevolucion { get; set; }
        public bool EsYaDevuelto { get; set; }
        public string TipoCredito { get; set; }

    }

    /// <summary>
    /// One credit row joined with its deduction, payroll line, payroll configuration, the worker's
    /// agreement, plaza and category, and personal data, nearly all of it nullable.
    /// </summary>
    public class vwCreditoTrabajador
    {
        public int IdCreditoTrabajador { get; set; }
        public Int16 IdTipoCredito { get; set; }
        public Nullable<decimal> VecesSalarioMinimo { get; set; }
        public Nullable<decimal> CuotaFija { get; set; }
        public Nullable<decimal> Porcentaje { get; set; }
        public DateTime FechaInicioCredito { get; set; }
        public DateTime FechaInicioDescuento { get; set; }
        public Nullable<DateTime> FechaTermino { get; set; }
        public Nullable<decimal> ImporteCredito { get; set; }
        public Nullable<Int16> Parcialidades { get; set; }
        public Nullable<decimal> Saldo { get; set; }
        public string Deduccion { get; set; }
        /// <summary>
        /// IdDeduccion is non-nullable, so each row must carry a deduction id even when the payroll
        /// columns after it are empty.
        /// </summary>
        public Int16 IdDeduccion { get; set; }
        /// <summary>
        /// The columns from ImporteNominaCredito to SueldoNeto, with IdNominaTrabajador, are all
        /// nullable, so a credit row can be held with every one of them empty.
        /// </summary>
        public Nullable<decimal> ImporteNominaCredito { get; set; }
        public Nullable<long> IdNominaTrabajador { get; set; }
        public Nullable<decimal> CostoPorHora { get; set; }
        public Nullable<decimal> CostoPorHoraExcedente { get; set; }
        public string NumeroCuenta { get; set; }
        public Nullable<Int16> DiasEfectivosLaborados { get; set; }
        public Nullable<bool> EsDevolucion { get; set; }
        public Nullable<short> HorasEfectivasDeTrabajo { get; set; }
        public Nullable<short> HorasTrabajadas { get; set; }
        public Nullable<short> HorasTrabajasExcedentes { get; set; }
        /// <summary>
        /// IdFormaDePago and IdMesGeneracion are nullable bytes, limited to 0 through 255 when set.
        /// </summary>
        public Nullable<byte> IdFormaDePago { get; set; }
        /// <summary>
        /// IdNomina and IdNominaConfiguracionNomina are separate columns, and nothing in this type
        /// keeps them equal.
        /// </summary>
        public Nullable<int> IdNomina { get; set; }
        public Nullable<decimal> SalarioBruto { get; set; }
        public Nullable<decimal> BaseGravable { get; set; }
        public Nullable<decimal> SalarioDiarioIntegrado { get; set; }
        public Nullable<decimal> SueldoNeto { get; set; }
        /// <summary>
        /// AliasNomina through EsVigentePlantillaNomina repeat most of vwConfiguracionNomina's
        /// columns as nullable types. Several carry a Nomina suffix to stay apart from same-named
        /// columns later on, as IdRelacionConvenioLaboralNomina beside IdRelacionConvenioLaboral.
        /// </summary>
        public string AliasNomina { get; set; }
        public Nullable<short> Año { get; set; }
        /// <summary>
        /// EsCerrada and EsVigentePlantillaNomina are bool? here, so a test must be written as
        /// row.EsCerrada == true. A bare if (row.EsCerrada) does not compile.
        /// </summary>
        public Nullable<bool> EsCerrada { get; set; }
        public Nullable<DateTime> FechaInicioNomina { get; set; }
        public Nullable<DateTime> FechaTerminoNomina { get; set; }
        public Nullable<Int16> IdIsrGrupo { get; set; }
        public Nullable<byte> IdMesGeneracion { get; set; }
        public Nullable<int> IdNominaConfiguracionNomina { get; set; }
        public Nullable<Int16> IdQuincenaMes { get; set; }
        public Nullable<Int16> IdPlantillaNomina { get; set; }
        public string Plantilla { get; set; }
        public Nullable<Int16> IdRelacionConvenioLaboralNomina { get; set; }
        public Nullable<short> IdPeriodoNomina { get; set; }
        public Nullable<short> IdMes { get; set; }
        public string QuincenaMes { get; set; }
        public string Mes { get; set; }
        public Nullable<DateTime> FechaInicioIsr { get; set; }
        public Nullable<DateTime> FechaTerminoIsr { get; set; }
        public string IsrGrupo { get; set; }
        public Nullable<short> IdConvenioLaboralNomina { get; set; }
        public Nullable<short> IdPeriodoSalarioDiarioIntegrado { get; set; }
        public string RelacionLaboralNomina { get; set; }
        public string ConvenioLaboralNomina { get; set; }
        public string IdPeriodoSalarioDiarioIntegradoNomina { get; set; }
        public Nullable<short> TotalQuincenasNomina { get; set; }
        public Nullable<bool> EsVigentePlantillaNomina { get; set; }
        public Nullable<bool> EsCanceladoConvenio { get; set; }
        public Nullable<bool> EsComisionado { get; set; }
        public Nullable<DateTime> FechaInicioConvenioTrabajadorCategoria { get; set; }
        public Nullable<DateTime> FechaTerminoConvenioTrabajadorCategoria { get; set; }
        public Nullable<short> IdConvenioLaboralTrabajador { get; set; }
        public Nullable<int> IdDistribucionPlazaCategoria { get; set; }
        public Nullable<short> IdEstructuraOrganica { get; set; }
        public Nullable<DateTime> FechaInicioConvenio { get; set; }
        public Nullable<DateTime> FechaTerminoConvenio { get; set; }
        /// <summary>
        /// IdTrabajador and IdKardex are nullable ints, so matching this row to a worker must
        /// handle a missing id.
        /// </summary>
        public Nullable<int> IdTrabajador { get; set; }
        public Nullable<int> IdKardex { get; set; }
        public string CURP { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public Nullable<DateTime> FechaNacimiento { get; set; }
        public string Sexo { get; set; }
        public string RFC { get; set; }
        public string Calle { get; set; }
        /// <summary>
        /// NumeroInterior and NumeroExterior are nullable ints, so only whole numbers fit, and a
        /// value such as 12-B cannot be held.
        /// </summary>
        public Nullable<int> NumeroInterior { get; set; }
        public Nullable<int> NumeroExterior { get; set; }
        public string Colonia { get; set; }
        /// <summary>
        /// CodigoPostal is a decimal, which keeps no leading zeros: 01000 is held as 1000 and needs
        /// padding to show as written.
        /// </summary>
        public Nullable<decimal> CodigoPostal { get; set; }
        public Nullable<short> IdLocalidadVive { get; set; }
        public Nullable<Int16> IdMunicipioVive { get; set; }
        public Nullable<short> IdEstadoVive { get; set; }
        public string Telefono { get; set; }
        public string TelefonoCelular { get; set; }
        public string Pais { get; set; }
        public Nullable<short> IdLocalidadNacimiento { get; set; }
        public Nullable<Int16> IdMunicipioNacimiento { get; set; }
        public Nullable<short> IdEstadoNacimiento { get; set; }
        public Nullable<DateTime> FechaAsignacion { get; set; }
        public Nullable<bool> EsVacantePlaza { get; set; }
        public Nullable<bool> EsVigentePlaza { get; set; }
        /// <summary>
        /// The block from IdCategoria to CuentaContable repeats agreement and relation names
        /// without the Nomina suffix. These values come from the category side, separate from the
        /// suffixed payroll columns above.
        /// </summary>
        public Nullable<Int16> IdCategoria { get; set; }
        public string Categoria { get; set; }
        public string ClaveCategoria { get; set; }
        public Nullable<bool> EsHomologado { get; set; }
        public Nullable<Int16> IdRelacionConvenioLaboral { get; set; }
        public string NombreEquivalencia { get; set; }
        public Nullable<Int16> IdConvenioLaboral { get; set; }
        public Nullable<short> IPSI { get; set; }
        public Nullable<short> IdRelacionLaboralCategoria { get; set; }
        public string ConvenioLaboral { get; set; }
        public string RelacionLaboral { get; set; }
        public string PeriodoSalarioDiarioIntegrado { get; set; }
        public Nullable<short> TotalQuincenas { get; set; }
        public string CuentaContable { get; set; }
    }
}
