/*
 * Runs the payroll calculation for the workers held in one Nomina_stNominaTrabajador context, then
 * builds and saves one result record per worker. CalcularNomina walks TrabajadoresVigentes and
 * loads each worker's incidences, credit parameters, pensions, personalized percepciones and
 * schedule into the shared context. It then calls the Generar methods in a fixed order: permisos,
 * percepciones, adjustments, incapacities, deductions, pensions and credits, or a shorter path for
 * retroactive calculations. Every calculator receives the same context and the current category
 * assignment. GrabarStNominaTrabajador then reads the context's percepcion, deduccion, credito,
 * pension and variable lists, filtered by assignment id, to fill totals, hours, rates and days,
 * and finishes with one database save.
 */
using Nova.Models.DataTable;
using Nova.Models.Nomina;
using SeguridadAlumnos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using static Nova.Models.Nomina.PercepcionesNominaTrabajador;

namespace Nova.Models.Calculos
{
    /// <summary>
    /// Payroll strategy that overrides the Nomina hooks. Each instance works on the single context
    /// passed to its constructor, so calculation and saving must use the same instance.
    /// </summary>
    public class NominaDocenteDefinitivo : Nomina
    {
        /// <summary>
        /// Entity context used only in GrabarStNominaTrabajador, to look up which plantilla
        /// percepcion ids belong to the despensa concepts.
        /// </summary>
        bdNovaEntities bd = new bdNovaEntities();
        bdNovaEntities bd1 = new bdNovaEntities();
        /// <summary>
        /// Shared state for the whole run. Every Generar method, every calculator and the save step
        /// read from and write to this one object, so per-worker data loaded in CalcularNomina is
        /// what the calculators see.
        /// </summary>
        Nomina_stNominaTrabajador NominaTrabajador;
        /// <summary>
        /// Only stores the context. Nothing is calculated or loaded from the database until one of
        /// the Calcular methods runs.
        /// </summary>
        public NominaDocenteDefinitivo(Nomina_stNominaTrabajador Nt)
        {
            NominaTrabajador = Nt;
        }
        /// <summary>
        /// In an "EXTRAORDINARIA" payroll only the personalized percepcion runs. Every other
        /// payroll type runs the base salary and club hours first, then the personalized
        /// percepcion, then the long list of benefits below, in that order.
        /// </summary>
        public override void GenerarPercepciones(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            // The comparison is an exact, case-sensitive string match on the payroll type name;
            // any other spelling counts as a regular payroll.
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
            {
                Percepciones.SueldoDocenteBase s1 = new Percepciones.SueldoDocenteBase();
                s1.Calcular(cltc, NominaTrabajador,null);

                Percepciones.HorasClub s2 = new Percepciones.HorasClub();
                s2.Calcular(cltc, NominaTrabajador, null);
            }
            
            Percepciones.PercepcionPersonalizada s25 = new Percepciones.PercepcionPersonalizada();
            // This calculator takes a fourth argument, passed as null here, unlike the
            // three-argument calls around it.
            s25.Calcular(cltc, NominaTrabajador, null,null);


            // Same exact-match test as above, repeated because the personalized percepcion sits
            // between the two guarded blocks and must run for every payroll type.
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
            {
                Percepciones.QuinquenioDocente s3 = new Percepciones.QuinquenioDocente();
                // The same calculator class runs twice, first with false and then with true, so
                // two separate quinquenio results are requested for the same worker.
                s3.Calcular(cltc, NominaTrabajador, false);

                Percepciones.QuinquenioDocente s4 = new Percepciones.QuinquenioDocente();
                // A fresh instance is created for the second pass rather than reusing the first
                // one, so no state from the false pass is carried into this call.
                s4.Calcular(cltc, NominaTrabajador, true);

                Percepciones.EficienciaTrabajoDocenteDefinitivo s5 = new Percepciones.EficienciaTrabajoDocenteDefinitivo();
                s5.Calcular(cltc, NominaTrabajador, null);

                Percepciones.GuarderiaBaseDocente s6 = new Percepciones.GuarderiaBaseDocente();
                s6.Calcular(cltc, NominaTrabajador, null);

                Percepciones.AdquisicionLibros s7 = new Percepciones.AdquisicionLibros();
                s7.Calcular(cltc, NominaTrabajador, null);

                Percepciones.MaterialDidacticoJornadaExcedente s8 = new Percepciones.MaterialDidacticoJornadaExcedente();
                s8.Calcular(cltc, NominaTrabajador, null);

                Percepciones.CompensacionActuacionProductividad s9 = new Percepciones.CompensacionActuacionProductividad();
                s9.Calcular(cltc, NominaTrabajador, null);

                Percepciones.AyudaDespensa s10 = new Percepciones.AyudaDespensa();
                s10.Calcular(cltc, NominaTrabajador, null);

                Percepciones.ValesDespensaSpd s101 = new Percepciones.ValesDespensaSpd();
                s101.Calcular(cltc, NominaTrabajador, null);

                Percepciones.PuntualidadyAsistenciaDocente s11 = new Percepciones.PuntualidadyAsistenciaDocente();
                s11.Calcular(cltc, NominaTrabajador, null);

                Percepciones.PrimaVacacionalDocente s12 = new Percepciones.PrimaVacacionalDocente();
                s12.Calcular(cltc, NominaTrabajador, null);

                Percepciones.UtilesEscolares s13 = new Percepciones.UtilesEscolares();
                s13.Calcular(cltc, NominaTrabajador, null);

                // The aguinaldo calculator runs before the proportional-parts aguinaldo and before
                // the calendar-day adjustment and prima de antigüedad; keep this sequence when
                // inserting new percepciones so earlier results stay in place when later
                // calculators run.
                Percepciones.Aguinaldo s14 = new Percepciones.Aguinaldo();
                s14.Calcular(cltc, NominaTrabajador, null);
                
                Percepciones.PrestacionesAdicionales s15 = new Percepciones.PrestacionesAdicionales();
                s15.Calcular(cltc, NominaTrabajador, null);
                
                Percepciones.SuperacionAcademica s16 = new Percepciones.SuperacionAcademica();
                s16.Calcular(cltc, NominaTrabajador, null);

                Percepciones.AjusteDiasCalendario s17 = new Percepciones.AjusteDiasCalendario();
                s17.Calcular(cltc, NominaTrabajador, null);

                Percepciones.aguinaldoPartesProporcionales s18 = new Percepciones.aguinaldoPartesProporcionales();
                s18.Calcular(cltc, NominaTrabajador, null);

                Percepciones.PrimaAntiguedad s19 = new Percepciones.PrimaAntiguedad();
                s19.Calcular(cltc, NominaTrabajador, null);

                Percepciones.DiasDeDescansoObligatorioDocente s20 = new Percepciones.DiasDeDescansoObligatorioDocente();
                s20.Calcular(cltc, NominaTrabajador, null);

                Percepciones.VacacionesPartesProporcionales s21 = new Percepciones.VacacionesPartesProporcionales();
                // Proportional vacation parts are the last percepcion computed for regular
                // payrolls.
                s21.Calcular(cltc, NominaTrabajador, null);
               

            }

        }

        /// <summary>
        /// Incapacities are handled by one deduction calculator. CalcularNomina only calls this for
        /// non-extraordinary payrolls, after all percepcion adjustments.
        /// </summary>
        public override void GenerarIncapacidades(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            Deducciones.EnfermedadGeneral s1 = new Deducciones.EnfermedadGeneral();
            s1.Calcular(cltc, NominaTrabajador);
        }

        /// <summary>
        /// Retroactive payrolls compute only SDI and then ISR; none of the absence, union, IMSS or
        /// personalized deductions of the regular path apply.
        /// </summary>
        public override void GenerarDeduccionesRetroactivo(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            Deducciones.SDI s1 = new Deducciones.SDI();
            s1.Calcular(cltc, NominaTrabajador);

            Deducciones.ISR s2 = new Deducciones.ISR();
            s2.Calcular(cltc, NominaTrabajador);

            
        }

        /// <summary>
        /// Absence and punctuality discounts run only outside extraordinary payrolls. Personalized
        /// deductions, union dues, SDI, IMSS and ISR run for every payroll type that reaches this
        /// method, with ISR last.
        /// </summary>
        public override void GenerarDeducciones(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
            {
                Deducciones.FaltasDocente s2 = new Deducciones.FaltasDocente();
                s2.Calcular(cltc, NominaTrabajador);

                Deducciones.DescuentosDiasEconomicosYPuntualidad s4 = new Deducciones.DescuentosDiasEconomicosYPuntualidad();
                s4.Calcular(cltc, NominaTrabajador);

                Deducciones.DescuentosPuntualidad s5 = new Deducciones.DescuentosPuntualidad();
                s5.Calcular(cltc, NominaTrabajador);
            }

            // Personalized deductions are taken for every payroll type, including extraordinary
            // ones.
            Deducciones.DeduccionesPersonalizadas sd2 = new Deducciones.DeduccionesPersonalizadas();
            sd2.Calcular(cltc, NominaTrabajador,null);

            Deducciones.CuotaSindicalDocente sa1 = new Deducciones.CuotaSindicalDocente();
            sa1.Calcular(cltc, NominaTrabajador);

            Deducciones.SDI a1 = new Deducciones.SDI();
            a1.Calcular(cltc, NominaTrabajador);

            Deducciones.IMSS a2 = new Deducciones.IMSS();
            a2.Calcular(cltc, NominaTrabajador);

            // ISR is the final deduction computed in this method, after SDI and IMSS.
            Deducciones.ISR s1 = new Deducciones.ISR();
            s1.Calcular(cltc, NominaTrabajador);
        }

        /// <summary>
        /// Called from CalcularNomina only for non-extraordinary payrolls and only when the worker
        /// has no active incapacity.
        /// </summary>
        public override void GenerarCreditos(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            Deducciones.Credito s1 = new Deducciones.Credito();
            s1.Calcular(cltc, NominaTrabajador);
        }

        /// <summary>
        /// Pensions are reached on the retroactive path and on both branches of the regular path,
        /// so this is the one Generar step besides deductions that extraordinary payrolls also run.
        /// </summary>
        public override void GenerarPensiones(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            Deducciones.Pension s1 = new Deducciones.Pension();
            s1.Calcular(cltc, NominaTrabajador);
        }

        /// <summary>
        /// Main entry point. It runs the calculators for each valid worker and always ends by
        /// building and saving the result records through GrabarStNominaTrabajador.
        /// </summary>
        public override void CalcularNomina()
        {
            // For retroactive calculations the retroactive percepciones are loaded once, before
            // any worker is processed.
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
            {
                NominaTrabajador.getPercepcionesRetroactivo();
            }

            // Start time is taken once for the whole run.
            NominaTrabajador.HoraInicioProceso = DateTime.Now;

            // Each item is one worker-category assignment, so a worker with two assignments is
            // processed twice, once per assignment id.
            foreach (Convenios_stConvenioLaboralTrabajadorCategoria cltc in NominaTrabajador.TrabajadoresVigentes)
            {
                bool ClltcValido = false;

                // Only first-time calculations with a payment start date are checked. Such an
                // assignment is valid when the start date falls inside the period or on or before
                // its start; with a period 1–15, a start on the 20th is the only case left invalid
                // and skipped. All other assignments are always valid.
                if (cltc.FechaInicioPago != null && cltc.EsPrimerCalculo)
                {
                    if (cltc.FechaInicioPago >= NominaTrabajador.Nomina_stNomina.FechaInicio && cltc.FechaInicioPago <= NominaTrabajador.Nomina_stNomina.FechaTermino)
                    {
                        ClltcValido = true;
                    }
                    else if (cltc.FechaInicioPago <= NominaTrabajador.Nomina_stNomina.FechaInicio && cltc.EsPrimerCalculo)
                    {
                        ClltcValido = true;
                    }

                    // Every first-calculation assignment with a start date is recorded here,
                    // whether it turned out valid or not.
                    NominaTrabajador.TrabajadoresConCalculoConFechaAnterior.Add(cltc);
                }
                else
                {
                    ClltcValido = true;
                }

                if (ClltcValido)
                {
                    // In a normal run the paid days restart at the full payroll days for each
                    // worker; in a per-worker recalculation the existing DiasPagados value is
                    // kept.
                    if (!NominaTrabajador.EsRecalculoPorTrabajador)
                        NominaTrabajador.DiasPagados = NominaTrabajador.DiasNomina;

                    int IdCltc = cltc.IdConvenioLaboralTrabajadorCategoria;
                    int IdTrabajador = cltc.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                    // These setters load the worker's own incidences, credit parameters, pensions,
                    // personalized percepciones and schedule into the context; they must run
                    // before any Generar call, because the calculators only receive the context
                    // and the assignment.
                    NominaTrabajador.setIncidenciaTrabajador(IdTrabajador);
                    NominaTrabajador.setParametrosCreditosTrabajador(IdTrabajador);
                    NominaTrabajador.setPensionesTrabajador(IdTrabajador);
                    // Personalized percepciones are keyed by assignment id and the payroll
                    // plantilla's period, while the other loaders above use the worker id.
                    NominaTrabajador.setPercepcionesPersonalizadas(IdCltc, NominaTrabajador.Nomina.Nomina_ctPlantillaNomina.IdPeriodoNomina);
                    NominaTrabajador.setHorarioPorTrabajador(cltc);

                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
                    {
                        // Retroactive path: generate the retroactive amounts, then SDI and ISR,
                        // then pensions. No permisos, credits, incapacities or adjustments are
                        // run.
                        NominaTrabajador.GenerarRetroactivo(cltc);
                        GenerarDeduccionesRetroactivo(cltc);
                        GenerarPensiones(cltc);
                    }
                    else
                    {
                        // GenerarPermisos comes from the base class and runs before percepciones
                        // on the regular path.
                        GenerarPermisos(cltc);
                        GenerarPercepciones(cltc);

                        if(NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
                        {
                            // First adjustment pass with false, before deductions; the same method
                            // is called again with true after deductions, further down.
                            NominaTrabajador.GenerarAjustesPerpceciones(cltc, false);
                            NominaTrabajador.GenerarAjustesPerpcecionesHorasExtraOrdinarias(cltc, false);
                            NominaTrabajador.GenerarAjustesPerpcecionesCambiodeHoras(cltc);
                            NominaTrabajador.GenerarAjustesSueldosCambioContrato(cltc);
                            NominaTrabajador.AjustesPorBajasSinPago(cltc);
                            // Maternity and work-risk data are loaded right before
                            // GenerarIncapacidades, which needs them in the context.
                            NominaTrabajador.setMaternidadRiesgoTrabajoTrabajador(cltc);
                            GenerarIncapacidades(cltc);
                        }

                        // When the context flags an active incapacity, the worker gets no
                        // deductions, pensions or credits in this run.
                        if (!NominaTrabajador.TrabajadorConIncapacipdadActiva)
                        {
                            GenerarDeducciones(cltc);
                            
                            if(NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
                            {
                                // Second adjustment pass, after deductions and before pensions,
                                // credits and the Infonavit deduction adjustment.
                                NominaTrabajador.GenerarAjustesPerpceciones(cltc,true);
                                GenerarPensiones(cltc);
                                GenerarCreditos(cltc);
                                NominaTrabajador.CalcularAjusteDeduccionInfonavit(cltc);
                            }
                            else
                            {
                                // Extraordinary payrolls still apply pensions but skip credits,
                                // the second adjustment pass and the Infonavit adjustment.
                                GenerarPensiones(cltc);
                            }

                        }
                    }
                }
                // Sits outside the validity check and is overwritten on every pass, so after the
                // loop it holds the moment the last assignment finished, skipped ones included.
                NominaTrabajador.HoraFinProceso = DateTime.Now;
            }

            // Records are built for every assignment in TrabajadoresVigentes, including those
            // skipped as invalid above.
            GrabarStNominaTrabajador();

        }

        /// <summary>
        /// Builds one Nomina_stNominaTrabajador per assignment from the lists filled during
        /// calculation, adds it to Nomina_stNominaTrabajadorLista and then saves everything in one
        /// call at the end.
        /// </summary>
        public override void GrabarStNominaTrabajador()
        {
            // The per-worker detail lists are replaced with empty ones before the loop.
            NominaTrabajador.CreditosDelTrabajadorNoAplicados = new List<Creditos_stNominaCreditoTrabajadorNoAplicados>();
            NominaTrabajador.CreditosDelTrabajador = new List<Creditos_stNominaCreditoTrabajador>();
            NominaTrabajador.PercepcionesDelTrabajador = new List<Percepciones_stNominaTrabajadorPercepciones>();
            NominaTrabajador.DeduccionesDelTrabajador = new List<Deducciones_stNominaTrabajadorDeduccion>();
            NominaTrabajador.PensionesDelTrabajador = new List<Pensiones_stNominaPensionTrabajador>();

            int conteo = 0;
            foreach (Convenios_stConvenioLaboralTrabajadorCategoria cltc in NominaTrabajador.TrabajadoresVigentes)
            {
                conteo++;
                // Sub-deductions are reset for each assignment, unlike the lists cleared once
                // above.
                NominaTrabajador.SubDeduccionesDelTrabajador = new List<Deducciones_stNominaTrabajadorSubDeducciones>();

                #region crear el stNominaTrabajador Calculado
                NominaTrabajador.trabajadornomina = null;

                // A new record is created per assignment; the reference in trabajadornomina is
                // what gets added to the output list below.
                NominaTrabajador.trabajadornomina = new Nomina_stNominaTrabajador();
                NominaTrabajador.trabajadornomina.IdConvenioLaboralTrabajadorCategoria = cltc.IdConvenioLaboralTrabajadorCategoria;
                NominaTrabajador.trabajadornomina.IdNomina = NominaTrabajador.IdNomina;
                // Gross salary is the sum of all this assignment's percepciones, whatever their
                // concept.
                NominaTrabajador.trabajadornomina.SueldoBruto = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());

                //Sumar sueldos tabulares
                NominaTrabajador.trabajadornomina.SueldoTabular = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores
                    .Where(v => v.Concepto.Contains("SUELDO JORNADA") && v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());

                // Additional percepciones are whatever gross salary holds beyond the "SUELDO
                // JORNADA" concepts; with a gross of 10000 and 8000 of jornada salary this gives
                // 2000.
                NominaTrabajador.trabajadornomina.PercepcionesAdicionales = NominaTrabajador.trabajadornomina.SueldoBruto - NominaTrabajador.trabajadornomina.SueldoTabular.Value;

                // Read from the calculation variables; when no "SUELDO DIARIO" variable exists for
                // this assignment the daily salary is 0.
                NominaTrabajador.trabajadornomina.SueldoDiario = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "SUELDO DIARIO"
                    && x.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(s=>s.Importe).FirstOrDefault();



                NominaTrabajador.trabajadornomina.TotalDeducciones = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaDeduccionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());
                // Net pay subtracts deductions, credits and pensions from gross pay. Example:
                // gross 10000, deductions 1200, credits 500, pensions 300 gives a net of 8000.
                NominaTrabajador.trabajadornomina.SueldoNeto = NominaTrabajador.trabajadornomina.SueldoBruto - NominaTrabajador.trabajadornomina.Suma(
                    NominaTrabajador.ListaDeduccionesTrabajadores.Where(i => i.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList()) - NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaCreditosTrabajador.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList()) - NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPensionesTrabajador.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());

                NominaTrabajador.trabajadornomina.SueldoTransferencia = 0;
                NominaTrabajador.trabajadornomina.SueldoMonedero = 0;

                // Ids of the plantilla percepciones named "AYUDA PARA DESPENSA" or "VALES DE
                // DESPENSA", read from the database on each pass of the loop.
                short[] cayuda = bd.Percepciones_stPlantillaNominaPercepciones.Where(g => g.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA" || g.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA").Select(H => H.IdPlantillaNominaPercepcion).ToArray();
                decimal tayuda = NominaTrabajador.ListaPercepcionesTrabajadores.Where(d => d.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && cayuda.Contains(d.IdPlantillaNominaPercepcion)).Sum(d => d.Importe);
                // Bank transfer amount is net pay minus the despensa amounts; with a net of 8000
                // and 600 of despensa, 7400 is transferred.
                NominaTrabajador.trabajadornomina.SueldoTransferencia = NominaTrabajador.trabajadornomina.SueldoNeto - tayuda;

                
                // The despensa ids are looked up again with the same query; the despensa total
                // itself becomes the monedero amount, so transfer plus monedero equals net pay.
                cayuda = bd.Percepciones_stPlantillaNominaPercepciones.Where(g => g.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA" || g.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA").Select(H => H.IdPlantillaNominaPercepcion).ToArray();
                NominaTrabajador.trabajadornomina.SueldoMonedero = NominaTrabajador.ListaPercepcionesTrabajadores.Where(d => d.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && cayuda.Contains(d.IdPlantillaNominaPercepcion)).Sum(d => d.Importe);


                // Hour counts come from named variables, default to 0 when absent, and are
                // truncated to short by the explicit cast, so 39.5 hours becomes 39.
                NominaTrabajador.trabajadornomina.HorasSemanaMes = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasSemanaMes" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.HorasSemanaMesTrabajadas = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasSemanaMesTrabajadas" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.HorasExcedentes = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasExcedentes" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.HorasTrabajadasExcedentes = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasTrabajadasExcedentes" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();

                NominaTrabajador.trabajadornomina.HorasInterinas = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasInterinas" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.HorasTrabajadasInterinas = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasTrabajadasInterinas" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();

                // In a retroactive calculation every percepcion counts as variable, so the
                // variable sum equals gross pay.
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
                {
                    NominaTrabajador.trabajadornomina.SumaPercepcionesVariables = NominaTrabajador.trabajadornomina.SueldoBruto;
                }
                else
                {
                    // Otherwise only percepciones flagged EsVariable are summed.
                    NominaTrabajador.trabajadornomina.SumaPercepcionesVariables = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && v.EsVariable == true).ToList());
                }
                
                // Provisional taxable gross; it is replaced further down by the sum of the
                // percepciones marked gravable.
                NominaTrabajador.trabajadornomina.SalarioBrutoGravable = NominaTrabajador.trabajadornomina.SumaPercepcionesVariables;

                NominaTrabajador.trabajadornomina.BaseGravable = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "BASE GRAVABLE"
                     && x.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();



                // ISR and the monthly employment subsidy are only set when their variables exist,
                // so missing values leave the record's defaults in place.
                Nomina.VariablesNominaTrabajador var = NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "Isr" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                if(var != null)NominaTrabajador.trabajadornomina.Isr = var.Importe;

                Nomina.VariablesNominaTrabajador varobs = NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "CantidadSubsidioEmpleoMensual" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                if (varobs != null) NominaTrabajador.trabajadornomina.CantidadSubsidioEmpleoMensual = varobs.Importe;

                // Paid days for this assignment come from the "DIASLABORADOS" variable, 0 when
                // absent, and overwrite the context value set during calculation.
                NominaTrabajador.DiasPagados = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "DIASLABORADOS"
                    && x.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();

                
                // Context faltas sum every "FALTAS" variable of the assignment, while the record's
                // DiasFaltas further down takes only the first one.
                decimal f = NominaTrabajador.ListaVariablesNominaTrabajador.Where(F => F.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && F.Concepto == "FALTAS").Sum(e => e.Importe);
                NominaTrabajador.DiasFaltas = (short)f;
                
                
                NominaTrabajador.trabajadornomina.DiasPagados = NominaTrabajador.DiasPagados;
                // Effective worked days are stored equal to paid days.
                NominaTrabajador.trabajadornomina.DiasEfectivosLaborados = NominaTrabajador.DiasPagados;

                // Insertar costo por hora ORDINARIO

                Plazas_ctCostoHoraJornada costoxhora = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == cltc.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();

                // Hour costs come from the first rate whose category matches the assignment's
                // plaza category; without one, all cost fields and HorasEfectivasDeTrabajo stay
                // unset.
                if (costoxhora != null)
                {
                    NominaTrabajador.trabajadornomina.CostoPorHora = costoxhora.CostoPorHora;
                    NominaTrabajador.trabajadornomina.CostoPorHoraExcedente = costoxhora.CostoPorHoraExcedente;
                    NominaTrabajador.trabajadornomina.CostoPorHorasInterinas = costoxhora.CostoPorHoraInterina;
                    NominaTrabajador.trabajadornomina.CostoMaterialDidactico = costoxhora.CostoMaterialDidactico;
                    NominaTrabajador.trabajadornomina.CostoEficienciaExcedente = costoxhora.CostoEficienciaExcedente;
                    NominaTrabajador.trabajadornomina.CostoMaterialDidacticoExcedente = costoxhora.CostoMaterialDidacticoExcedente;
                    NominaTrabajador.trabajadornomina.CostoEficienciaJornada = costoxhora.CostoEficienciaJornada;
                    // Effective hours add worked jornada, excess and interim hours, for example 30
                    // + 5 + 4 = 39.
                    NominaTrabajador.trabajadornomina.HorasEfectivasDeTrabajo = (short)(NominaTrabajador.trabajadornomina.HorasSemanaMesTrabajadas + NominaTrabajador.trabajadornomina.HorasTrabajadasExcedentes + NominaTrabajador.trabajadornomina.HorasTrabajadasInterinas);
                }
                
                

                
                // Only the presence of the "EsHorarioAnterior" variable matters; its amount is not
                // read.
                if(NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "EsHorarioAnterior" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault() != null )
                {
                    NominaTrabajador.trabajadornomina.EsHorarioAnterior = true;
                }

                Nomina.VariablesNominaTrabajador vcicloescolar2 = NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "CICLOESCOLARUTILIZADOENCARGAHORARIA" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();

                // The school cycle is taken from the text field ConceptoExtra, not from the
                // amount.
                if (vcicloescolar2 != null) NominaTrabajador.trabajadornomina.CicloEscolar = vcicloescolar2.ConceptoExtra;
                NominaTrabajador.trabajadornomina.HorasFaltas = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "FALTA POR HORAS" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                
                // Truncated first "FALTAS" value; it can be replaced by "TOTAL_FALTAS_QNA" at the
                // end of the loop.
                NominaTrabajador.trabajadornomina.DiasFaltas = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "FALTAS" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.HorasTrabajadasInterinas = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasTrabajadasInterinas" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();

                
                NominaTrabajador.trabajadornomina.SalarioDiarioIntegrado = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "SALARIO DIARIO INTEGRADO"
                    && x.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();
                
                // Quinquenio percepciones are matched by name containing "QUINQUENIO", so any
                // percepcion with that word in its name is included.
                short[] quinquenios = NominaTrabajador.PlantillaNominaPercepciones.Where(s => s.Percepciones_ctPercepcion.Percepcion.Contains("QUINQUENIO")).Select(x => x.IdPlantillaNominaPercepcion).ToArray();
                // Daily quinquenio is the assignment's quinquenio total over paid days, rounded to
                // 2 decimals; 750 over 15 days gives 50.00, and zero paid days yields 0 instead of
                // dividing by zero.
                decimal quinker = NominaTrabajador.DiasPagados == 0 ? 0 : Math.Round(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && quinquenios.Contains(v.IdPlantillaNominaPercepcion)).Sum(f => f.Importe) / NominaTrabajador.DiasPagados, 2);

                short[] material = NominaTrabajador.PlantillaNominaPercepciones.Where(s => s.Percepciones_ctPercepcion.Percepcion.Contains("MATERIAL")).Select(x => x.IdPlantillaNominaPercepcion).ToArray();
                // Daily material didáctico uses the same division and rounding for percepciones
                // whose names contain "MATERIAL".
                decimal matker = NominaTrabajador.DiasPagados == 0 ? 0 : Math.Round(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && material.Contains(v.IdPlantillaNominaPercepcion)).Sum(f => f.Importe) / NominaTrabajador.DiasPagados, 2);

                NominaTrabajador.trabajadornomina.QuinquenioDiario = quinker;
                NominaTrabajador.trabajadornomina.MaterialDidacticoDiario = matker;
                Percepciones_stPlantillaNominaPercepciones idquinqueniopercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO").FirstOrDefault();

                // Homologated categories add the percepcion named exactly "QUINQUENIO" to all
                // "SUELDO" concepts; other categories, or a plantilla without that percepcion, use
                // the salary concepts alone.
                if(idquinqueniopercepcion != null && cltc.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                NominaTrabajador.trabajadornomina.SueldoBrutoQuinquenioDiario = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.Concepto.Contains("SUELDO") && v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList()) +
                    NominaTrabajador.ListaPercepcionesTrabajadores.Where(g => g.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && idquinqueniopercepcion.IdPlantillaNominaPercepcion == g.IdPlantillaNominaPercepcion).Sum(e => e.Importe);

                else
                    NominaTrabajador.trabajadornomina.SueldoBrutoQuinquenioDiario = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.Concepto.Contains("SUELDO") && v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());


                //Si existe percepcion para ajuste de ejemplo (Ajuste por cambio de puesto)
                
                Nomina.VariablesNominaTrabajador varajustepercepciones = NominaTrabajador.ListaVariablesNominaTrabajador.Where(z => z.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && z.Concepto == "ajustepercepciones").FirstOrDefault();


                if(varajustepercepciones != null)
                {
                    // Convert.ToInt32 rounds a decimal to the nearest integer with ties to even,
                    // so 7.5 days becomes 8 and 6.5 becomes 6.
                    NominaTrabajador.trabajadornomina.DiasDeAjuste = Convert.ToInt32(varajustepercepciones.Importe);
                }

                // Adjustment percepciones are those whose names contain "AJUSTE", "DEVOLUCIÓN"
                // (with the accent) or "DIFERENCIA".
                short[] idperceAjustessueldo = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion.Contains("AJUSTE") || x.Percepciones_ctPercepcion.Percepcion.Contains("DEVOLUCIÓN") || x.Percepciones_ctPercepcion.Percepcion.Contains("DIFERENCIA")).Select(z => z.IdPlantillaNominaPercepcion).ToArray();

                // Only adjustment amounts whose concept mentions salary or quinquenio are added,
                // while any deduction whose concept mentions them is subtracted.
                decimal ajustesueldoquin = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && idperceAjustessueldo.Contains(v.IdPlantillaNominaPercepcion) &&  (v.Concepto.Contains("SUELDO") || v.Concepto.Contains("QUINQUENIO"))).ToList());
                decimal deducajustesueldo = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaDeduccionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && (v.Concepto.Contains("SUELDO") || v.Concepto.Contains("QUINQUENIO"))).ToList());

                // Example: 9000 of salary plus quinquenio, 300 of matching adjustments and 450 of
                // matching deductions gives 8850.
                NominaTrabajador.trabajadornomina.SueldoBrutoQuinquenioDiario = NominaTrabajador.trabajadornomina.SueldoBrutoQuinquenioDiario + ajustesueldoquin - deducajustesueldo;

                // The variable-percepcion sum is computed again outside retroactive calculations,
                // with the same filter as above.
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo != "RETROACTIVO")
                    NominaTrabajador.trabajadornomina.SumaPercepcionesVariables = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && v.EsVariable == true).ToList());
                NominaTrabajador.trabajadornomina.SalarioBrutoGravable = NominaTrabajador.trabajadornomina.SumaPercepcionesVariables;
                var gravables = NominaTrabajador.PlantillaNominaPercepciones.Where(s => s.Percepciones_ctPercepcion.EsGravable).Select(x => x.IdPlantillaNominaPercepcion).ToArray();
                // This value replaces the assignment just before it: the final taxable gross is
                // the sum of percepciones whose catalogue entry is marked EsGravable.
                NominaTrabajador.trabajadornomina.SalarioBrutoGravable = NominaTrabajador.ListaPercepcionesTrabajadores.Where(z => z.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && gravables.Contains(z.IdPlantillaNominaPercepcion)).Sum(x => x.Importe);


                // Per-worker recalculations mark the record as a half receipt and give it the
                // recalculation status id from the context.
                if (NominaTrabajador.EsRecalculoPorTrabajador)
                {
                    NominaTrabajador.trabajadornomina.EsMedioRecibo = true;
                    NominaTrabajador.trabajadornomina.IdNominaTrabajadorEstatus = NominaTrabajador.IdNominaTrabajadorEstatusRecalculo;
                }

                // The entry date comes from the worker's seniority data, looked up by worker id
                // rather than assignment id.
                Antiguedad ant = NominaTrabajador.QuinquenioTrabajadorAntiguedad.getAntiguedadPorTrabajador(cltc.Convenios_stConvenioLaboralTrabajador.IdTrabajador);

                NominaTrabajador.trabajadornomina.FechaIngreso = ant.FechaIngreso;
                NominaTrabajador.trabajadornomina.EsAlta = cltc.EsPrimerCalculo;

                // The record is added by reference, so the retention, IMSS and faltas fields set
                // after this line still reach the saved list.
                NominaTrabajador.Nomina_stNominaTrabajadorLista.Add(NominaTrabajador.trabajadornomina);
                #endregion

                Nomina.VariablesNominaTrabajador vDiasQuin = NominaTrabajador.ListaVariablesNominaTrabajador.Where(a => a.Concepto == "DiasQuincenaIMSS" && a.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();

                // Period length counts both ends: 1 to 15 of a month gives 15 days.
                int NumDiasPeriodo = (NominaTrabajador.Nomina_stNomina.FechaTermino - NominaTrabajador.Nomina_stNomina.FechaInicio).Days + 1;

                NominaTrabajador.trabajadornomina.DiasRetencion = 0;
                
                // Retention days are computed only for plantillas whose name contains "SUELDO".
                // With a 15-day period, a DiasQuincenaIMSS value of 10 gives 10, a value of 15 or
                // more gives 0, and a missing variable gives the full 15.
                if(NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("SUELDO"))
                {
                    if (vDiasQuin != null)
                    {
                        if (vDiasQuin.Importe >= NumDiasPeriodo)
                            NominaTrabajador.trabajadornomina.DiasRetencion = 0;
                        else
                            NominaTrabajador.trabajadornomina.DiasRetencion = (short)vDiasQuin.Importe;
                    }
                    else
                    {
                        NominaTrabajador.trabajadornomina.DiasRetencion = (short)NumDiasPeriodo;
                    }
                }



                // IMSS incapacity days add up every "INCIDENCIA_DIAS_IMSS" variable of the
                // assignment.
                NominaTrabajador.trabajadornomina.DiasIncapacidadImss = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.Concepto == "INCIDENCIA_DIAS_IMSS" && v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Sum(a => a.Importe);
                // Worker-side retirement and old-age contributions come from
                // "CesantiaVejezTrabajador" variables, while the IMSS worker share comes from
                // "deduccionimss" variables.
                decimal deduccionimss = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.Concepto == "CesantiaVejezTrabajador" && v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());
                NominaTrabajador.trabajadornomina.Obrero_RCV = deduccionimss;

                deduccionimss = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.Concepto == "deduccionimss" && v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());
                NominaTrabajador.trabajadornomina.Obrero_IMSS = deduccionimss;

                Nomina.VariablesNominaTrabajador varfaltasperiodo = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "TOTAL_FALTAS_QNA" && x.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();

                // When a "TOTAL_FALTAS_QNA" variable exists it replaces the faltas set earlier,
                // with the decimal truncated to int.
                if (varfaltasperiodo != null)
                {
                    NominaTrabajador.trabajadornomina.DiasFaltas = (int)varfaltasperiodo.Importe;
                }
            }
            // One save after every assignment has been turned into a record.
            NominaTrabajador.GrabarNominaBaseDatos();
        }

        /// <summary>
        /// Computes only the Sueldo percepcion for each assignment, after the same per-worker
        /// loading as CalcularNomina; it has no validity check and does not save.
        /// </summary>
        public override void CalcularSueldo()
        {
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
            {
                NominaTrabajador.getPercepcionesRetroactivo();
            }
            foreach (Convenios_stConvenioLaboralTrabajadorCategoria cltc in NominaTrabajador.TrabajadoresVigentes)
            {
                int IdCltc = cltc.IdConvenioLaboralTrabajadorCategoria;
                int IdTrabajador = cltc.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                NominaTrabajador.setIncidenciaTrabajador(IdTrabajador);
                NominaTrabajador.setParametrosCreditosTrabajador(IdTrabajador);
                NominaTrabajador.setPensionesTrabajador(IdTrabajador);
                NominaTrabajador.setPercepcionesPersonalizadas(IdCltc, NominaTrabajador.Nomina.Nomina_ctPlantillaNomina.IdPeriodoNomina);
                NominaTrabajador.setHorarioPorTrabajador(cltc);

                Percepciones.Sueldo s25 = new Percepciones.Sueldo();
                s25.Calcular(cltc, NominaTrabajador, null);
                
            }

        }
        /// <summary>
        /// Computes only the despensa percepcion per assignment; unlike CalcularSueldo it does not
        /// load the worker's schedule, and nothing is saved.
        /// </summary>
        public override void CalcularAyudaDespensa()
        {
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
            {
                NominaTrabajador.getPercepcionesRetroactivo();
            }
            foreach (Convenios_stConvenioLaboralTrabajadorCategoria cltc in NominaTrabajador.TrabajadoresVigentes)
            {
                int IdCltc = cltc.IdConvenioLaboralTrabajadorCategoria;
                int IdTrabajador = cltc.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                NominaTrabajador.setIncidenciaTrabajador(IdTrabajador);
                NominaTrabajador.setParametrosCreditosTrabajador(IdTrabajador);
                NominaTrabajador.setPensionesTrabajador(IdTrabajador);
                NominaTrabajador.setPercepcionesPersonalizadas(IdCltc, NominaTrabajador.Nomina.Nomina_ctPlantillaNomina.IdPeriodoNomina);

                Percepciones.AyudaDespensa s25 = new Percepciones.AyudaDespensa();
                s25.Calcular(cltc, NominaTrabajador, null);


            }

        }
    }
}
