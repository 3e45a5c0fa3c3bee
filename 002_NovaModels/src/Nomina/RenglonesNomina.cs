/*
 * Plain data rows with no logic, which the payroll calculation builds for each worker. They cover
 * perceptions, deductions, variables, absences, credits, pensions, illness control, schedules
 * used, bonus inputs, day adjustments and credit adjustment factors. Many rows carry
 * IdConvenioLaboralTrabajadorCategoria, so rows from different category assignments of one worker
 * stay apart. Dates are nullable wherever a row may lack them. HorariosVigenteAnterior groups
 * NominaHorariosDocentesDetalle rows, and Nomina_stNominaTrabajador sums and groups several of
 * these types in its helper methods.
 */
using System;
using System.Collections.Generic;

namespace Nova.Models.Nomina
{
    // Renglones del cálculo de nómina por trabajador (en memoria; los calculadores los agregan a las
    // listas de Nomina_stNominaTrabajador y quien corre la nómina los graba en sus tablas)

    public class PercepcionesNominaTrabajador
    {
        /// <summary>
        /// Category assignment this perception belongs to. Together with IdTrabajador, it lets one
        /// worker hold rows for several assignments.
        /// </summary>
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public int IdTrabajador { get; set; }
        public int IdNomina { get; set; }
        public short IdPlantillaNominaPercepcion { get; set; }
        public short IdPercepcion { get; set; }
        public string Percepcion { get; set; }
        public string Concepto { get; set; }
        public string Tipo { get; set; }
        /// <summary>
        /// The value that Nomina_stNominaTrabajador.Suma adds up for perception lists.
        /// </summary>
        public decimal Importe { get; set; }
        public bool EsGrabable { get; set; }
        public bool EsPrevisionSocial { get; set; }
        public bool EsVariable { get; set; }
        public bool EsImprimibleRecibo { get; set; }
        public bool EsDevolucionFaltas { get; set; }
        public bool EsAjusteHorasExcedentes { get; set; }
        public bool EsAjusteHorasInterinas { get; set; }
        public bool TratamientoEspecialIncapacidadesSueldoIsr { get; set; }
    }

    public class DeduccionesNominaTrabajador
    {
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public int IdNomina { get; set; }
        public short IdPlantillaNominaDeduccion { get; set; }
        public string Concepto { get; set; }
        /// <summary>
        /// The only field that Suma reads for deduction lists.
        /// </summary>
        public decimal Importe { get; set; }
        public bool EsImprimibleRecibo { get; set; }
    }

    public class VariablesNominaTrabajador
    {
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public int IdTrabajador { get; set; }
        /// <summary>
        /// Long key of the incidence that produced this variable amount.
        /// </summary>
        public long IdIncidenciaTrabajador { get; set; }
        public string Concepto { get; set; }
        public string ConceptoExtra { get; set; }
        public decimal Importe { get; set; }
    }

    public class FaltasTrabajador
    {
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public int IdTrabajador { get; set; }
        public long IdIncidenciaTrabajador { get; set; }
        public short IdDeduccion { get; set; }
        public string Deduccion { get; set; }
        public decimal Importe { get; set; }
    }

    public class CreditosTrabajador
    {
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public int IdCreditoTrabajador { get; set; }
        public string Concepto { get; set; }
        public decimal Importe { get; set; }
        /// <summary>
        /// Balance kept beside Importe. Suma over credit lists adds only Importe, never Saldo.
        /// </summary>
        public decimal Saldo { get; set; }
        public int ParcialidadesPagadas { get; set; }
        public bool EsAjuste { get; set; }
        public bool EsAjustetSaldoInsuficiente { get; set; }
        public bool Terminar { get; set; }
        /// <summary>
        /// Nullable, so a credit row may carry no end date.
        /// </summary>
        public DateTime? FechaTermino { get; set; }
        public string Motivo { get; set; }
    }

    public class PensionesTrabajador
    {
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public int IdPensionTrabajador { get; set; }
        public string Concepto { get; set; }
        public decimal Importe { get; set; }
    }

    public class EnfermedadControl
    {
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public long IdIncidenciaTrabajador { get; set; }
        public long IdIncidenciaTrabajadorCalculo { get; set; }
        public string QuincenaMes { get; set; }
        public int DiasPagados40 { get; set; }
    }

    public class NominaNominaHorariosDocentes
    {
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public long IdHorarioNominaDocente { get; set; }
    }

    // Periodo de pago de una carga horaria dentro de la quincena
    public class CargasHorariasPeriodoTiempo
    {
        public DateTime? FechaInicioPago { get; set; }
        public DateTime? FechaFinalPago { get; set; }
        public int Dias { get; set; }
        public int? Horas { get; set; }
        public int? HorasClub { get; set; }
        public bool Aplicado { get; set; }
        public bool empiezadespuesdelinicioqna { get; set; }
        public bool terminaantesdelterminoqna { get; set; }
    }

    // Horario del docente que rige la quincena (el vigente o, si no hay, el anterior)
    public class HorariosVigenteAnterior
    {
        public bool TieneHorario { get; set; }
        public bool HorarioVigente { get; set; }
        /// <summary>
        /// Starts as an empty list, so readers can enumerate it without a null check unless someone
        /// assigns null.
        /// </summary>
        public List<NominaHorariosDocentesDetalle> NominaHorariosDocentesDetalle { get; set; } = new List<NominaHorariosDocentesDetalle>();
    }

    public class AguinaldoTrabajadores
    {
        public int IdTrabajador { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public string RelacionConvenioLaboral { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaTermino { get; set; }
        /// <summary>
        /// Short here but int in TrabajadorNominaParaAguinaldo, so copying a value from that type
        /// into this one needs an explicit cast.
        /// </summary>
        public short DiasEfectivosLaborados { get; set; }
        public decimal SueldoBrutoQuinquenioDiario { get; set; }
        public decimal SueldoBrutoQuinquenioDiarioDocente { get; set; }
    }

    public class TrabajadorNominaParaAguinaldo
    {
        public int IdTrabajador { get; set; }
        public string RelacionConvenioLaboral { get; set; }
        /// <summary>
        /// Together with IdTrabajador, these two dates form the grouping key in
        /// ObtenerResumenQuincenal. Rows of one fortnight group together only if their dates match
        /// exactly.
        /// </summary>
        public DateTime FechaInicio { get; set; }
        public DateTime FechaTermino { get; set; }
        /// <summary>
        /// ObtenerResumenQuincenal keeps the largest of these values for each worker and fortnight.
        /// </summary>
        public int DiasEfectivosLaborados { get; set; }
        public decimal Importe { get; set; }
    }

    public class ResumenNominaQuincenal
    {
        public int IdTrabajador { get; set; }
        /// <summary>
        /// Filled with the maximum of the grouped DiasEfectivosLaborados, not their sum.
        /// </summary>
        public int DiasTrabajados { get; set; }
    }

    public class AjustesDiasCalendarioTrabajador
    {
        public DateTime FechaInicio { get; set; }
        public DateTime FechaTermino { get; set; }
        public decimal SueldoDiario { get; set; }
    }

    public class PartesProporcionalesUltimoContrato
    {
        public int IdTrabajador { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
    }

    public class CreditosAjustesFactor
    {
        public decimal Importe { get; set; }
        public DateTime FechaInicio { get; set; }
        /// <summary>
        /// All three are nullable, so a factor row may hold any mix of a fixed quota, a
        /// minimum-wage multiple and a percentage.
        /// </summary>
        public decimal? CuotaFija { get; set; }
        public decimal? VecesSalarioMinimo { get; set; }
        public decimal? Porcentaje { get; set; }
    }
}

namespace Nova.Models.Prenomina
{
    // Salario diario de un docente para prima y partes proporcionales
    public class SalariosDiarioDocentesParaPrima
    {
        public int IdTrabajador { get; set; }
        public decimal Importe { get; set; }
        public decimal ImporteSinMatQuin { get; set; }
    }
}

namespace Nova.Models
{
    // Una clase de un horario docente de nómina
    public class NominaHorariosDocentesDetalle
    {
        /// <summary>
        /// Same name and long type as the key in NominaNominaHorariosDocentes, which lists the
        /// schedules a payroll used.
        /// </summary>
        public long IdHorarioNominaDocente { get; set; }
        public int? IdCicloEscolar { get; set; }
        public string TipoHoras { get; set; }
        public int? Horas { get; set; }
        /// <summary>
        /// Start and end times are strings, so any comparison or parsing is left to the code that
        /// reads them.
        /// </summary>
        public string HoraInicio { get; set; }
        public string HoraFinal { get; set; }
        public DateTime? FechaInicioPago { get; set; }
        public DateTime? FechaFinalPago { get; set; }
        /// <summary>
        /// Nullable here but a plain bool in CargasHorariasPeriodoTiempo, so a null must be mapped
        /// when copying between them.
        /// </summary>
        public bool? Aplicado { get; set; }
    }
}
