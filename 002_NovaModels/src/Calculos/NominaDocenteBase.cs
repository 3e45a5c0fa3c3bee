/*
 * Computes a teaching-staff payroll for every worker in one shared Nomina_stNominaTrabajador
 * context and stores one summary row per worker. CalcularNomina walks TrabajadoresVigentes and
 * decides whether each worker is processed. For a processed worker it loads that worker's data
 * into the context, then runs either the retroactive path or the regular chain of perceptions,
 * adjustments, incapacities, deductions, pensions and credits. GrabarStNominaTrabajador reads the
 * context's result and variable lists to fill each row, then calls GrabarNominaBaseDatos.
 * CalcularSueldo and CalcularAyudaDespensa each run one calculator per worker and save nothing.
 */
using Nova.Models.Calculos.Deducciones;
using Nova.Models.Calculos.Percepciones;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos
{
    /// <summary>
    /// Each override acts on the single context given to the constructor, so one instance serves
    /// one payroll context.
    /// </summary>
    public class NominaDocenteBase : Nomina
    {
        /// <summary>
        /// Shared state for the whole run. It holds the payroll header and the list of current
        /// workers. It also holds the per-worker result and variable lists and the flags that the
        /// calculators and the save step receive.
        /// </summary>
        private Nomina_stNominaTrabajador NominaTrabajador;
        /// <summary>
        /// Used only in GrabarStNominaTrabajador, to look up the template perception ids of the two
        /// pantry concepts on each worker's pass.
        /// </summary>
        private bdNovaEntities bd = new bdNovaEntities();
        private bdNovaEntities bd1 = new bdNovaEntities();
        /// <summary>
        /// Only stores the context; nothing is loaded or computed until one of the Calcular methods
        /// runs.
        /// </summary>
        public NominaDocenteBase(Nomina_stNominaTrabajador Nt)
        {
            NominaTrabajador = Nt;
        }

        /// <summary>
        /// Runs the perception calculators for one worker in the order written. Every calculator
        /// gets the same cltc and the same context object, so this order is the order in which each
        /// one receives that context. On an EXTRAORDINARIA payroll only PercepcionPersonalizada
        /// runs. On any other type, base salary and club hours come first, then custom perceptions,
        /// then the rest.
        /// </summary>
        public override void GenerarPercepciones(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            // Exact, case-sensitive comparison with the payroll type name; any other text,
            // including a different casing, counts as a regular payroll.
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
            {
                SueldoDocenteBase SB = new SueldoDocenteBase();
                SB.Calcular(cltc, NominaTrabajador);

                HorasClub HT = new HorasClub();
                HT.Calcular(cltc, NominaTrabajador);
            }


            // Custom perceptions sit between the two guarded blocks, so they run for every payroll
            // type, after base salary and club hours on regular payrolls.
            PercepcionPersonalizada PP = new PercepcionPersonalizada();
            PP.Calcular(cltc, NominaTrabajador);

            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
            {
                QuinquenioDocente QD = new QuinquenioDocente();
                // QuinquenioDocente runs twice on separate instances, first with false and then
                // with true as the third argument.
                QD.Calcular(cltc, NominaTrabajador, false);

                QuinquenioDocente QD2 = new QuinquenioDocente();
                QD2.Calcular(cltc, NominaTrabajador, true);

                EficienciaTrabajoDocente ETD = new EficienciaTrabajoDocente();
                ETD.Calcular(cltc, NominaTrabajador);

                GuarderiaBaseDocente GDB = new GuarderiaBaseDocente();
                GDB.Calcular(cltc, NominaTrabajador);

                MaterialDidacticoJornadaExcedente MDJE = new MaterialDidacticoJornadaExcedente();
                MDJE.Calcular(cltc, NominaTrabajador);

                CompensacionActuacionProductividad CAP = new CompensacionActuacionProductividad();
                CAP.Calcular(cltc, NominaTrabajador);

                AyudaDespensa AD = new AyudaDespensa();
                AD.Calcular(cltc, NominaTrabajador);

                ValesDespensa VD = new ValesDespensa();
                VD.Calcular(cltc, NominaTrabajador);

                DiaEmpleadoNorroLio DE = new DiaEmpleadoNorroLio();
                DE.Calcular(cltc, NominaTrabajador);

                DiaMadre DM = new DiaMadre();
                DM.Calcular(cltc, NominaTrabajador);


                AdquisicionLibros AL = new AdquisicionLibros();
                AL.Calcular(cltc, NominaTrabajador);

                //ANO-Aniversario Sindicato
                AniversarioSindicatoWelleRex ASC = new AniversarioSindicatoWelleRex();
                ASC.Calcular(cltc, NominaTrabajador);



                OnomasticoDocente OD = new OnomasticoDocente();
                OD.Calcular(cltc, NominaTrabajador);


                PremioAntiguedadDocente PAD = new PremioAntiguedadDocente();
                PAD.Calcular(cltc, NominaTrabajador);

                EstimuloAntiguedadDocente EA = new EstimuloAntiguedadDocente();
                EA.Calcular(cltc, NominaTrabajador);


                PrimaVacacionalDocente PVD = new PrimaVacacionalDocente();
                PVD.Calcular(cltc, NominaTrabajador);

                PrestacionesAdicionales PA = new PrestacionesAdicionales();
                PA.Calcular(cltc, NominaTrabajador);

                UtilesEscolares UE = new UtilesEscolares();
                UE.Calcular(cltc, NominaTrabajador);

                PuntualidadyAsistenciaDocente PAC = new PuntualidadyAsistenciaDocente();
                PAC.Calcular(cltc, NominaTrabajador);

                SuperacionAcademica SA = new SuperacionAcademica();
                SA.Calcular(cltc, NominaTrabajador);


                CanastaNavideña CN = new CanastaNavideña();
                CN.Calcular(cltc, NominaTrabajador);

                DiasEconomicos DE2 = new DiasEconomicos();
                DE2.Calcular(cltc, NominaTrabajador);

                ApoyoConvivio AC = new ApoyoConvivio();
                AC.Calcular(cltc, NominaTrabajador);
                ApoyoJuguetes AJ = new ApoyoJuguetes();
                AJ.Calcular(cltc, NominaTrabajador);

                Aguinaldo AG = new Aguinaldo();
                AG.Calcular(cltc, NominaTrabajador);
                
                AjusteDiasCalendario ADC = new AjusteDiasCalendario();
                ADC.Calcular(cltc, NominaTrabajador);

                AnticipoAguinaldoDocente AAD = new AnticipoAguinaldoDocente();
                AAD.Calcular(cltc, NominaTrabajador);

                // Qualified with the Percepciones namespace so that this name resolves to the
                // class in that namespace.
                Percepciones.aguinaldoPartesProporcionales PAG = new Percepciones.aguinaldoPartesProporcionales();
                PAG.Calcular(cltc, NominaTrabajador);

                PrimaAntiguedad PAN = new PrimaAntiguedad();
                PAN.Calcular(cltc, NominaTrabajador);

                VacacionesPartesProporcionales VA = new VacacionesPartesProporcionales();
                VA.Calcular(cltc, NominaTrabajador);

                DiasDeDescansoObligatorioDocente DN = new DiasDeDescansoObligatorioDocente();
                DN.Calcular(cltc, NominaTrabajador);

                // Last perception calculator. CalcularNomina applies the perception adjustments
                // only after this whole method returns.
                DevolucionFaltasDeDocente DD = new DevolucionFaltasDeDocente();
                DD.Calcular(cltc, NominaTrabajador);

            }
        }

        /// <summary>
        /// Only general-illness incapacity is calculated here. CalcularNomina calls this only on
        /// non-extraordinary payrolls, right after setMaternidadRiesgoTrabajoTrabajador, and before
        /// it reads TrabajadorConIncapacipdadActiva.
        /// </summary>
        public override void GenerarIncapacidades(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            EnfermedadGeneral EG = new EnfermedadGeneral();
            EG.Calcular(cltc, NominaTrabajador);
        }

        /// <summary>
        /// Retroactive runs get only SDI followed by ISR. No absence, union fee, custom or IMSS
        /// deductions are calculated on this path.
        /// </summary>
        public override void GenerarDeduccionesRetroactivo(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            SDI SD = new SDI();
            SD.Calcular(cltc, NominaTrabajador);

            ISR R = new ISR();
            R.Calcular(cltc, NominaTrabajador);
        }

        /// <summary>
        /// Absence and punctuality discounts apply only to non-extraordinary payrolls. Custom
        /// deductions, union fee, SDI, IMSS and ISR run for every payroll type. SDI comes before
        /// IMSS and ISR here, as in the retroactive variant.
        /// </summary>
        public override void GenerarDeducciones(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
            {
                FaltasDocente FD = new FaltasDocente();
                FD.Calcular(cltc, NominaTrabajador);

                DescuentosDiasEconomicosYPuntualidad DMP = new DescuentosDiasEconomicosYPuntualidad();
                DMP.Calcular(cltc, NominaTrabajador);

                DescuentosPuntualidad DP = new DescuentosPuntualidad();
                DP.Calcular(cltc, NominaTrabajador);
            }
            DeduccionesPersonalizadas DPE = new DeduccionesPersonalizadas();
            DPE.Calcular(cltc, NominaTrabajador);

            CuotaSindicalDocente CD = new CuotaSindicalDocente();
            CD.Calcular(cltc, NominaTrabajador);

            SDI SD = new SDI();
            SD.Calcular(cltc, NominaTrabajador);

            IMSS I = new IMSS();
            I.Calcular(cltc, NominaTrabajador);

            ISR R = new ISR();
            R.Calcular(cltc, NominaTrabajador);

        }

        /// <summary>
        /// Credits for one worker. CalcularNomina decides whether this runs before or after
        /// GenerarPensiones.
        /// </summary>
        public override void GenerarCreditos(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            Credito C = new Credito();
            C.Calcular(cltc, NominaTrabajador);
        }

        /// <summary>
        /// Qualified with Deducciones so that Pension resolves to the deductions calculator.
        /// </summary>
        public override void GenerarPensiones(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            Deducciones.Pension P = new Deducciones.Pension();
            P.Calcular(cltc, NominaTrabajador);
        }

        /// <summary>
        /// Main entry point. Optionally preloads retroactive perceptions, then processes each
        /// current worker and finally builds and saves the summary rows. The per-worker loaders
        /// must run before any Generar step, because every step receives the context they fill.
        /// </summary>
        public override void CalcularNomina()
        {
            // Retroactive perceptions are loaded once for the whole run, before any worker is
            // processed.
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
            {
                NominaTrabajador.getPercepcionesRetroactivo();
            }
            // Set once, before the loop. HoraFinProceso is rewritten after every worker, so it
            // ends with the time after the last one.
            NominaTrabajador.HoraInicioProceso = DateTime.Now;
            foreach (var cltc in NominaTrabajador.TrabajadoresVigentes)
            {
                // A worker is skipped only in one case: the template name lacks "PRESTACIONES
                // ADICIONALES", the worker is on a first calculation with a FechaInicioPago, and
                // that date falls after FechaTermino. Example: for a period from the 1st to the
                // 15th, a pay start on the 10th or on the 1st is processed; a pay start on the
                // 20th is not.
                bool procesarTrabajador = false;
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("PRESTACIONES ADICIONALES"))
                {
                    procesarTrabajador = true;
                }
                else
                {
                    // Every first-calculation worker with a pay start date is added to
                    // TrabajadoresConCalculoConFechaAnterior, whether or not it ends up processed.
                    if (cltc.FechaInicioPago != null && cltc.EsPrimerCalculo)
                    {
                        // Inclusive on both ends. A pay start equal to FechaInicio already matches
                        // here, so the else branch only catches dates before FechaInicio.
                        if (cltc.FechaInicioPago >= NominaTrabajador.Nomina_stNomina.FechaInicio && cltc.FechaInicioPago <= NominaTrabajador.Nomina_stNomina.FechaTermino)
                            procesarTrabajador = true;
                        else
                        {
                            if (cltc.FechaInicioPago <= NominaTrabajador.Nomina_stNomina.FechaInicio && cltc.EsPrimerCalculo)
                                procesarTrabajador = true;
                        }
                        NominaTrabajador.TrabajadoresConCalculoConFechaAnterior.Add(cltc);
                    }
                    else
                        procesarTrabajador = true;
                }
                if (procesarTrabajador)
                {
                    // Outside a per-worker recalculation, each worker starts from the payroll's
                    // day count. Without this reset the worker would start from the DiasPagados
                    // value left in the shared context.
                    if (NominaTrabajador.EsRecalculoPorTrabajador == false)
                        NominaTrabajador.DiasPagados = NominaTrabajador.DiasNomina;

                    int iCategoria = cltc.IdConvenioLaboralTrabajadorCategoria;
                    int iTrabajador = cltc.Convenios_stConvenioLaboralTrabajador.IdTrabajador;

                    // Incidences, credit parameters and pensions are loaded by worker id. Custom
                    // perceptions are loaded by agreement-category id, together with the period id
                    // of NominaTrabajador.Nomina's template.
                    NominaTrabajador.setIncidenciaTrabajador(iTrabajador);
                    NominaTrabajador.setParametrosCreditosTrabajador(iTrabajador);
                    NominaTrabajador.setPensionesTrabajador(iTrabajador);
                    NominaTrabajador.setPercepcionesPersonalizadas(iCategoria, NominaTrabajador.Nomina.Nomina_ctPlantillaNomina.IdPeriodoNomina);
                    // The schedule is loaded only in this method. CalcularSueldo and
                    // CalcularAyudaDespensa do not call it.
                    NominaTrabajador.setHorarioPorTrabajador(cltc);

                    // The retroactive path generates the retroactive perceptions, SDI and ISR, and
                    // pensions. It skips permissions, credits and the incapacity check.
                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
                    {
                        NominaTrabajador.GenerarRetroactivo(cltc);
                        GenerarDeduccionesRetroactivo(cltc);
                        GenerarPensiones(cltc);
                    }
                    else
                    {
                        // Permissions are generated before perceptions on every non-retroactive
                        // run, extraordinary ones included.
                        GenerarPermisos(cltc);

                        GenerarPercepciones(cltc);
                        if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
                        {
                            // On regular payrolls the perception adjustments run here with false.
                            // Hours, hour changes, contract salary changes, unpaid terminations,
                            // and maternity and work-risk data follow, then incapacities.
                            NominaTrabajador.GenerarAjustesPerpceciones(cltc, false);
                            NominaTrabajador.GenerarAjustesPerpcecionesHorasExtraOrdinarias(cltc, false);
                            NominaTrabajador.GenerarAjustesPerpcecionesCambiodeHoras(cltc);
                            NominaTrabajador.GenerarAjustesSueldosCambioContrato(cltc);
                            NominaTrabajador.AjustesPorBajasSinPago(cltc);
                            NominaTrabajador.setMaternidadRiesgoTrabajoTrabajador(cltc);
                            GenerarIncapacidades(cltc);

                        }

                        // A worker with an active incapacity gets no deductions, pensions or
                        // credits in this run. On extraordinary payrolls GenerarIncapacidades is
                        // not called here, so the flag keeps whatever value the context already
                        // holds.
                        if (NominaTrabajador.TrabajadorConIncapacipdadActiva == false)
                        {
                            GenerarDeducciones(cltc);
                            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
                            {
                                // Second pass of the perception adjustments, now with true, after
                                // the deductions have been calculated.
                                NominaTrabajador.GenerarAjustesPerpceciones(cltc, true);
                                // For the worker whose IdTrabajador is 1142, credits are
                                // calculated before pensions. Every other worker gets pensions
                                // first.
                                if (cltc.Convenios_stConvenioLaboralTrabajador.IdTrabajador == 1142)
                                {
                                    GenerarCreditos(cltc);
                                    GenerarPensiones(cltc);
                                }
                                else
                                {
                                    GenerarPensiones(cltc);
                                    GenerarCreditos(cltc);
                                }
                            }
                            else
                                GenerarPensiones(cltc);

                        }
                    }
                }
                NominaTrabajador.HoraFinProceso = DateTime.Now;
            }
            // GrabarStNominaTrabajador loops over all of TrabajadoresVigentes, so a row is built
            // for every current worker, including those skipped above.
            GrabarStNominaTrabajador();
        }

        /// <summary>
        /// Clears the context's credit, perception, deduction and pension lists before the loop. It
        /// then builds one Nomina_stNominaTrabajador per worker from the lists filtered by that
        /// worker's agreement-category id. Each row is added to Nomina_stNominaTrabajadorLista, and
        /// GrabarNominaBaseDatos runs once at the end.
        /// </summary>
        public override void GrabarStNominaTrabajador()
        {
            NominaTrabajador.CreditosDelTrabajadorNoAplicados = new List<Creditos_stNominaCreditoTrabajadorNoAplicados>();
            NominaTrabajador.CreditosDelTrabajador = new List<Creditos_stNominaCreditoTrabajador>();
            NominaTrabajador.PercepcionesDelTrabajador = new List<Percepciones_stNominaTrabajadorPercepciones>();
            NominaTrabajador.DeduccionesDelTrabajador = new List<Deducciones_stNominaTrabajadorDeduccion>();
            NominaTrabajador.PensionesDelTrabajador = new List<Pensiones_stNominaPensionTrabajador>();

            int conteo = 0;

            foreach (var cltc in NominaTrabajador.TrabajadoresVigentes)
            {
                conteo++;
                // The sub-deduction list and trabajadornomina are recreated for each worker, so
                // nothing from the previous worker's row is reused.
                NominaTrabajador.SubDeduccionesDelTrabajador = new List<Deducciones_stNominaTrabajadorSubDeducciones>();
                NominaTrabajador.trabajadornomina = null;
                NominaTrabajador.trabajadornomina = new Nomina_stNominaTrabajador();
                NominaTrabajador.trabajadornomina.IdConvenioLaboralTrabajadorCategoria = cltc.IdConvenioLaboralTrabajadorCategoria;
                NominaTrabajador.trabajadornomina.IdNomina = NominaTrabajador.IdNomina;
                // The gross is the sum of all of this worker's perception entries. SueldoTabular
                // takes only entries whose Concepto contains "SUELDO JORNADA".
                NominaTrabajador.trabajadornomina.SueldoBruto = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());
                NominaTrabajador.trabajadornomina.SueldoTabular = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.Concepto.Contains("SUELDO JORNADA") && v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());
                // Example: a gross of 12,000 with 9,000 of salary-by-schedule entries gives 3,000
                // of additional perceptions.
                NominaTrabajador.trabajadornomina.PercepcionesAdicionales = NominaTrabajador.trabajadornomina.SueldoBruto - NominaTrabajador.trabajadornomina.SueldoTabular;
                // Takes the first matching variable. Importe is a decimal here, so a missing entry
                // gives 0.
                NominaTrabajador.trabajadornomina.SueldoDiario = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "SUELDO DIARIO" && x.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();

                NominaTrabajador.trabajadornomina.TotalDeducciones = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaDeduccionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());
                // Net = gross − deductions − credits − pensions, each filtered by this worker's
                // agreement-category id. Example: 12,000 − 2,000 − 500 − 1,000 = 8,500.
                NominaTrabajador.trabajadornomina.SueldoNeto = NominaTrabajador.trabajadornomina.SueldoBruto -
                    NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaDeduccionesTrabajadores.Where(i => i.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList()) -
                    NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaCreditosTrabajador.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList()) -
                    NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPensionesTrabajador.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());

                //Monedero y transferencia
                NominaTrabajador.trabajadornomina.SueldoTransferencia = 0;
                NominaTrabajador.trabajadornomina.SueldoMonedero = 0;

                // Template perception ids whose perception name is either pantry concept. The
                // query spans all template entries with those names, not only this payroll's
                // template.
                var pAux = bd.Percepciones_stPlantillaNominaPercepciones.Where(g => g.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA" || g.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA").Select(H => H.IdPlantillaNominaPercepcion).ToArray();
                decimal TotalPercepcionDespensa = NominaTrabajador.ListaPercepcionesTrabajadores.Where(d => d.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && pAux.Contains(d.IdPlantillaNominaPercepcion)).Sum(d => d.Importe);
                // The transfer amount excludes the pantry perceptions. Example: net 8,500 with 700
                // of pantry gives a transfer of 7,800.
                NominaTrabajador.trabajadornomina.SueldoTransferencia = NominaTrabajador.trabajadornomina.SueldoNeto - TotalPercepcionDespensa;

                var pAux1 = bd.Percepciones_stPlantillaNominaPercepciones.Where(g => g.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA" || g.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA").Select(H => H.IdPlantillaNominaPercepcion).ToArray();
                decimal TotalPercepcionMonedero = NominaTrabajador.ListaPercepcionesTrabajadores.Where(d => d.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && pAux1.Contains(d.IdPlantillaNominaPercepcion)).Sum(d => d.Importe);
                // The wallet amount equals the same pantry total. Transfer plus wallet therefore
                // adds up to the net, 7,800 + 700 = 8,500 in the example above.
                NominaTrabajador.trabajadornomina.SueldoMonedero = TotalPercepcionMonedero;


                // Hour values come from the variable list. The explicit decimal-to-short
                // conversion truncates toward zero, so 37.5 becomes 37, and 0 is stored when no
                // entry exists.
                NominaTrabajador.trabajadornomina.HorasSemanaMes = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasSemanaMes" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.HorasSemanaMesTrabajadas = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasSemanaMesTrabajadas" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.HorasExcedentes = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasExcedentes" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.HorasTrabajadasExcedentes = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasTrabajadasExcedentes" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.HorasInterinas = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasInterinas" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.HorasTrabajadasInterinas = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasTrabajadasInterinas" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();



                // On retroactive runs the variable perceptions equal the whole gross.
                // SalarioBrutoGravable is computed again further down.
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
                {
                    NominaTrabajador.trabajadornomina.SumaPercepcionesVariables = NominaTrabajador.trabajadornomina.SueldoBruto;
                }
                else
                {
                    // Outside retroactive runs, only perceptions flagged EsVariable count as
                    // variable perceptions.
                    NominaTrabajador.trabajadornomina.SumaPercepcionesVariables = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && v.EsVariable == true).ToList());
                }
                NominaTrabajador.trabajadornomina.SalarioBrutoGravable = NominaTrabajador.trabajadornomina.SumaPercepcionesVariables;
                // Base gravable is read from the variables, not derived from the perceptions
                // summed here.
                NominaTrabajador.trabajadornomina.BaseGravable = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "BASE GRAVABLE" && x.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();

                // Isr and the employment subsidy are assigned only when their variable exists.
                // Otherwise the fields keep the defaults of the freshly created row.
                var aux2 = NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "Isr" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                if (aux2 != null)
                    NominaTrabajador.trabajadornomina.Isr = aux2.Importe;

                var pIsrRangoMinimo = NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "CantidadSubsidioEmpleoMensual" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                if (pIsrRangoMinimo != null)
                    NominaTrabajador.trabajadornomina.CantidadSubsidioEmpleoMensual = pIsrRangoMinimo.Importe;

                // Overwrites DiasPagados on the shared context with this worker's DIASLABORADOS.
                // After the loop, the context holds the last worker's value.
                NominaTrabajador.DiasPagados = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "DIASLABORADOS" && x.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();
                // The context's DiasFaltas sums every FALTAS entry, but the row takes only the
                // first one further down. Example: entries 2 and 1 give 3 on the context and 2 on
                // the row, unless TOTAL_FALTAS_QNA replaces it.
                var DiasFaltas = NominaTrabajador.ListaVariablesNominaTrabajador.Where(F => F.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && F.Concepto == "FALTAS").Sum(e => e.Importe);
                NominaTrabajador.DiasFaltas = (short)DiasFaltas;
                NominaTrabajador.trabajadornomina.DiasPagados = NominaTrabajador.DiasPagados;
                NominaTrabajador.trabajadornomina.DiasEfectivosLaborados = NominaTrabajador.DiasPagados;

                // Rates come from the first current cost entry for the worker's category. If none
                // matches, the cost fields and HorasEfectivasDeTrabajo stay at their defaults.
                var costoHoraJornada = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == cltc.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();
                if (costoHoraJornada != null)
                {
                    NominaTrabajador.trabajadornomina.CostoPorHora = costoHoraJornada.CostoPorHora;
                    NominaTrabajador.trabajadornomina.CostoPorHoraExcedente = costoHoraJornada.CostoPorHoraExcedente;
                    NominaTrabajador.trabajadornomina.CostoPorHorasInterinas = costoHoraJornada.CostoPorHoraInterina;
                    NominaTrabajador.trabajadornomina.CostoMaterialDidactico = costoHoraJornada.CostoMaterialDidactico;
                    NominaTrabajador.trabajadornomina.CostoEficienciaExcedente = costoHoraJornada.CostoEficienciaExcedente;
                    NominaTrabajador.trabajadornomina.CostoMaterialDidacticoExcedente = costoHoraJornada.CostoMaterialDidacticoExcedente;
                    NominaTrabajador.trabajadornomina.CostoEficienciaJornada = costoHoraJornada.CostoEficienciaJornada;
                    // Effective hours add the worked regular, excess and interim hours. Example:
                    // 20 + 5 + 3 = 28.
                    NominaTrabajador.trabajadornomina.HorasEfectivasDeTrabajo = (short)(NominaTrabajador.trabajadornomina.HorasSemanaMesTrabajadas + NominaTrabajador.trabajadornomina.HorasTrabajadasExcedentes + NominaTrabajador.trabajadornomina.HorasTrabajadasInterinas);

                }

                // The flag depends only on whether the variable exists; its Importe is not read.
                if (NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "EsHorarioAnterior" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault() != null)
                    NominaTrabajador.trabajadornomina.EsHorarioAnterior = true;

                // The school cycle comes from ConceptoExtra, the text part of the variable, not
                // from Importe.
                var cicloaux = NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "CICLOESCOLARUTILIZADOENCARGAHORARIA" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                if (cicloaux != null)
                    NominaTrabajador.trabajadornomina.CicloEscolar = cicloaux.ConceptoExtra;


                NominaTrabajador.trabajadornomina.HorasFaltas = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "FALTA POR HORAS" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.DiasFaltas = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "FALTAS" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.HorasTrabajadasInterinas = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasTrabajadasInterinas" && q.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();

                NominaTrabajador.trabajadornomina.SalarioDiarioIntegrado = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "SALARIO DIARIO INTEGRADO" && x.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();

                // Quinquenio perceptions are identified by template perception names containing
                // "QUINQUENIO" and summed for this worker.
                var quinquenios = NominaTrabajador.PlantillaNominaPercepciones.Where(s => s.Percepciones_ctPercepcion.Percepcion.Contains("QUINQUENIO")).Select(x => x.IdPlantillaNominaPercepcion).ToArray();
                decimal ZQuinquenio = NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && quinquenios.Contains(v.IdPlantillaNominaPercepcion)).Sum(f => f.Importe);
                decimal QuinquenioDiario = 0;
                // Guarded so that a zero quinquenio total or zero paid days gives 0 instead of
                // dividing by zero. Example: 1,000 / 15 = 66.666…, stored as 66.67.
                if (ZQuinquenio > 0 && NominaTrabajador.DiasPagados > 0)
                {
                    QuinquenioDiario = Math.Round(ZQuinquenio / NominaTrabajador.DiasPagados, 2);
                }

                // Same per-day calculation for template perceptions whose name contains
                // "MATERIAL", over the same DiasPagados.
                var material = NominaTrabajador.PlantillaNominaPercepciones.Where(s => s.Percepciones_ctPercepcion.Percepcion.Contains("MATERIAL")).Select(x => x.IdPlantillaNominaPercepcion).ToArray();
                decimal ZMaterial = NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && material.Contains(v.IdPlantillaNominaPercepcion)).Sum(f => f.Importe);
                decimal MaterialdeDiario = 0;
                if (ZMaterial > 0 && NominaTrabajador.DiasPagados > 0)
                {
                    MaterialdeDiario = Math.Round(ZMaterial / NominaTrabajador.DiasPagados, 2);
                }
                NominaTrabajador.trabajadornomina.QuinquenioDiario = QuinquenioDiario;
                NominaTrabajador.trabajadornomina.MaterialDidacticoDiario = MaterialdeDiario;

                var idquinqueniopercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion.Contains("QUINQUENIO")).Select(a => a.IdPlantillaNominaPercepcion).ToList();
                // Starts from every entry whose Concepto contains "SUELDO", a wider match than
                // "SUELDO JORNADA". Quinquenio perceptions are added only when the template has
                // one and the category is EsHomologado. The value stays a period total; no
                // division by days happens here.
                if (idquinqueniopercepcion.Count() > 0 && cltc.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                    NominaTrabajador.trabajadornomina.SueldoBrutoQuinquenioDiario = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.Concepto.Contains("SUELDO") && v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList()) + NominaTrabajador.ListaPercepcionesTrabajadores.Where(g => g.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && idquinqueniopercepcion.Contains(g.IdPlantillaNominaPercepcion)).Sum(r => r.Importe);
                else
                    NominaTrabajador.trabajadornomina.SueldoBrutoQuinquenioDiario = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.Concepto.Contains("SUELDO") && v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());
                // DiasDeAjuste is set only when an "ajustepercepciones" variable exists.
                // Convert.ToInt32 rounds a decimal to the nearest integer, with ties to even, so
                // 2.5 gives 2 and 3.5 gives 4.
                var ajusteDiasCalendario = NominaTrabajador.ListaVariablesNominaTrabajador.Where(z => z.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && z.Concepto == "ajustepercepciones").FirstOrDefault();
                if (ajusteDiasCalendario != null)
                {
                    NominaTrabajador.trabajadornomina.DiasDeAjuste = Convert.ToInt32(ajusteDiasCalendario.Importe);
                }
                //Actualiza el SueldoBrutoQuinquenioDiario
                var idperceAjustessueldo = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion.Contains("AJUSTE") || x.Percepciones_ctPercepcion.Percepcion.Contains("DEVOLUCIÓN") || x.Percepciones_ctPercepcion.Percepcion.Contains("DIFERENCIA")).Select(z => z.IdPlantillaNominaPercepcion).ToArray();
                // Adds adjustment, refund or difference perceptions whose Concepto also mentions
                // SUELDO or QUINQUENIO. It subtracts every deduction of this worker whose Concepto
                // mentions either word. Example: 10,000 + 300 − 500 = 9,800.
                decimal sumpercepcionreduceajustes = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && idperceAjustessueldo.Contains(v.IdPlantillaNominaPercepcion) && (v.Concepto.Contains("SUELDO") || v.Concepto.Contains("QUINQUENIO"))).ToList());
                decimal sumdeduccionreduceajustes = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaDeduccionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && (v.Concepto.Contains("SUELDO") || v.Concepto.Contains("QUINQUENIO"))).ToList());
                NominaTrabajador.trabajadornomina.SueldoBrutoQuinquenioDiario = NominaTrabajador.trabajadornomina.SueldoBrutoQuinquenioDiario + sumpercepcionreduceajustes - sumdeduccionreduceajustes;


                // These recomputations replace the values set earlier. The taxable gross finally
                // comes from this worker's perceptions, taken from the gravable flag.
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo != "RETROACTIVO")
                    NominaTrabajador.trabajadornomina.SumaPercepcionesVariables = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && v.EsVariable == true).ToList());
                NominaTrabajador.trabajadornomina.SalarioBrutoGravable = NominaTrabajador.trabajadornomina.SumaPercepcionesVariables;
                // Template entries whose perception has EsGravable set; the LINQ Sum over this
                // worker's matching entries gives 0 when none match.
                var gravables = NominaTrabajador.PlantillaNominaPercepciones.Where(s => s.Percepciones_ctPercepcion.EsGravable == true).Select(x => x.IdPlantillaNominaPercepcion).ToArray();
                NominaTrabajador.trabajadornomina.SalarioBrutoGravable = NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && gravables.Contains(v.IdPlantillaNominaPercepcion)).Sum(x => x.Importe);
                // A per-worker recalculation marks the row as a half receipt and gives it the
                // recalculation status. Regular runs leave both at their defaults.
                if (NominaTrabajador.EsRecalculoPorTrabajador == true)
                {
                    NominaTrabajador.trabajadornomina.EsMedioRecibo = true;
                    NominaTrabajador.trabajadornomina.IdNominaTrabajadorEstatus = NominaTrabajador.IdNominaTrabajadorEstatusRecalculo;
                }
                // Seniority is looked up by worker id, not by agreement-category id, so all
                // categories of one worker share the same hire date.
                Antiguedad Ant = NominaTrabajador.QuinquenioTrabajadorAntiguedad.getAntiguedadPorTrabajador(cltc.Convenios_stConvenioLaboralTrabajador.IdTrabajador);
                NominaTrabajador.trabajadornomina.FechaIngreso = Ant.FechaIngreso;

                // EsAlta mirrors EsPrimerCalculo, the same flag that drives the worker selection
                // in CalcularNomina.
                NominaTrabajador.trabajadornomina.EsAlta = cltc.EsPrimerCalculo;
                // The row is added before the remaining fields are set. It is the same object, so
                // the assignments below still reach the listed row.
                NominaTrabajador.Nomina_stNominaTrabajadorLista.Add(NominaTrabajador.trabajadornomina);

                var diasPeriodoQuin = NominaTrabajador.ListaVariablesNominaTrabajador.Where(a => a.Concepto == "DiasQuincenaIMSS" && a.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault(); ;
                // The period length counts both ends. Example: from the 1st to the 15th gives 14 +
                // 1 = 15 days.
                int DiasRetencionA = (NominaTrabajador.Nomina_stNomina.FechaTermino - NominaTrabajador.Nomina_stNomina.FechaInicio).Days + 1;
                // Withholding days stay 0 unless the template name contains "SUELDO". Then a
                // DiasQuincenaIMSS value at or above the period length gives 0, a smaller one is
                // used as is (10 gives 10), and a missing one gives the full period (15).
                NominaTrabajador.trabajadornomina.DiasRetencion = 0;
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("SUELDO"))
                {
                    if (diasPeriodoQuin != null)
                    {
                        if (diasPeriodoQuin.Importe >= DiasRetencionA)
                            NominaTrabajador.trabajadornomina.DiasRetencion = 0;
                        else
                            NominaTrabajador.trabajadornomina.DiasRetencion = (short)diasPeriodoQuin.Importe;
                    }
                    else
                        NominaTrabajador.trabajadornomina.DiasRetencion = (short)DiasRetencionA;
                }

                // Every IMSS incidence-day entry for the worker is summed, then truncated to
                // short.
                decimal diasIncapacidad = NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.Concepto == "INCIDENCIA_DIAS_IMSS" && v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Sum(a => a.Importe);
                NominaTrabajador.trabajadornomina.DiasIncapacidadImss = (short)diasIncapacidad;

                // The worker's retirement and IMSS contributions come from the variable list,
                // summed per worker with the same Suma helper used for perceptions.
                decimal sueldocesantia = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.Concepto == "CesantiaVejezTrabajador" && v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());
                NominaTrabajador.trabajadornomina.Obrero_RCV = sueldocesantia;

                decimal sueldoimss = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.Concepto == "deduccionimss" && v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());
                NominaTrabajador.trabajadornomina.Obrero_IMSS = sueldoimss;

                // When a TOTAL_FALTAS_QNA variable exists, it replaces the DiasFaltas set earlier
                // from the first FALTAS entry.
                var faltasFiniquito = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "TOTAL_FALTAS_QNA" && x.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                if (faltasFiniquito != null)
                {
                    NominaTrabajador.trabajadornomina.DiasFaltas = (int)faltasFiniquito.Importe;
                }


            }
            // Saving happens once, after every worker's row has been built and listed.
            NominaTrabajador.GrabarNominaBaseDatos();
        }

        /// <summary>
        /// Calculates only the salary perception for each current worker. Incidences, credit
        /// parameters, pensions and custom perceptions are loaded first, but the schedule is not.
        /// The pay-start filter, timing and saving of CalcularNomina are absent here.
        /// </summary>
        public override void CalcularSueldo()
        {
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
            {
                NominaTrabajador.getPercepcionesRetroactivo();
            }
            foreach (var cltc in NominaTrabajador.TrabajadoresVigentes)
            {
                int iCategoria = cltc.IdConvenioLaboralTrabajadorCategoria;
                int iTrabajador = cltc.Convenios_stConvenioLaboralTrabajador.IdTrabajador;

                // As in CalcularNomina, incidences here are loaded by worker id.
                NominaTrabajador.setIncidenciaTrabajador(iTrabajador);
                NominaTrabajador.setParametrosCreditosTrabajador(iTrabajador);
                NominaTrabajador.setPensionesTrabajador(iTrabajador);
                NominaTrabajador.setPercepcionesPersonalizadas(iCategoria, NominaTrabajador.Nomina.Nomina_ctPlantillaNomina.IdPeriodoNomina);

                // The general Percepciones.Sueldo calculator runs here, not SueldoDocenteBase,
                // which GenerarPercepciones uses.
                Nova.Models.Calculos.Percepciones.Sueldo SB = new Nova.Models.Calculos.Percepciones.Sueldo();
                SB.Calcular(cltc, NominaTrabajador);
            }
        }

        /// <summary>
        /// Same per-worker loading as CalcularSueldo, followed only by the pantry-aid calculator.
        /// The schedule is not loaded and nothing is saved.
        /// </summary>
        public override void CalcularAyudaDespensa()
        {
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
            {
                NominaTrabajador.getPercepcionesRetroactivo();
            }
            foreach (var cltc in NominaTrabajador.TrabajadoresVigentes)
            {
                int iCategoria = cltc.IdConvenioLaboralTrabajadorCategoria;
                int iTrabajador = cltc.Convenios_stConvenioLaboralTrabajador.IdTrabajador;

                NominaTrabajador.setIncidenciaTrabajador(iTrabajador);
                NominaTrabajador.setParametrosCreditosTrabajador(iTrabajador);
                NominaTrabajador.setPensionesTrabajador(iTrabajador);
                NominaTrabajador.setPercepcionesPersonalizadas(iCategoria, NominaTrabajador.Nomina.Nomina_ctPlantillaNomina.IdPeriodoNomina);

                // Fully qualified to the Percepciones namespace, the same class that
                // GenerarPercepciones runs as AyudaDespensa.
                Nova.Models.Calculos.Percepciones.AyudaDespensa AD = new Nova.Models.Calculos.Percepciones.AyudaDespensa();
                AD.Calcular(cltc, NominaTrabajador);
            }
        }
    }
}
