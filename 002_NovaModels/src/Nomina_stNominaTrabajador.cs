/*
 * Holds one per-worker payroll row as plain settable properties: money as decimal, day and hour
 * counts as short or int, flags as bool, and two virtual navigations to related entities. No
 * member computes or checks anything, so agreement between fields is up to whoever fills them.
 */
namespace Nova.Models
{
    using System;
    
    // Columnas y navegaciones; las listas y métodos del cálculo de nómina son otra parte parcial
    public partial class Nomina_stNominaTrabajador
    {
        /// <summary>
        /// Declared long, while IdNomina and the other ids here are int or short, so any variable
        /// or column that receives it must be 64-bit.
        /// </summary>
        public long IdNominaTrabajador { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public int IdNomina { get; set; }
        public short IdNominaTrabajadorEstatus { get; set; }
        public decimal BaseGravable { get; set; }
        public decimal CantidadSubsidioEmpleoMensual { get; set; }
        public string CicloEscolar { get; set; }
        public decimal CostoEficienciaExcedente { get; set; }
        public decimal CostoEficienciaJornada { get; set; }
        public decimal CostoMaterialDidactico { get; set; }
        public decimal CostoMaterialDidacticoExcedente { get; set; }
        public decimal CostoPorHora { get; set; }
        public decimal CostoPorHoraExcedente { get; set; }
        public decimal CostoPorHorasInterinas { get; set; }
        public int DiasDeAjuste { get; set; }
        /// <summary>
        /// Day counts mix types: DiasEfectivosLaborados, DiasIncapacidadImss and DiasPagados are
        /// short (up to 32767), while DiasDeAjuste, DiasFaltas and DiasRetencion are int, so
        /// assigning an int result to a short one needs an explicit cast.
        /// </summary>
        public short DiasEfectivosLaborados { get; set; }
        public int DiasFaltas { get; set; }
        public short DiasIncapacidadImss { get; set; }
        public short DiasPagados { get; set; }
        public int DiasRetencion { get; set; }
        public bool EsAlta { get; set; }
        public bool EsHorarioAnterior { get; set; }
        public bool EsMedioRecibo { get; set; }
        /// <summary>
        /// FechaIngreso, PercepcionesAdicionales and SueldoTabular are the only nullable value-type
        /// properties here, so readers must check HasValue; the other decimals read as 0 when never
        /// set.
        /// </summary>
        public Nullable<System.DateTime> FechaIngreso { get; set; }
        public int HorasEfectivasDeTrabajo { get; set; }
        public int HorasExcedentes { get; set; }
        public short HorasFaltas { get; set; }
        public int HorasInterinas { get; set; }
        public int HorasSemanaMes { get; set; }
        public int HorasSemanaMesTrabajadas { get; set; }
        public int HorasTrabajadasExcedentes { get; set; }
        public int HorasTrabajadasInterinas { get; set; }
        public decimal Isr { get; set; }
        public decimal MaterialDidacticoDiario { get; set; }
        public decimal Obrero_IMSS { get; set; }
        public decimal Obrero_RCV { get; set; }
        public Nullable<decimal> PercepcionesAdicionales { get; set; }
        public decimal QuinquenioDiario { get; set; }
        public decimal SalarioBrutoGravable { get; set; }
        public decimal SalarioDiarioIntegrado { get; set; }
        public decimal SueldoBruto { get; set; }
        public decimal SueldoBrutoQuinquenioDiario { get; set; }
        public decimal SueldoDiario { get; set; }
        public decimal SueldoMonedero { get; set; }
        public decimal SueldoNeto { get; set; }
        public Nullable<decimal> SueldoTabular { get; set; }
        public decimal SueldoTransferencia { get; set; }
        public decimal SumaPercepcionesVariables { get; set; }
        public decimal TotalDeducciones { get; set; }
    
        /// <summary>
        /// These navigations are virtual, so a derived proxy class can override them.
        /// </summary>
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual Nomina_stNomina Nomina_stNomina { get; set; }
    }
}
