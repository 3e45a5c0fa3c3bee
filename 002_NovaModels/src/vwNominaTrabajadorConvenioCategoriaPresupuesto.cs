/*
 * A flat record with only auto-properties. It repeats the worker, payroll, period, ISR group,
 * agreement, category, position and address columns of the concentrated payroll row, but it has no
 * concept or amount columns. Instead it adds hour and salary figures: interim hours, the
 * integrated daily salary, the taxable base and net pay. Each instance describes one worker's
 * payroll entry as a whole, not one concept line. There is no behaviour and no validation.
 */
using System;

namespace Nova.Models
{
    public class vwNominaTrabajadorConvenioCategoriaPresupuesto
    {
        public long IdNominaTrabajador { get; set; }
        public decimal CostoPorHora { get; set; }
        public decimal CostoPorHoraExcedente { get; set; }
        /// <summary>
        /// The account number is kept as text under the name NumeroCuenta, where the concentrated
        /// row uses CuentaBancaria. Mapping between the two classes has to pair these names by
        /// hand.
        /// </summary>
        public string NumeroCuenta { get; set; }
        public short DiasEfectivosLaborados { get; set; }
        public bool EsDevolucion { get; set; }
        public short HorasEfectivasDeTrabajo { get; set; }
        public short HorasTrabajadas { get; set; }
        public short HorasTrabajasExcedentes { get; set; }
        /// <summary>
        /// HorasInterinas exists only in this class. Like the other hour counts it is a short, with
        /// a range of -32768 to 32767.
        /// </summary>
        public short HorasInterinas { get; set; }
        public byte IdFormaDePago { get; set; }
        public int IdNomina { get; set; }
        public decimal SalarioBruto { get; set; }
        /// <summary>
        /// The integrated daily salary and the taxable base are non-nullable decimals, so an unset
        /// value reads as 0.
        /// </summary>
        public decimal SalarioDiarioIntegrado { get; set; }
        public decimal BaseGravable { get; set; }
        public decimal SueldoNeto { get; set; }
        public string AliasNomina { get; set; }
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
        public short IdPeriodoSalarioDiarioIntegrado { get; set; }
        public short IdRelacionLaboral { get; set; }
        public string RelacionLaboralNomina { get; set; }
        public string ConvenioLaboralNomina { get; set; }
        public byte IdFormaPagoPlantilla { get; set; }
        public string FormaPagoPlantilla { get; set; }
        /// <summary>
        /// This is a string, while the similarly named IdPeriodoSalarioDiarioIntegrado is a short,
        /// so comparing them needs a conversion.
        /// </summary>
        public string IdPeriodoSalarioDiarioIntegradoNomina { get; set; }
        public short TotalQuincenasNomina { get; set; }
        public bool EsVigentePlantillaNomina { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public bool EsCanceladoConvenio { get; set; }
        public bool EsComisionado { get; set; }
        public DateTime FechaInicioConvenioTrabajadorCategoria { get; set; }
        /// <summary>
        /// Both termination dates are nullable, so an open-ended assignment or agreement can carry
        /// null here.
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
        /// The street numbers are nullable here, unlike the non-nullable ints in the concentrated
        /// row. Copying from this class to that one needs a default, for example `?? 0`.
        /// </summary>
        public int? NumeroInterior { get; set; }
        public int? NumeroExterior { get; set; }
        public string Colonia { get; set; }
        /// <summary>
        /// Because the postal code is a decimal, a code such as 01000 is held as 1000.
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
        public short IPSI { get; set; }
        public short IdRelacionLaboralCategoria { get; set; }
        public string ConvenioLaboral { get; set; }
        public string RelacionLaboral { get; set; }
        public string PeriodoSalarioDiarioIntegrado { get; set; }
        public short TotalQuincenas { get; set; }
        public string EstructuraOrganica { get; set; }
        /// <summary>
        /// This class has an identifier and a text for the payment method, but it has no financial
        /// institution identifier.
        /// </summary>
        public byte IdFormaPago { get; set; }
        public string FormaDePago { get; set; }
    }
}
