/*
 * Extends the payroll-worker row with in-memory state for one calculation run. It holds flags
 * about the run, the result lists the calculators fill, and the templates, catalogs and worker
 * data they read. Every list starts empty and the antigüedad and schedule holders start as empty
 * objects. Single references such as ctUMA, ctUMI, SalarioMinimoDF, ParametrosRelacionLaboral and
 * TrabajadorSelccionado stay null until assigned. Nomina and Nomina_stNomina are one reference, so
 * assigning either changes both. The helper methods read only their arguments, except
 * DiasBimestre, which needs Nomina_stNomina set first.
 */
using Nova.Models.Nomina;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nova.Models
{
    // Parte del cálculo de nómina: lo que los calculadores de Calculos/ leen y llenan por trabajador.
    // No son columnas de la tabla. Las listas las llena quien corre la nómina (los orquestadores
    // NominaBase*/NominaDocente*, fuera de la compilación); aquí empiezan vacías.
    public partial class Nomina_stNominaTrabajador
    {
        // La nómina de este renglón; los calculadores la nombran de las dos maneras
        public Nomina_stNomina Nomina { get => Nomina_stNomina; set => Nomina_stNomina = value; }
        public int DiasNomina { get; set; }
        public bool EsProyeccion { get; set; }
        public bool EsRecalculoPorTrabajador { get; set; }
        public bool TrabajadorConIncapacipdadActiva { get; set; }
        /// <summary>
        /// Starts as an empty string rather than null, so it can be concatenated or compared
        /// without a null check.
        /// </summary>
        public string TrabajadorConIncapacipdadActivaConcepto { get; set; } = "";
        public Convenios_stConvenioLaboralTrabajadorCategoria TrabajadorSelccionado { get; set; }

        // Renglones que produce el cálculo
        public List<PercepcionesNominaTrabajador> ListaPercepcionesTrabajadores { get; set; } = new List<PercepcionesNominaTrabajador>();
        /// <summary>
        /// Separate from ListaPercepcionesTrabajadores, so Suma over one of these lists never
        /// includes the others' amounts.
        /// </summary>
        public List<PercepcionesNominaTrabajador> ListaPercepcionesTrabajadoresCCTIMSS { get; set; } = new List<PercepcionesNominaTrabajador>();
        public List<PercepcionesNominaTrabajador> ListaPercepcionesTrabajadoresViaticos { get; set; } = new List<PercepcionesNominaTrabajador>();
        public List<DeduccionesNominaTrabajador> ListaDeduccionesTrabajadores { get; set; } = new List<DeduccionesNominaTrabajador>();
        public List<VariablesNominaTrabajador> ListaVariablesNominaTrabajador { get; set; } = new List<VariablesNominaTrabajador>();
        public List<FaltasTrabajador> ListaFaltasTrabajador { get; set; } = new List<FaltasTrabajador>();
        public List<CreditosTrabajador> ListaCreditosTrabajador { get; set; } = new List<CreditosTrabajador>();
        /// <summary>
        /// Holds Creditos_stCreditoTrabajador entities, unlike the other credit lists, which hold
        /// in-memory CreditosTrabajador rows.
        /// </summary>
        public List<Creditos_stCreditoTrabajador> ListaCreditosTrabajadorPagosIndebidos { get; set; } = new List<Creditos_stCreditoTrabajador>();
        public List<CreditosTrabajador> ListaCreditosTrabajadorNoAplicados { get; set; } = new List<CreditosTrabajador>();
        public List<PensionesTrabajador> ListaPensionesTrabajador { get; set; } = new List<PensionesTrabajador>();
        public List<NominaNominaHorariosDocentes> HorariosUtilizadosParaNomina { get; set; } = new List<NominaNominaHorariosDocentes>();

        // Plantillas y catálogos vigentes de la nómina
        public List<Percepciones_stPlantillaNominaPercepciones> PlantillaNominaPercepciones { get; set; } = new List<Percepciones_stPlantillaNominaPercepciones>();
        public List<Percepciones_stPlantillaNominaPercepciones> PlantillaNominaPercepcionesRelacionLaboral { get; set; } = new List<Percepciones_stPlantillaNominaPercepciones>();
        public List<Deducciones_stPlantillaNominaDeducciones> PlantillaNominaDeducciones { get; set; } = new List<Deducciones_stPlantillaNominaDeducciones>();
        public List<Deducciones_stPlantillaNominaDeducciones> PlantillaNominaDeduccionesRelacionLaboral { get; set; } = new List<Deducciones_stPlantillaNominaDeducciones>();
        /// <summary>
        /// A single reference, null until set, while the list below holds the parameters of every
        /// relation.
        /// </summary>
        public Catalogos_ctParametrosRelacionLaboral ParametrosRelacionLaboral { get; set; }
        public List<Catalogos_ctParametrosRelacionLaboral> ParametrosRelacionesLaborales { get; set; } = new List<Catalogos_ctParametrosRelacionLaboral>();
        public List<Plazas_ctCostoHoraJornada> Plazas_ctCostoHoraJornadaVigentes { get; set; } = new List<Plazas_ctCostoHoraJornada>();
        public List<Plazas_ctCostoHoraJornada> Plazas_ctCostoHoraJornadaTodos { get; set; } = new List<Plazas_ctCostoHoraJornada>();
        public List<Plazas_ctCategoria> Plazas_ctCategoria { get; set; } = new List<Plazas_ctCategoria>();
        public List<Plazas_stDistribucionPlazaCategoria> Plazas_stDistribucionPlazaCategoria { get; set; } = new List<Plazas_stDistribucionPlazaCategoria>();
        public List<Catalogos_ctJornadaLaboral> JornadasLaborales { get; set; } = new List<Catalogos_ctJornadaLaboral>();
        public List<Catalogos_ctTipoCredito> Catalogos_ctTipoCredito { get; set; } = new List<Catalogos_ctTipoCredito>();
        public List<ctCicloescolar> ctCicloescolar { get; set; } = new List<ctCicloescolar>();
        /// <summary>
        /// ctUMA, ctUMI and SalarioMinimoDF have no initializer, so they are null until the run
        /// assigns them.
        /// </summary>
        public Catalogos_ctUnidadMedidaActualizacion ctUMA { get; set; }
        public Catalogos_ctUnidadMixtaInfonavit ctUMI { get; set; }
        public List<Catalogos_ctUnidadMixtaInfonavit> ctUMIHistorial { get; set; } = new List<Catalogos_ctUnidadMixtaInfonavit>();
        public Catalogos_ctSalarioMinimo SalarioMinimoDF { get; set; }

        // Datos de los trabajadores de la nómina
        public List<Convenios_stConvenioLaboralTrabajadorCategoria> ConveniosTrabajadoresTodos { get; set; } = new List<Convenios_stConvenioLaboralTrabajadorCategoria>();
        public List<vwDatosAspirantesTrabajadoresHistorial> HistoriaPersonal { get; set; } = new List<vwDatosAspirantesTrabajadoresHistorial>();
        /// <summary>
        /// Two independent sets, each with its own cutoff Fecha, so SumarUnDia measures from the
        /// date of the set it is called on.
        /// </summary>
        public AntiguedadTrabajadores TrabajadorAntiguedad { get; set; } = new AntiguedadTrabajadores();
        public AntiguedadTrabajadores QuinquenioTrabajadorAntiguedad { get; set; } = new AntiguedadTrabajadores();
        /// <summary>
        /// IncidenciaTrabajador and IncidenciasTrabajadores are distinct lists of the same type;
        /// filling one leaves the other empty.
        /// </summary>
        public List<IncidenciaPermiso_stIncidenciaTrabajador> IncidenciaTrabajador { get; set; } = new List<IncidenciaPermiso_stIncidenciaTrabajador>();
        public List<IncidenciaPermiso_stIncidenciaTrabajador> IncidenciasTrabajadores { get; set; } = new List<IncidenciaPermiso_stIncidenciaTrabajador>();
        public List<IncidenciaPermiso_stIncidenciaTrabajador> IncidenciaTrabajadorCCT { get; set; } = new List<IncidenciaPermiso_stIncidenciaTrabajador>();
        public List<IncidenciaPermiso_stIncidenciaTrabajador> DevolucionesFaltasTrabajador { get; set; } = new List<IncidenciaPermiso_stIncidenciaTrabajador>();
        public List<IncidenciaPermiso_stIncidenciaTrabajador> BajasPorRenunciasEnlaQuincena { get; set; } = new List<IncidenciaPermiso_stIncidenciaTrabajador>();
        public List<IncidenciaPermiso_stIncidenciaTrabajador> TrabajadoresConPrimaDominical { get; set; } = new List<IncidenciaPermiso_stIncidenciaTrabajador>();
        public List<IncidenciaPermiso_stIncidenciaTrabajador> TrabajadoresConDiasDescanso { get; set; } = new List<IncidenciaPermiso_stIncidenciaTrabajador>();
        public List<vwLicenciasTrabajadores> LicenciasTrabajadoresPrimavacacional { get; set; } = new List<vwLicenciasTrabajadores>();
        public List<Kardex_stDatosFamiliares> TrabajadoresVigentesKardex_stDatosFamiliares { get; set; } = new List<Kardex_stDatosFamiliares>();
        public List<Percepciones_stPercepcionesConcedidas> PercepcionesConcedidas { get; set; } = new List<Percepciones_stPercepcionesConcedidas>();
        public List<Percepciones_stPercepcionesConcedidas> TrabajadoresConPercepcionesCongasto { get; set; } = new List<Percepciones_stPercepcionesConcedidas>();
        public List<Percepciones_stPercepcionesConcedidas> TrabajadoresConUtilesEscolares { get; set; } = new List<Percepciones_stPercepcionesConcedidas>();
        public List<Percepciones_stPercepcionesConcedidas> TrabajadoresConAnticipoAguinaldo { get; set; } = new List<Percepciones_stPercepcionesConcedidas>();
        public List<Percepciones_stPercepcionesPersonalizadas> PercepcionPersonalizada { get; set; } = new List<Percepciones_stPercepcionesPersonalizadas>();
        /// <summary>
        /// PensionesTrabajadores and PensionesTrabajador differ by one letter but are separate
        /// lists.
        /// </summary>
        public List<Pensiones_stPensionesTrabajador> PensionesTrabajadores { get; set; } = new List<Pensiones_stPensionesTrabajador>();
        public List<Pensiones_stPensionesTrabajador> PensionesTrabajador { get; set; } = new List<Pensiones_stPensionesTrabajador>();
        public List<Creditos_stCreditoTrabajador> CreditosTrabajador { get; set; } = new List<Creditos_stCreditoTrabajador>();
        public List<Creditos_stNominaCreditoTrabajador> ListaCreditosDescontadosOtrasNominas { get; set; } = new List<Creditos_stNominaCreditoTrabajador>();
        public List<Nomina_ApoyoEstudios> ListaNominaApoyoEstudios { get; set; } = new List<Nomina_ApoyoEstudios>();
        public List<Nomina_PartesProporcionales> Nomina_PartesProporcionales { get; set; } = new List<Nomina_PartesProporcionales>();
        public List<PartesProporcionalesUltimoContrato> PartesProporcionalesUltimoContrato { get; set; } = new List<PartesProporcionalesUltimoContrato>();
        public List<AguinaldoTrabajadores> ListaAguinaldoTrabajadores { get; set; } = new List<AguinaldoTrabajadores>();
        public List<TrabajadorNominaParaAguinaldo> TrabajadorNominaParaAguinaldo { get; set; } = new List<TrabajadorNominaParaAguinaldo>();
        public List<TrabajadorNominaParaAguinaldo> TrabajadorNominaParaAguinaldoGastoAdmivo { get; set; } = new List<TrabajadorNominaParaAguinaldo>();
        /// <summary>
        /// Lists of this same row type, used for antigüedad payments already made.
        /// </summary>
        public List<Nomina_stNominaTrabajador> ListaPremioAntiguedadPagados { get; set; } = new List<Nomina_stNominaTrabajador>();
        public List<Nomina_stNominaTrabajador> ListaEstimuloAntiguedadPagados { get; set; } = new List<Nomina_stNominaTrabajador>();
        public List<Nova.Models.Prenomina.SalariosDiarioDocentesParaPrima> SalariosDiarioDocentesParaPrima { get; set; } = new List<Nova.Models.Prenomina.SalariosDiarioDocentesParaPrima>();
        public List<Nova.Models.Prenomina.SalariosDiarioDocentesParaPrima> SalariosDiarioDocentesParaPrimaHorasExtras { get; set; } = new List<Nova.Models.Prenomina.SalariosDiarioDocentesParaPrima>();
        public List<Nomina_DocentesHorasPago> ListaNomina_DocentesHorasPago { get; set; } = new List<Nomina_DocentesHorasPago>();
        /// <summary>
        /// Starts as an empty holder whose TieneHorario and HorarioVigente are false and whose
        /// detail list is empty.
        /// </summary>
        public HorariosVigenteAnterior HorariosVigenteAnteriorTrabajador { get; set; } = new HorariosVigenteAnterior();

        /// <summary>
        /// Each overload adds up Importe with LINQ Sum. An empty list gives 0, and a null list
        /// throws ArgumentNullException.
        /// </summary>
        public decimal Suma(List<PercepcionesNominaTrabajador> lista) => lista.Sum(a => a.Importe);
        public decimal Suma(List<DeduccionesNominaTrabajador> lista) => lista.Sum(a => a.Importe);
        /// <summary>
        /// Adds only Importe, so credit balances in Saldo are never part of the total.
        /// </summary>
        public decimal Suma(List<CreditosTrabajador> lista) => lista.Sum(a => a.Importe);

        // Corta (sin redondear) a los decimales indicados: Truncate(10.239m, 2) = 10.23
        public decimal Truncate(decimal valor, int decimales)
        {
            // Math.Pow returns a double that is cast to decimal. For decimales = 2 the factor is
            // 100, and for large values of decimales the cast overflows.
            decimal factor = (decimal)Math.Pow(10, decimales);
            // Math.Truncate cuts toward zero, so Truncate(-10.239m, 2) gives -10.23, not -10.24.
            return Math.Truncate(valor * factor) / factor;
        }

        // Verdadero si el aniversario de la fecha de ingreso cae dentro del periodo (extremos incluidos)
        public bool DeberiaRecibirPagoEnEstaNomina(DateTime fechaIngreso, DateTime fechaInicio, DateTime fechaTermino)
        {
            // Checks the anniversary in each calendar year the period touches. For a period from
            // December to January, both the starting year and the next year are tried.
            for (int año = fechaInicio.Year; año <= fechaTermino.Year; año++)
            {
                // Clamps the day to the month's length, so a February 29 start date uses February
                // 28 in a non-leap year.
                int dia = Math.Min(fechaIngreso.Day, DateTime.DaysInMonth(año, fechaIngreso.Month));
                var aniversario = new DateTime(año, fechaIngreso.Month, dia);
                // Compares against the dates of the bounds, so any time of day on fechaInicio or
                // fechaTermino is ignored.
                if (aniversario >= fechaInicio.Date && aniversario <= fechaTermino.Date)
                    return true;
            }
            // Also reached when fechaTermino is earlier than fechaInicio, because no anniversary
            // can then fall in the range.
            return false;
        }

        // Días del bimestre (ene-feb, mar-abr, ...) en que empieza la nómina
        public int DiasBimestre()
        {
            // Reads the payroll start through Nomina_stNomina, which must be non-null before this
            // is called.
            var inicio = Nomina_stNomina.FechaInicio;
            // An even month maps back to the odd month before it. For April (4) this gives 3, so
            // the bimester is March plus April; an odd month stays as it is.
            int mes = inicio.Month % 2 == 0 ? inicio.Month - 1 : inicio.Month;
            // Because mes is odd and at most 11, mes + 1 never goes past December. A November
            // start gives 30 + 31 = 61 days, and a February start in a leap year gives 31 + 29 =
            // 60.
            return DateTime.DaysInMonth(inicio.Year, mes) + DateTime.DaysInMonth(inicio.Year, mes + 1);
        }

        // Un renglón por trabajador y quincena: el que tiene más de un convenio en la quincena
        // cuenta sus días una sola vez
        public List<ResumenNominaQuincenal> ObtenerResumenQuincenal(List<TrabajadorNominaParaAguinaldo> lista)
        {
            // Groups by worker and exact start and end dates, and keeps the largest day count in
            // each group. Two rows for one worker in the same fortnight with 15 and 10 days give
            // 15. An empty list gives an empty result.
            return lista.GroupBy(a => new { a.IdTrabajador, a.FechaInicio, a.FechaTermino })
                .Select(g => new ResumenNominaQuincenal { IdTrabajador = g.Key.IdTrabajador, DiasTrabajados = g.Max(a => a.DiasEfectivosLaborados) })
                .ToList();
        }
    }
}
