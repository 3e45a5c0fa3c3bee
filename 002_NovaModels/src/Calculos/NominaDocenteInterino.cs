/*
 * Computes and stores one payroll run for the workers in NominaTrabajador.TrabajadoresVigentes,
 * using the shared Nomina_stNominaTrabajador object for all input, working lists and results.
 * CalcularNomina walks the workers, loads each one's incidences, credits, pensions, custom
 * earnings and schedule through the set* calls, then runs earning, disability, deduction, pension
 * and credit calculators; EXTRAORDINARIA payrolls skip most of them and RETROACTIVO runs take a
 * separate shorter path. GrabarStNominaTrabajador then reads the calculated lists back and builds
 * one summary row per worker before handing off to GrabarNominaBaseDatos. GrabarNomina runs a
 * delete, that rebuild and the insert of the detail lists inside one new transaction, while the
 * smaller Grabar* methods copy one worker's detail rows into lists for insertion.
 */
using Nova.Models.Nomina;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Web;

namespace Nova.Models.Calculos
{
    /// <summary>
    /// Payroll strategy that overrides the Nomina hooks; every method reads and writes through the
    /// NominaTrabajador field instead of returning values, so calling order decides what each step
    /// sees.
    /// </summary>
    public class NominaDocenteInterino : Nomina
    {
        /// <summary>
        /// Context used for the despensa template lookups while summarising, for the per-row
        /// deduction saves in GrabarDeducciones and for the final inserts in GrabarNomina;
        /// BorrarNomina uses its own separate context.
        /// </summary>
        bdNovaEntities bd = new bdNovaEntities();
        /// <summary>
        /// Shared state for the whole run: the worker list, the period, the calculated earning,
        /// deduction, credit, pension and variable lists, and the summary row currently being
        /// built.
        /// </summary>
        private Nomina_stNominaTrabajador NominaTrabajador;

        /// <summary>
        /// Keeps a reference to the caller's object, so anything the calculators or summary code
        /// put into it is visible to the caller afterwards.
        /// </summary>
        public NominaDocenteInterino(Nomina_stNominaTrabajador Nt)
        {
            NominaTrabajador = Nt;
        }

        /// <summary>
        /// Runs the earning calculators for one worker. On an EXTRAORDINARIA payroll only the
        /// custom earnings calculator runs; on any other type the salary and club-hours calculators
        /// run first, then the custom earnings, then the remaining group in the order written.
        /// </summary>
        public override void GenerarPercepciones(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            // Exact, case-sensitive comparison with the payroll type text; any other text,
            // including a different spelling, counts as a regular payroll.
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
            {
                var Sueldo = new Percepciones.SueldoDocenteInterino();
                Sueldo.Calcular(cltc, NominaTrabajador);

                var HorasClub = new Percepciones.HorasClub();
                HorasClub.Calcular(cltc, NominaTrabajador);
            }
            // Outside both type checks, so custom earnings are calculated for every payroll type,
            // extraordinary included.
            var personalizada = new Percepciones.PercepcionPersonalizada();
            personalizada.Calcular(cltc, NominaTrabajador);
            // The same test as above, repeated so the custom earnings step can sit between the two
            // regular-only groups.
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
            {
                var matdiaux = new Percepciones.AyudaMaterialDidacticoDocenteInterino();
                matdiaux.Calcular(cltc, NominaTrabajador);
                var AyudaDespensa = new Percepciones.AyudaDespensa();
                AyudaDespensa.Calcular(cltc, NominaTrabajador);
                var ValesDespensa = new Percepciones.ValesDespensa();
                ValesDespensa.Calcular(cltc, NominaTrabajador);
                var Aguinaldo = new Percepciones.Aguinaldo();
                Aguinaldo.Calcular(cltc, NominaTrabajador);
                var PrimaVacacionalContrato = new Percepciones.PrimaVacacionalContrato();
                PrimaVacacionalContrato.Calcular(cltc, NominaTrabajador);
                var AjusteDiasCalendario = new Percepciones.AjusteDiasCalendario();
                AjusteDiasCalendario.Calcular(cltc, NominaTrabajador);
                var aguinaldoPartesProporcionales = new Percepciones.aguinaldoPartesProporcionales();
                aguinaldoPartesProporcionales.Calcular(cltc, NominaTrabajador);
                var vacpartesproporcionales = new Percepciones.VacacionesPartesProporcionales();
                vacpartesproporcionales.Calcular(cltc, NominaTrabajador);
                var sueldoparteproporcional = new Percepciones.SueldoPartesProporcionales();
                sueldoparteproporcional.Calcular(cltc, NominaTrabajador);
                var devolucionfaltasdelcontrato = new Percepciones.DevolucionFaltasDeDocente();
                devolucionfaltasdelcontrato.Calcular(cltc, NominaTrabajador);
            }
        }

        /// <summary>
        /// One disability calculator per worker. CalcularNomina calls this only on
        /// non-extraordinary, non-retroactive runs, after the maternity and work-risk data are set
        /// for the worker.
        /// </summary>
        public override void GenerarIncapacidades(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            var EnfermedadGeneral = new Deducciones.EnfermedadGeneralConfianza();
            EnfermedadGeneral.Calcular(cltc, NominaTrabajador);
        }

        /// <summary>
        /// Retroactive runs compute only these two deductions, SDI first and ISR second; absences,
        /// custom deductions and IMSS are not recalculated on that path.
        /// </summary>
        public override void GenerarDeduccionesRetroactivo(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            var ISSSTE = new Deducciones.SDI();
            ISSSTE.Calcular(cltc, NominaTrabajador);

            var ISR = new Deducciones.ISR();
            ISR.Calcular(cltc, NominaTrabajador);
        }

        /// <summary>
        /// Regular deduction order: contract absences (skipped for EXTRAORDINARIA), custom
        /// deductions, SDI, IMSS and finally ISR, so the tax step runs after every other deduction
        /// of this method.
        /// </summary>
        public override void GenerarDeducciones(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA") 
            {
                var faltas = new Deducciones.FaltasDocentesContrato();
                faltas.Calcular(cltc, NominaTrabajador);
            }
            var Personalizada = new Deducciones.DeduccionesPersonalizadas();
            Personalizada.Calcular(cltc, NominaTrabajador);

            var ISSSTE = new Deducciones.SDI();
            ISSSTE.Calcular(cltc, NominaTrabajador);

            var IMSS = new Deducciones.IMSS();
            IMSS.Calcular(cltc, NominaTrabajador);

            var ISR = new Deducciones.ISR();
            ISR.Calcular(cltc, NominaTrabajador);
        }

        /// <summary>
        /// Credit deductions for one worker; CalcularNomina calls this only on regular,
        /// non-extraordinary runs and only after pensions.
        /// </summary>
        public override void GenerarCreditos(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            Deducciones.Credito Credito = new Deducciones.Credito();
            Credito.Calcular(cltc, NominaTrabajador);
        }

        /// <summary>
        /// Pension deductions for one worker; reached on every path of CalcularNomina that computes
        /// deductions, including retroactive and extraordinary runs.
        /// </summary>
        public override void GenerarPensiones(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            Deducciones.Pension Pension = new Deducciones.Pension();
            Pension.Calcular(cltc, NominaTrabajador);
        }

        /// <summary>
        /// Main entry point. For each current worker it decides whether to calculate, loads that
        /// worker's data into the shared object, runs the calculators for the run type and, after
        /// the loop, builds and saves the summary rows through GrabarStNominaTrabajador.
        /// </summary>
        public override void CalcularNomina()
        {
            // Retroactive earnings are loaded once for the whole run, before any worker is
            // processed.
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
            {
                NominaTrabajador.getPercepcionesRetroactivo();
            }

            // Start stamp for the run; the matching end stamp is refreshed inside the loop.
            NominaTrabajador.HoraInicioProceso = DateTime.Now;
            foreach (var item in NominaTrabajador.TrabajadoresVigentes)
            {
                // Only workers flagged as a first calculation with a payment start date can be
                // skipped; everyone else is calculated.
                bool calcula = false;
                if (item.FechaInicioPago != null && item.EsPrimerCalculo)
                {
                    // Start date inside the period: calculated. Start date on or before the period
                    // start: also calculated by the next branch. So calcula stays false only when
                    // the start date falls after FechaTermino; with a period of the 1st to the
                    // 15th and a start on the 20th, the worker is not calculated.
                    if (item.FechaInicioPago  >= NominaTrabajador.Nomina_stNomina.FechaInicio && item.FechaInicioPago  <= NominaTrabajador.Nomina_stNomina.FechaTermino)
                    {
                        calcula = true;
                    }
                    else if (item.FechaInicioPago <= NominaTrabajador.Nomina_stNomina.FechaInicio && item.EsPrimerCalculo)
                    {
                        calcula = true;
                    }
                    // Every first-calculation worker with a start date is added here, whether or
                    // not they were calculated in this run.
                    NominaTrabajador.TrabajadoresConCalculoConFechaAnterior.Add(item);
                }
                else
                {
                    // Workers without a payment start date, or not on their first calculation, are
                    // always calculated.
                    calcula = true;
                }

                if (calcula)
                {
                   
                    // For a full run each worker starts with the period's day count; a per-worker
                    // recalculation keeps whatever DiasPagados was set before.
                    if (!NominaTrabajador.EsRecalculoPorTrabajador)
                        NominaTrabajador.DiasPagados = NominaTrabajador.DiasNomina;

                    // The contract-category id keys the custom earnings and all later per-worker
                    // filtering, while the worker id keys incidences, credits and pensions.
                    var idConvenioLaboralTrabajadorCategoria = item.IdConvenioLaboralTrabajadorCategoria;
                    var idTrabajador = item.Convenios_stConvenioLaboralTrabajador.IdTrabajador;

                    // This call passes the worker id, as CalcularSueldo and
                    // CalcularAyudaDespensa do.
                    NominaTrabajador.setIncidenciaTrabajador(idTrabajador);
                    // These loaders run before any calculator for this worker, so the calculators
                    // read this worker's credits, pensions, custom earnings and schedule from the
                    // shared object.
                    NominaTrabajador.setParametrosCreditosTrabajador(idTrabajador);
                    NominaTrabajador.setPensionesTrabajador(idTrabajador);
                    // Custom earnings are loaded by contract-category id and by the payroll
                    // template's period id.
                    NominaTrabajador.setPercepcionesPersonalizadas(idConvenioLaboralTrabajadorCategoria, NominaTrabajador.Nomina.Nomina_ctPlantillaNomina.IdPeriodoNomina);
                    // Schedule data is loaded from the whole worker entry rather than from an id.
                    NominaTrabajador.setHorarioPorTrabajador(item);

                    
                    // Retroactive path: generate the retroactive earnings, then only SDI and ISR,
                    // then pensions; no disabilities, adjustments or credits are computed here.
                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
                    {
                        NominaTrabajador.GenerarRetroactivo(item);
                        GenerarDeduccionesRetroactivo(item);
                        GenerarPensiones(item);
                    }
                    else
                    {                       
                        // Regular path: earnings first, so every adjustment and deduction below
                        // runs on this worker's computed earnings.
                        GenerarPercepciones(item);
                        
                        // Earning adjustments, hour-change and contract-change salary adjustments,
                        // unpaid-leave handling and the maternity/work-risk loading apply only to
                        // non-extraordinary payrolls.
                        if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
                        {
                            // Called once here with false, before deductions, and again with true
                            // after deductions are generated.
                            NominaTrabajador.GenerarAjustesPerpceciones(item, false);

                            NominaTrabajador.GenerarAjustesPerpcecionesHorasExtraOrdinarias(item, false);
                            NominaTrabajador.GenerarAjustesPerpcecionesCambiodeHoras(item);
                            NominaTrabajador.GenerarAjustesSueldosCambioContrato(item);
                            NominaTrabajador.AjustesPorBajasSinPago(item);
                            // Maternity and work-risk data are set immediately before
                            // GenerarIncapacidades, which runs next.
                            NominaTrabajador.setMaternidadRiesgoTrabajoTrabajador(item);

                            GenerarIncapacidades(item);
                        }

                        // While the shared flag shows an active disability for this worker, no
                        // deductions, pensions, credits or Infonavit adjustment are generated for
                        // them.
                        if (!NominaTrabajador.TrabajadorConIncapacipdadActiva)
                        {
                            GenerarDeducciones(item);

                            // Regular payroll: second adjustment pass, licence and
                            // between-schedule deduction adjustments, pensions, credits, then the
                            // Infonavit adjustment; an extraordinary payroll only gets pensions.
                            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA" )
                            {
                                NominaTrabajador.GenerarAjustesPerpceciones(item, true);

                                NominaTrabajador.CalcularAjusteDeduccionesLicenciasUHorasEntreHorarios(item);

                                GenerarPensiones(item);
                                GenerarCreditos(item);
                                NominaTrabajador.CalcularAjusteDeduccionInfonavit(item);
                            }
                            else
                                GenerarPensiones(item);
                        }
                    }
                }

                // Updated on every pass, so after the loop it holds the time the last worker
                // finished; with no current workers it is never set.
                NominaTrabajador.HoraFinProceso = DateTime.Now;
            }
            // Summary rows are built only after all workers are calculated, because that step
            // reads the finished lists for every worker.
            GrabarStNominaTrabajador();
        }

        /// <summary>
        /// Builds one Nomina_stNominaTrabajador summary per current worker from the calculated
        /// lists, adds it to Nomina_stNominaTrabajadorLista and finally calls
        /// GrabarNominaBaseDatos.
        /// </summary>
        public override void GrabarStNominaTrabajador()
        {
            // The credit, earning, deduction and pension detail lists filled by the Grabar*
            // methods start empty once per run.
            NominaTrabajador.CreditosDelTrabajadorNoAplicados = new List<Creditos_stNominaCreditoTrabajadorNoAplicados>();
            NominaTrabajador.CreditosDelTrabajador = new List<Creditos_stNominaCreditoTrabajador>();
            NominaTrabajador.PercepcionesDelTrabajador = new List<Percepciones_stNominaTrabajadorPercepciones>();
            NominaTrabajador.DeduccionesDelTrabajador = new List<Deducciones_stNominaTrabajadorDeduccion>();
            NominaTrabajador.PensionesDelTrabajador = new List<Pensiones_stNominaPensionTrabajador>();

            var contador = 0;
            foreach (var item in NominaTrabajador.TrabajadoresVigentes)
            {
                contador++;

                // The sub-deduction list, unlike the others, is replaced with a fresh one for each
                // worker.
                NominaTrabajador.SubDeduccionesDelTrabajador = new List<Deducciones_stNominaTrabajadorSubDeducciones>();
                // Each worker gets a new summary row, keyed by contract-category id and this
                // payroll's id.
                NominaTrabajador.trabajadornomina = null;
                NominaTrabajador.trabajadornomina = new Nomina_stNominaTrabajador();
                NominaTrabajador.trabajadornomina.IdConvenioLaboralTrabajadorCategoria = item.IdConvenioLaboralTrabajadorCategoria;
                NominaTrabajador.trabajadornomina.IdNomina = NominaTrabajador.IdNomina;

                // Gross pay is the Suma of all this worker's earning rows.
                NominaTrabajador.trabajadornomina.SueldoBruto = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).ToList());


                // Tabular salary sums only rows whose concept text contains "SUELDO"; the match is
                // a case-sensitive substring, so any concept that merely includes that word also
                // counts.
                NominaTrabajador.trabajadornomina.SueldoTabular = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.Concepto.Contains("SUELDO") && v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).ToList());



                // Additional earnings are gross minus tabular salary: gross 10,000 with tabular
                // 8,000 gives 2,000.
                NominaTrabajador.trabajadornomina.PercepcionesAdicionales = NominaTrabajador.trabajadornomina.SueldoBruto - (decimal)NominaTrabajador.trabajadornomina.SueldoTabular;
                // Daily salary comes from the calculated variables list; the first matching row is
                // used and the default value is taken when there is none.
                NominaTrabajador.trabajadornomina.SueldoDiario = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "SUELDO DIARIO").Where(x => x.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.TotalDeducciones = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaDeduccionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).ToList());
                // Net pay is gross minus this worker's deductions, credits and pensions: 10,000 −
                // 1,500 − 500 − 1,000 gives 7,000. TotalDeducciones above holds only the first of
                // these three sums.
                NominaTrabajador.trabajadornomina.SueldoNeto = NominaTrabajador.trabajadornomina.SueldoBruto - NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaDeduccionesTrabajadores.Where(i => i.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).ToList())
                                                                                                               - NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaCreditosTrabajador.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).ToList())
                                                                                                               - NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPensionesTrabajador.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).ToList());

                // Both split fields are zeroed first, then overwritten below.
                NominaTrabajador.trabajadornomina.SueldoTransferencia = 0;

                NominaTrabajador.trabajadornomina.SueldoMonedero = 0;
                // Queries the database on every worker for the template earning ids named exactly
                // "AYUDA PARA DESPENSA" or "VALES DE DESPENSA", across all templates rather than
                // only this payroll's.
                var cayuda = bd.Percepciones_stPlantillaNominaPercepciones.Where(g => g.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA" || g.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA").Select(H => H.IdPlantillaNominaPercepcion).ToArray();
                decimal AYUDAS = this.NominaTrabajador.ListaPercepcionesTrabajadores.Where(d => d.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && cayuda.Contains(d.IdPlantillaNominaPercepcion)).Sum(d => d.Importe);

                // Transfer amount is net pay minus the grocery aids: net 7,000 with 600 in aids
                // gives 6,400.
                NominaTrabajador.trabajadornomina.SueldoTransferencia = NominaTrabajador.trabajadornomina.SueldoNeto - AYUDAS;

                cayuda = bd.Percepciones_stPlantillaNominaPercepciones.Where(g => g.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA" || g.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA").Select(H => H.IdPlantillaNominaPercepcion).ToArray();
                // The same query and filter give the same aid total, so SueldoMonedero equals the
                // amount taken out above and transfer plus wallet equals net pay.
                NominaTrabajador.trabajadornomina.SueldoMonedero = this.NominaTrabajador.ListaPercepcionesTrabajadores.Where(d => d.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && cayuda.Contains(d.IdPlantillaNominaPercepcion)).Sum(d => d.Importe);

                // Hour counters come from named variables, cast to short; the decimal-to-short
                // conversion drops the fraction and throws OverflowException for values outside
                // the short range.
                NominaTrabajador.trabajadornomina.HorasSemanaMes = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasSemanaMes" && q.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.HorasSemanaMesTrabajadas = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasSemanaMesTrabajadas" && q.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.HorasExcedentes = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasExcedentes" && q.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.HorasTrabajadasExcedentes = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasTrabajadasExcedentes" && q.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.HorasInterinas = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasInterinas" && q.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.HorasTrabajadasInterinas = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasTrabajadasInterinas" && q.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();

                // Retroactive runs treat the whole gross as variable earnings; other runs sum only
                // rows marked EsVariable.
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
                {
                    NominaTrabajador.trabajadornomina.SumaPercepcionesVariables = NominaTrabajador.trabajadornomina.SueldoBruto;
                }
                else
                {
                    NominaTrabajador.trabajadornomina.SumaPercepcionesVariables = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && v.EsVariable).ToList());
                }
                // Provisional taxable salary; it is overwritten twice further down.
                NominaTrabajador.trabajadornomina.SalarioBrutoGravable = NominaTrabajador.trabajadornomina.SumaPercepcionesVariables;
                NominaTrabajador.trabajadornomina.BaseGravable = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "BASE GRAVABLE").Where(x => x.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();

                // ISR and the monthly employment subsidy are copied only when their variable
                // exists; otherwise the new row keeps its initial value.
                var Isr = NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "Isr" && q.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                if (Isr != null)
                    NominaTrabajador.trabajadornomina.Isr = Isr.Importe;


                var cantidadSubsidioEmpleoMensual = NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "CantidadSubsidioEmpleoMensual" && q.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                if (cantidadSubsidioEmpleoMensual != null)
                    NominaTrabajador.trabajadornomina.CantidadSubsidioEmpleoMensual = cantidadSubsidioEmpleoMensual.Importe;

                // This overwrites the shared DiasPagados with the worker's DIASLABORADOS variable;
                // the daily figures below divide by it, and after the loop it holds the last
                // worker's value.
                NominaTrabajador.DiasPagados = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "DIASLABORADOS").Where(x => x.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();
                // Adds up every TOTAL_FALTAS_QNA row for the worker, whereas the row's own
                // DiasFaltas further down takes only the first such row; with a single row both
                // match.
                var diasfaltas = NominaTrabajador.ListaVariablesNominaTrabajador.Where(F => F.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && F.Concepto == "TOTAL_FALTAS_QNA").Sum(e => e.Importe);
                NominaTrabajador.DiasFaltas = (short)diasfaltas;
                NominaTrabajador.trabajadornomina.DiasPagados = NominaTrabajador.DiasPagados;
                NominaTrabajador.trabajadornomina.DiasEfectivosLaborados = NominaTrabajador.DiasPagados;
                // Category id is found through the worker's contract entry and then used to find
                // the current hourly cost record for that category.
                var idcategoria = NominaTrabajador.ConveniosTrabajadoresTodos.Where(a => a.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Plazas_stDistribucionPlazaCategoria.IdCategoria).FirstOrDefault();
                var costoHora = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == idcategoria).FirstOrDefault();

                // Without a cost record for the category, all cost fields and
                // HorasEfectivasDeTrabajo are left unset.
                if (costoHora != null)
                {
                    NominaTrabajador.trabajadornomina.CostoPorHora = costoHora.CostoPorHora;
                    NominaTrabajador.trabajadornomina.CostoPorHoraExcedente = costoHora.CostoPorHoraExcedente;
                    NominaTrabajador.trabajadornomina.CostoPorHorasInterinas = costoHora.CostoPorHoraInterina;
                    NominaTrabajador.trabajadornomina.CostoMaterialDidactico = costoHora.CostoMaterialDidactico;
                    NominaTrabajador.trabajadornomina.CostoEficienciaExcedente = costoHora.CostoEficienciaExcedente;
                    NominaTrabajador.trabajadornomina.CostoMaterialDidacticoExcedente = costoHora.CostoMaterialDidacticoExcedente;
                    NominaTrabajador.trabajadornomina.CostoEficienciaJornada = costoHora.CostoEficienciaJornada;
                    // Effective hours are worked base, worked excess and worked interim hours: 20
                    // + 4 + 6 gives 30.
                    NominaTrabajador.trabajadornomina.HorasEfectivasDeTrabajo = (short)(NominaTrabajador.trabajadornomina.HorasSemanaMesTrabajadas + NominaTrabajador.trabajadornomina.HorasTrabajadasExcedentes
                                                                                        + NominaTrabajador.trabajadornomina.HorasTrabajadasInterinas);
                }

                // Only the presence of an EsHorarioAnterior variable matters; its amount is not
                // read.
                if (NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "EsHorarioAnterior" && q.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault() != null)
                    NominaTrabajador.trabajadornomina.EsHorarioAnterior = true;

                // The school cycle is taken from the variable's ConceptoExtra text rather than
                // from its amount.
                var trabajadorcilco = NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "CICLOESCOLARUTILIZADOENCARGAHORARIA" && q.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                if (trabajadorcilco != null)
                    NominaTrabajador.trabajadornomina.CicloEscolar = trabajadorcilco.ConceptoExtra;

                NominaTrabajador.trabajadornomina.HorasFaltas = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "FALTA POR HORAS" && q.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                // Recomputes interim worked hours with the same filter as the earlier assignment,
                // so the stored value does not change.
                NominaTrabajador.trabajadornomina.HorasTrabajadasInterinas = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasTrabajadasInterinas" && q.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.SalarioDiarioIntegrado = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "SALARIO DIARIO INTEGRADO").Where(x => x.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();

                // Template earning ids whose name contains "QUINQUENIO"; their total for this
                // worker feeds the daily seniority amount.
                var quinquenios = NominaTrabajador.PlantillaNominaPercepciones.Where(s => s.Percepciones_ctPercepcion.Percepcion.Contains("QUINQUENIO")).Select(x => x.IdPlantillaNominaPercepcion).ToArray();
                var totalpercepcionquinquenio = NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && quinquenios.Contains(v.IdPlantillaNominaPercepcion)).Sum(f => f.Importe);
                decimal QuinDiario = 0;

                // Daily seniority bonus is the bonus total over paid days, rounded to 2 places:
                // 750 over 15 days gives 50.00. It stays 0 when DiasPagados is 0.
                if (totalpercepcionquinquenio > 0 && NominaTrabajador.DiasPagados > 0)
                    QuinDiario = Math.Round((NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && quinquenios.Contains(v.IdPlantillaNominaPercepcion)).Sum(f => f.Importe) / NominaTrabajador.DiasPagados), 2);

                // Same daily-average rule for teaching material: 300 over 15 paid days gives
                // 20.00, and 100 over 15 gives 6.67 after rounding to two places with Math.Round's
                // default to-even rule.
                var materialdidactico = NominaTrabajador.PlantillaNominaPercepciones.Where(s => s.Percepciones_ctPercepcion.Percepcion.Contains("MATERIAL")).Select(x => x.IdPlantillaNominaPercepcion).ToArray();
                var totalpercepmateria = NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && materialdidactico.Contains(v.IdPlantillaNominaPercepcion)).Sum(f => f.Importe);
                decimal mdDiario = 0;
                if (totalpercepmateria > 0 && NominaTrabajador.DiasPagados > 0)
                    mdDiario = Math.Round((NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && materialdidactico.Contains(v.IdPlantillaNominaPercepcion)).Sum(f => f.Importe) / NominaTrabajador.DiasPagados), 2);

                // Both daily values remain 0 when there was no matching earning or no paid days.
                NominaTrabajador.trabajadornomina.QuinquenioDiario = QuinDiario;
                NominaTrabajador.trabajadornomina.MaterialDidacticoDiario = mdDiario;

                // Here the quinquenio template line must match "QUINQUENIO" exactly. Homologated
                // categories add that line to the salary sum (8,000 + 300 gives 8,300); others get
                // the salary sum alone. The field holds period totals, not a per-day division.
                var idquinqueniopercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO").FirstOrDefault();
                if (idquinqueniopercepcion != null && item.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                    NominaTrabajador.trabajadornomina.SueldoBrutoQuinquenioDiario = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.Concepto.Contains("SUELDO") && v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).ToList()) +
                                                                                    NominaTrabajador.ListaPercepcionesTrabajadores.Where(g => g.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && idquinqueniopercepcion.IdPlantillaNominaPercepcion == g.IdPlantillaNominaPercepcion).Sum(r => r.Importe);
                else
                    NominaTrabajador.trabajadornomina.SueldoBrutoQuinquenioDiario = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.Concepto.Contains("SUELDO") && v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).ToList());

                //AJUSTE DE DIAS DE SUELDO Y QUINQUENIOS
                var ajustediassueldo = NominaTrabajador.ListaVariablesNominaTrabajador.Where(z => z.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && z.Concepto == "ajustepercepciones").FirstOrDefault();

                // The adjustment-day variable is converted with Convert.ToInt32, which rounds half
                // to even, so 2.5 becomes 2.
                if (ajustediassueldo != null)
                {
                    NominaTrabajador.trabajadornomina.DiasDeAjuste = Convert.ToInt32(ajustediassueldo.Importe);
                }

                // Template earning ids whose name contains AJUSTE, DEVOLUCIÓN (with the accent) or
                // DIFERENCIA.
                var idperceAjustessueldo = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion.Contains("AJUSTE") || x.Percepciones_ctPercepcion.Percepcion.Contains("DEVOLUCIÓN") || x.Percepciones_ctPercepcion.Percepcion.Contains("DIFERENCIA")).Select(z => z.IdPlantillaNominaPercepcion).ToArray();
                // Of those adjustment earnings, only rows whose concept mentions SUELDO or
                // QUINQUENIO are added; deduction rows with those words are subtracted on the next
                // line.
                var TotalsueldosquinquenioAvrgs = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && idperceAjustessueldo.Contains(v.IdPlantillaNominaPercepcion) && (v.Concepto.Contains("SUELDO") || v.Concepto.Contains("QUINQUENIO"))).ToList());
                var TotalsueldosquinquenioAvdc = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaDeduccionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && (v.Concepto.Contains("SUELDO") || v.Concepto.Contains("QUINQUENIO"))).ToList());

                // Adjusts the salary-plus-seniority base: 8,300 + 400 in adjustments − 250 in
                // deductions gives 8,450.
                NominaTrabajador.trabajadornomina.SueldoBrutoQuinquenioDiario = NominaTrabajador.trabajadornomina.SueldoBrutoQuinquenioDiario + TotalsueldosquinquenioAvrgs - TotalsueldosquinquenioAvdc;

                // A retroactive run keeps the choice made earlier; other runs use only the
                // EsVariable rows.
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo != "RETROACTIVO")
                    NominaTrabajador.trabajadornomina.SumaPercepcionesVariables = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && v.EsVariable).ToList());
                NominaTrabajador.trabajadornomina.SalarioBrutoGravable = NominaTrabajador.trabajadornomina.SumaPercepcionesVariables;
                // This overwrites the value set just above. It sums this worker's taxable
                // earnings.
                var gravables = NominaTrabajador.PlantillaNominaPercepciones.Where(s => s.Percepciones_ctPercepcion.EsGravable).Select(x => x.IdPlantillaNominaPercepcion).ToArray();
                // Only earnings whose template line belongs to a gravable percepcion count; with
                // none the sum is 0.
                NominaTrabajador.trabajadornomina.SalarioBrutoGravable = NominaTrabajador.ListaPercepcionesTrabajadores.Where(z => z.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && gravables.Contains(z.IdPlantillaNominaPercepcion)).Sum(x => x.Importe);

                // A per-worker recalculation marks the row with EsMedioRecibo and sets the
                // recalculation status id held in the shared object.
                if (NominaTrabajador.EsRecalculoPorTrabajador)
                {
                    NominaTrabajador.trabajadornomina.EsMedioRecibo = true;
                    NominaTrabajador.trabajadornomina.IdNominaTrabajadorEstatus = NominaTrabajador.IdNominaTrabajadorEstatusRecalculo;
                }

                // Seniority lookup by worker id supplies the hire date stored on the row.
                var qta = NominaTrabajador.QuinquenioTrabajadorAntiguedad.getAntiguedadPorTrabajador(item.Convenios_stConvenioLaboralTrabajador.IdTrabajador);

                NominaTrabajador.trabajadornomina.FechaIngreso = qta.FechaIngreso;
                // EsAlta copies the worker's first-calculation flag.
                NominaTrabajador.trabajadornomina.EsAlta = item.EsPrimerCalculo;

                var diasquinquenioimss = NominaTrabajador.ListaVariablesNominaTrabajador.Where(a => a.Concepto == "DiasQuincenaIMSS" && a.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                // The period length counts both ends: from the 1st to the 15th gives 14 + 1 = 15
                // days.
                var diasnomina = (NominaTrabajador.Nomina_stNomina.FechaTermino - NominaTrabajador.Nomina_stNomina.FechaInicio).Days + 1;

                // Retention days stay 0 unless the payroll template name contains "SUELDO".
                NominaTrabajador.trabajadornomina.DiasRetencion = (short)0;
                // For a 15-day period: no DiasQuincenaIMSS variable gives 15, a value of 15 or
                // more gives 0, and a value of 10 gives 10.
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("SUELDO"))
                {
                    if (diasquinquenioimss != null)
                    {
                        if (diasquinquenioimss.Importe >= diasnomina)
                            NominaTrabajador.trabajadornomina.DiasRetencion = (short)0;
                        else
                            NominaTrabajador.trabajadornomina.DiasRetencion = (short)diasquinquenioimss.Importe;
                    }
                    else
                        NominaTrabajador.trabajadornomina.DiasRetencion = (short)diasnomina;
                }

                // IMSS incidence days add up every matching variable row before the cast to short.
                var diasincimss = NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.Concepto == "INCIDENCIA_DIAS_IMSS" && v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Sum(a => a.Importe);
                NominaTrabajador.trabajadornomina.DiasIncapacidadImss = (short)diasincimss;

                // Worker-side retirement and IMSS contributions are Suma totals of their named
                // variables for this worker.
                var CesantiaVejez = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.Concepto == "CesantiaVejezTrabajador" && v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).ToList());
                NominaTrabajador.trabajadornomina.Obrero_RCV = CesantiaVejez;

                var totalImss = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.Concepto == "deduccionimss" && v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).ToList());
                NominaTrabajador.trabajadornomina.Obrero_IMSS = totalImss;

                // The row's absence days use the first TOTAL_FALTAS_QNA variable only and stay
                // unset when there is none.
                var diasfaltasTotales = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "TOTAL_FALTAS_QNA" && x.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();

                if (diasfaltasTotales != null)
                {
                    NominaTrabajador.trabajadornomina.DiasFaltas = (int)diasfaltasTotales.Importe;
                }

                // Rows accumulate in the shared list for GrabarNominaBaseDatos to write.
                NominaTrabajador.Nomina_stNominaTrabajadorLista.Add(NominaTrabajador.trabajadornomina);
            }
            // Called once, after all summary rows for the run are built.
            NominaTrabajador.GrabarNominaBaseDatos();
        }

        /// <summary>
        /// Copies the earnings of the worker in trabajadornomina into PercepcionesDelTrabajador,
        /// each linked through whatever IdNominaTrabajador that summary row holds at the time of
        /// the call.
        /// </summary>
        public override void GrabarPercepciones()
        {
            foreach (var item in NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == NominaTrabajador.trabajadornomina.IdConvenioLaboralTrabajadorCategoria))
            {
                Percepciones_stNominaTrabajadorPercepciones percepcionestrabajador = new Percepciones_stNominaTrabajadorPercepciones();
                percepcionestrabajador.IdNominaTrabajador = NominaTrabajador.trabajadornomina.IdNominaTrabajador;
                percepcionestrabajador.IdPlantillaNominaPercepcion = item.IdPlantillaNominaPercepcion;
                percepcionestrabajador.Importe = item.Importe;

                NominaTrabajador.PercepcionesDelTrabajador.Add(percepcionestrabajador);
            }
        }

        /// <summary>
        /// Unlike the other Grabar* methods, each deduction is added to the context and saved at
        /// once, so its generated key is available to link its sub-deductions.
        /// </summary>
        public override void GrabarDeducciones()
        {
            foreach (var item in NominaTrabajador.ListaDeduccionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == NominaTrabajador.trabajadornomina.IdConvenioLaboralTrabajadorCategoria))
            {
                Deducciones_stNominaTrabajadorDeduccion DeduccionesTrabajador = new Deducciones_stNominaTrabajadorDeduccion();
                DeduccionesTrabajador.IdNominaTrabajador = NominaTrabajador.trabajadornomina.IdNominaTrabajador;
                DeduccionesTrabajador.IdPlantillaNominaDeduccion = item.IdPlantillaNominaDeduccion;
                DeduccionesTrabajador.EsImprimibleRecibo = item.EsImprimibleRecibo;
                DeduccionesTrabajador.Importe = item.Importe;
                bd.Deducciones_stNominaTrabajadorDeduccion.Add(DeduccionesTrabajador);
                bd.SaveChanges();

                // Sub-deductions are copied only for deductions whose template line in this
                // payroll is named exactly "IMSS"; other deductions get none.
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Deducciones_stPlantillaNominaDeducciones.Where(f => f.IdPlantillaNominaDeduccion == item.IdPlantillaNominaDeduccion && f.Deducciones_ctDeduccion.Deduccion == "IMSS").FirstOrDefault() != null)
                {
                    // Matches sub-deductions by both worker contract-category and template
                    // deduction id, so each IMSS deduction receives only its own parts.
                    foreach (var itemsubdeduccion in NominaTrabajador.ListaNominaSubDeduccionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == NominaTrabajador.trabajadornomina.IdConvenioLaboralTrabajadorCategoria && v.IdPlantillaNominaDeduccion == item.IdPlantillaNominaDeduccion))
                    {
                        Deducciones_stNominaTrabajadorSubDeducciones subddson = new Deducciones_stNominaTrabajadorSubDeducciones();
                        subddson.IdNominaTrabajadorDeduccion = DeduccionesTrabajador.IdNominaTrabajadorDeduccion;
                        subddson.IdSubDeduccion = itemsubdeduccion.IdSubDeduccion;
                        subddson.Importe = itemsubdeduccion.Importe;
                        NominaTrabajador.SubDeduccionesDelTrabajador.Add(subddson);
                    }
                }
            }
        }

        /// <summary>
        /// Copies this worker's credit amounts into CreditosDelTrabajador, keyed by credit id and
        /// the current summary row's id.
        /// </summary>
        public override void GrabarCreditos()
        {
            foreach (var item in NominaTrabajador.ListaCreditosTrabajador.Where(v => v.IdConvenioLaboralTrabajadorCategoria == NominaTrabajador.trabajadornomina.IdConvenioLaboralTrabajadorCategoria))
            {
                Creditos_stNominaCreditoTrabajador creditos = new Creditos_stNominaCreditoTrabajador();
                creditos.IdCreditoTrabajador = item.IdCreditoTrabajador;
                creditos.IdNominaTrabajador = NominaTrabajador.trabajadornomina.IdNominaTrabajador;
                creditos.Importe = item.Importe;
                NominaTrabajador.CreditosDelTrabajador.Add(creditos);
            }
        }

        /// <summary>
        /// Copies this worker's pension amounts into PensionesDelTrabajador, keyed by pension id
        /// and the current summary row's id.
        /// </summary>
        public override void GrabarPensiones()
        {
            foreach (var item in NominaTrabajador.ListaPensionesTrabajador.Where(v => v.IdConvenioLaboralTrabajadorCategoria == NominaTrabajador.trabajadornomina.IdConvenioLaboralTrabajadorCategoria))
            {
                Pensiones_stNominaPensionTrabajador pensiones = new Pensiones_stNominaPensionTrabajador();
                pensiones.IdNominaTrabajador = NominaTrabajador.trabajadornomina.IdNominaTrabajador;
                pensiones.IdPensionTrabajador = item.IdPensionTrabajador;
                pensiones.Importe = item.Importe;
                NominaTrabajador.PensionesDelTrabajador.Add(pensiones);
            }
        }

        /// <summary>
        /// Deletes stored results only for payrolls that are not closed. With the default 0 every
        /// worker row of the payroll goes; a positive contract-category id limits it to that
        /// worker.
        /// </summary>
        public override void BorrarNomina(int idn, int idconveniolaboraltrabajadorcategoria = 0)
        {
            bdNovaEntities bdnova = new bdNovaEntities();

            var personalnomina = bdnova.Nomina_stNominaTrabajador.Where(z => z.IdNomina == idn && z.Nomina_stNomina.EsCerrada == false).Select(x => new PersonalNomina() { IdNominaTrabajador = x.IdNominaTrabajador }).ToList();
            if (idconveniolaboraltrabajadorcategoria > 0)
                personalnomina = bdnova.Nomina_stNominaTrabajador.Where(z => z.IdNomina == idn && z.Nomina_stNomina.EsCerrada == false && z.Convenios_stConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria == idconveniolaboraltrabajadorcategoria).Select(x => new PersonalNomina() { IdNominaTrabajador = x.IdNominaTrabajador }).ToList();

            // With nothing to delete, no query for detail rows is made and nothing is saved.
            if (personalnomina.Count() > 0)
            {
                // Earnings, custom earnings, deductions, credits, pensions and sub-deductions are
                // all found by these summary-row ids, then the summary rows themselves.
                var trabajadores = personalnomina.Select(r => r.IdNominaTrabajador).ToArray();
                var pensiones = bdnova.Pensiones_stNominaPensionTrabajador.Where(z => trabajadores.Contains(z.IdNominaTrabajador)).ToList();
                bdnova.Pensiones_stNominaPensionTrabajador.RemoveRange(pensiones);

                var creditos = bdnova.Creditos_stNominaCreditoTrabajador.Where(z => trabajadores.Contains(z.IdNominaTrabajador)).ToList();
                bdnova.Creditos_stNominaCreditoTrabajador.RemoveRange(creditos);

                var deducciones = bdnova.Deducciones_stNominaTrabajadorDeduccion.Where(z => trabajadores.Contains(z.IdNominaTrabajador)).ToList();
                bdnova.Deducciones_stNominaTrabajadorDeduccion.RemoveRange(deducciones);

                var Percepcionespers = bdnova.Percepciones_stNominaTrabajadorPercepcionesPersonalizadas.Where(z => trabajadores.Contains(z.IdNominaTrabajador)).ToList();
                bdnova.Percepciones_stNominaTrabajadorPercepcionesPersonalizadas.RemoveRange(Percepcionespers);

                var percepciones = bdnova.Percepciones_stNominaTrabajadorPercepciones.Where(z => trabajadores.Contains(z.IdNominaTrabajador)).ToList();
                bdnova.Percepciones_stNominaTrabajadorPercepciones.RemoveRange(percepciones);

                var nominatrabajador = bdnova.Nomina_stNominaTrabajador.Where(z => trabajadores.Contains(z.IdNominaTrabajador)).ToList();
                bdnova.Nomina_stNominaTrabajador.RemoveRange(nominatrabajador);

                // Sub-deductions have no summary-row id of their own, so they are matched through
                // their parent deduction's IdNominaTrabajador.
                var subdeducciones = bdnova.Deducciones_stNominaTrabajadorSubDeducciones.Where(z => trabajadores.Contains(z.Deducciones_stNominaTrabajadorDeduccion.IdNominaTrabajador)).ToList();
                bdnova.Deducciones_stNominaTrabajadorSubDeducciones.RemoveRange(subdeducciones);

                // All removals are sent together by this single save.
                bdnova.SaveChanges();
            }
        }

        /// <summary>
        /// Replaces stored results for the run: delete, rebuild summaries and add the detail lists,
        /// all inside a new transaction that ignores any surrounding one.
        /// </summary>
        public override void GrabarNomina()
        {
            TransactionOptions txOptions = new TransactionOptions();
            // ReadUncommitted lets the reads in this transaction see uncommitted changes.
            txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted;

            using (var trn = new TransactionScope(TransactionScopeOption.RequiresNew, txOptions))
            {
                // With exactly one current worker the delete is narrowed to that worker; otherwise
                // the field keeps its existing value, and 0 there deletes the whole payroll.
                if (NominaTrabajador.TrabajadoresVigentes.Count()==1)
                    NominaTrabajador.IdConvenioLaboralTrabajadorCategoria = NominaTrabajador.TrabajadoresVigentes.FirstOrDefault().IdConvenioLaboralTrabajadorCategoria;

                BorrarNomina(NominaTrabajador.IdNomina, NominaTrabajador.IdConvenioLaboralTrabajadorCategoria);
                // The delete has to run first so the rebuilt rows do not sit beside the old ones.
                GrabarStNominaTrabajador();

                var options = new EntityFramework.BulkInsert.Extensions.BulkInsertOptions { EnableStreaming = true };       
                // The detail lists filled by the Grabar* methods are inserted through this class's
                // context.
                bd.Percepciones_stNominaTrabajadorPercepciones.AddRange(NominaTrabajador.PercepcionesDelTrabajador);
                bd.Deducciones_stNominaTrabajadorSubDeducciones.AddRange(NominaTrabajador.SubDeduccionesDelTrabajador);
                bd.Creditos_stNominaCreditoTrabajador.AddRange(NominaTrabajador.CreditosDelTrabajador);
                bd.Pensiones_stNominaPensionTrabajador.AddRange(NominaTrabajador.PensionesDelTrabajador);


                bd.SaveChanges();

                // Commits everything; if any step throws before this line, disposing the scope
                // rolls the whole unit back.
                trn.Complete();
            }
        }

        /// <summary>
        /// Runs only the general salary calculator for every current worker, after the same
        /// per-worker loading as CalcularNomina; there is no start-date filter, no DiasPagados
        /// reset and no save.
        /// </summary>
        public override void CalcularSueldo()
        {
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
            {
                NominaTrabajador.getPercepcionesRetroactivo();
            }

            foreach (var item in NominaTrabajador.TrabajadoresVigentes)
            {
                var idConveniolaboralTrabajador = item.IdConvenioLaboralTrabajadorCategoria;
                var idTrabajador = item.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                NominaTrabajador.setIncidenciaTrabajador(idTrabajador);
                NominaTrabajador.setParametrosCreditosTrabajador(idTrabajador);
                NominaTrabajador.setPensionesTrabajador(idTrabajador);
                NominaTrabajador.setPercepcionesPersonalizadas(idConveniolaboralTrabajador, NominaTrabajador.Nomina.Nomina_ctPlantillaNomina.IdPeriodoNomina);
                NominaTrabajador.setHorarioPorTrabajador(item);

                var Sueldo = new Percepciones.Sueldo();
                Sueldo.Calcular(item, NominaTrabajador);
            }
        }

        /// <summary>
        /// Runs only the grocery aid calculator for every current worker; the loading matches
        /// CalcularSueldo except that the schedule is not set, and nothing is saved.
        /// </summary>
        public override void CalcularAyudaDespensa()
        {
            if(NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
            {
                NominaTrabajador.getPercepcionesRetroactivo();
            }

            foreach (var item in NominaTrabajador.TrabajadoresVigentes)
            {
                var idConveniolaboralTrabajador = item.IdConvenioLaboralTrabajadorCategoria;
                var idTrabajador = item.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                NominaTrabajador.setIncidenciaTrabajador(idTrabajador);
                NominaTrabajador.setParametrosCreditosTrabajador(idTrabajador);
                NominaTrabajador.setPensionesTrabajador(idTrabajador);
                NominaTrabajador.setPercepcionesPersonalizadas(idConveniolaboralTrabajador, NominaTrabajador.Nomina.Nomina_ctPlantillaNomina.IdPeriodoNomina);

                var AyudaDespensa = new Percepciones.AyudaDespensa();
                AyudaDespensa.Calcular(item, NominaTrabajador);
            }
        }
    }
}
