/*
 * Calculates a payroll run for every worker in TrabajadoresVigentes, using one
 * Nomina_stNominaTrabajador object that holds all shared state and is handed to every calculator
 * class. CalcularNomina decides for each worker whether movements are generated, loads that
 * worker's incidences, credit parameters, pensions and custom perceptions onto the shared object,
 * and then runs the calculators. On the ordinary path the order is permissions, perceptions,
 * perception adjustments, incapacities, deductions, deduction adjustments, pensions and credits.
 * On the RETROACTIVO path it is the retroactive perceptions, SDI and ISR, and pensions.
 * GrabarStNominaTrabajador then builds one summary record per worker from the accumulated
 * perception, deduction, credit, pension and variable lists, and calls GrabarNominaBaseDatos once.
 * CalcularSueldo and CalcularAyudaDespensa repeat the per-worker preparation but run only a single
 * perception calculator.
 */
using Nova.Libraries;
using Nova.Models.Calculos.Deducciones;
using Nova.Models.Calculos.Percepciones;
using Nova.Models.Nomina;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos
{
    /// <summary>
    /// Payroll strategy that overrides the Generar and Calcular hooks of Nomina. Every calculation
    /// reads and writes the Nomina_stNominaTrabajador given to the constructor, so an instance is
    /// bound to that one payroll run.
    /// </summary>
    public class NominaBase : Nomina
    {
        /// <summary>
        /// Shared context for the run. Every calculator gets this same reference, and
        /// GrabarStNominaTrabajador later totals the lists held on it. A result only reaches the
        /// saved totals if it ends up in those lists through this object.
        /// </summary>
        private Nomina_stNominaTrabajador NominaTrabajador;
        /// <summary>
        /// Per-instance process log; CalcularNomina writes one start message and one end message
        /// for each worker.
        /// </summary>
        public Nova.Libraries.Logger LogProcesos = new Nova.Libraries.Logger();
       
        private bdNovaEntities bd = new bdNovaEntities();
        /// <summary>
        /// Stores the context without checking it, so a null Nt only fails when a hook or Calcular
        /// method first uses it.
        /// </summary>
        public NominaBase(Nomina_stNominaTrabajador Nt)
        {
            this.NominaTrabajador = Nt;
        }
        /// <summary>
        /// Runs the unpaid-leave permission calculation for one worker; CalcularNomina calls it on
        /// the non-retroactive path just before GenerarPercepciones.
        /// </summary>
        public override void GenerarPermisos(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            PermisoSinGoceSueldoBase p = new PermisoSinGoceSueldoBase();
            p.Calcular(cltc, this.NominaTrabajador);
        }
        /// <summary>
        /// Runs the perception calculators in a fixed order. For an EXTRAORDINARIA payroll only
        /// PercepcionPersonalizada runs; for any other type the ordinary calculators run before and
        /// after it. All of them share NominaTrabajador, so a later calculator may see what an
        /// earlier one left there, and reordering calls can change results.
        /// </summary>
        public override void GenerarPercepciones(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            PercepcionPersonalizada percepcionPersonalizada;

            // Exact, case-sensitive comparison: any other TipoNomina value, including null, takes
            // the ordinary branch.
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
            {
                
                // Base salary is calculated first among the ordinary perceptions.
                Percepciones.Sueldo percepcionSueldo = new Percepciones.Sueldo();
                percepcionSueldo.Calcular(cltc, this.NominaTrabajador);

                Percepciones.Quinquenio quinquenio = new Percepciones.Quinquenio();
                quinquenio.Calcular(cltc, this.NominaTrabajador);

                
                Percepciones.EficienciaTrabajo eficiencia = new Percepciones.EficienciaTrabajo();
                eficiencia.Calcular(cltc, this.NominaTrabajador);

                Percepciones.AyudaDespensa ayudaDespensa = new Percepciones.AyudaDespensa();
                ayudaDespensa.Calcular(cltc, this.NominaTrabajador);

                Percepciones.ValesDespensa vd = new Percepciones.ValesDespensa();
                vd.Calcular(cltc, this.NominaTrabajador);

            }
            // Custom perceptions run for every payroll type, extraordinary ones included, between
            // the two ordinary groups.
            percepcionPersonalizada = new Percepciones.PercepcionPersonalizada();
            percepcionPersonalizada.Calcular(cltc, this.NominaTrabajador);
            // Same test as above, repeated so the remaining ordinary perceptions run after the
            // custom ones.
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
            {
                Percepciones.Guarderia guarderia = new Percepciones.Guarderia();
                guarderia.Calcular(cltc, this.NominaTrabajador);

                Percepciones.ApoyoCulturaDeporte apoyoCulturaDeporte = new Percepciones.ApoyoCulturaDeporte();
                apoyoCulturaDeporte.Calcular (cltc, this.NominaTrabajador);

                Percepciones.AyudaTransporte ayudaTransporte = new Percepciones.AyudaTransporte();
                ayudaTransporte.Calcular(cltc, this.NominaTrabajador);

                
                Percepciones.DiaEmpleadoNorroLio diaNorroLio = new Percepciones.DiaEmpleadoNorroLio();
                diaNorroLio.Calcular(cltc, this.NominaTrabajador);
                
                Percepciones.DiaMadre diaMadre = new Percepciones.DiaMadre();
                diaMadre.Calcular(cltc, this.NominaTrabajador);
               
                Percepciones.AniversarioSindicatoWelleRex aniversarioSindicatoWelleRex = new Percepciones.AniversarioSindicatoWelleRex();
                aniversarioSindicatoWelleRex.Calcular(cltc, this.NominaTrabajador);
                
                Percepciones.Onomastico onomastico = new Percepciones.Onomastico();
                onomastico.Calcular(cltc, this.NominaTrabajador);

                Percepciones.PremioAntiguedad premioAntiguedad = new Percepciones.PremioAntiguedad();
                premioAntiguedad.Calcular(cltc, this.NominaTrabajador);

                Percepciones.EstimuloAntiguedad estimuloAntiguedad = new Percepciones.EstimuloAntiguedad();
                estimuloAntiguedad.Calcular(cltc, this.NominaTrabajador);

                
                // Vacation and Sunday premium calculators; their administrative-expense variants
                // run further down, as separate calls.
                Percepciones.PrimaVacacionalBase primaVacacionalBase = new Percepciones.PrimaVacacionalBase();
                primaVacacionalBase.Calcular(cltc, this.NominaTrabajador);

                Percepciones.PrimaDominicalBase primaDominicalBase = new Percepciones.PrimaDominicalBase();
                primaDominicalBase.Calcular(cltc, this.NominaTrabajador);

                Percepciones.DiasEconomicos diasEconomicos = new Percepciones.DiasEconomicos();
                diasEconomicos.Calcular(cltc, this.NominaTrabajador);

                Percepciones.DiasEconomicosGastoAdministrativo diasEconomicosGastoAdministrativo = new Percepciones.DiasEconomicosGastoAdministrativo();
                diasEconomicosGastoAdministrativo.Calcular(cltc, this.NominaTrabajador);
                
                Percepciones.DiasDescansoBase diasDescansoBase = new Percepciones.DiasDescansoBase();
                diasDescansoBase.Calcular(cltc, this.NominaTrabajador);

                Percepciones.PrestacionesAdicionales prestacionesAdicionales = new Percepciones.PrestacionesAdicionales();
                prestacionesAdicionales.Calcular(cltc, this.NominaTrabajador);

                Percepciones.PuntualidadyAsistencia puntualidadyAsistencia = new Percepciones.PuntualidadyAsistencia();
                puntualidadyAsistencia.Calcular(cltc, this.NominaTrabajador);

                Percepciones.PuntualidadyAsistenciaGasto puntualidadyAsistenciaGasto = new Percepciones.PuntualidadyAsistenciaGasto();
                puntualidadyAsistenciaGasto.Calcular(cltc, this.NominaTrabajador);

                Percepciones.CanastaNavideña canasta = new Percepciones.CanastaNavideña();
                canasta.Calcular(cltc, this.NominaTrabajador);

                Percepciones.ApoyoConvivio convivio = new Percepciones.ApoyoConvivio();
                convivio.Calcular(cltc, this.NominaTrabajador);
                // The year-end bonus calculators (full, advance and proportional parts) run here,
                // in that order, after the day-based calendar adjustments have been interleaved.
                Percepciones.Aguinaldo aguinaldo = new Percepciones.Aguinaldo();
                aguinaldo.Calcular(cltc, this.NominaTrabajador);

                Percepciones.AjusteDiasCalendario ajusteDiasCalendario = new Percepciones.AjusteDiasCalendario();
                ajusteDiasCalendario.Calcular(cltc, this.NominaTrabajador);

                Percepciones.AjusteDiasCalendarioGastoAdministrativo ajusteDiasCalendarioGastoAdministrativo = new Percepciones.AjusteDiasCalendarioGastoAdministrativo();
                ajusteDiasCalendarioGastoAdministrativo.Calcular(cltc, this.NominaTrabajador);

                Percepciones.AguinaldoAnticipo anticipoAguinaldo = new Percepciones.AguinaldoAnticipo();
                anticipoAguinaldo.Calcular(cltc, this.NominaTrabajador);

                Percepciones.aguinaldoPartesProporcionales aguinaldopartesProporcionales = new Percepciones.aguinaldoPartesProporcionales();
                aguinaldopartesProporcionales.Calcular(cltc, this.NominaTrabajador);
                Percepciones.DiasDeDescansoObligatorio diasDeDescansoObligatorio = new Percepciones.DiasDeDescansoObligatorio();
                diasDeDescansoObligatorio.Calcular(cltc, this.NominaTrabajador);
                Percepciones.PrimaAntiguedad primaAntiguedad = new Percepciones.PrimaAntiguedad();
                primaAntiguedad.Calcular(cltc, this.NominaTrabajador);
                Percepciones.VacacionesPartesProporcionales vacacioanesPartesProporcionales = new Percepciones.VacacionesPartesProporcionales();
                vacacioanesPartesProporcionales.Calcular(cltc, this.NominaTrabajador);


                Percepciones.ApoyoJuguetes apoyoJuguetes = new Percepciones.ApoyoJuguetes();
                apoyoJuguetes.Calcular(cltc, this.NominaTrabajador);

                Percepciones.UtilesEscolares utilesEscolares = new Percepciones.UtilesEscolares();
                utilesEscolares.Calcular(cltc, this.NominaTrabajador);

                Percepciones.PrimaVacacionalBaseGastoAdministrativo primaVacacionalBaseGastoAdministrativo = new Percepciones.PrimaVacacionalBaseGastoAdministrativo();
                primaVacacionalBaseGastoAdministrativo.Calcular(cltc, this.NominaTrabajador);

                Percepciones.CompensacionGarantizada compensacionGarantizada = new Percepciones.CompensacionGarantizada();
                compensacionGarantizada.Calcular(cltc, this.NominaTrabajador);

                #region + Medida de bienestar
                // Well-being measure perception, the last ordinary one before absence refunds.
                Percepciones.MedidaBienestar medidasBienestar = new Percepciones.MedidaBienestar();
                medidasBienestar.Calcular(cltc, this.NominaTrabajador);
                #endregion

                // Absence refunds run last among the perceptions, after every other ordinary
                // calculator.
                Percepciones.DevolucionesDeFaltasBase dvf = new DevolucionesDeFaltasBase();
                dvf.Calcular(cltc, NominaTrabajador);
            }
        }

        /// <summary>
        /// General-illness incapacity. CalcularNomina calls it only for non-extraordinary payrolls,
        /// after the perception adjustments and setMaternidadRiesgoTrabajoTrabajador.
        /// </summary>
        public override void GenerarIncapacidades(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            EnfermedadGeneral enfermedad = new EnfermedadGeneral();
            enfermedad.Calcular(cltc, this.NominaTrabajador);
        }
        /// <summary>
        /// Deductions for the RETROACTIVO path: only SDI and then ISR run here, without IMSS,
        /// absence, custom or union deductions.
        /// </summary>
        public override void GenerarDeduccionesRetroactivo(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            SDI SDI = new SDI();
            SDI.Calcular(cltc, this.NominaTrabajador);
            ISR ISR = new ISR();
            ISR.Calcular(cltc, this.NominaTrabajador);
        }
        /// <summary>
        /// Ordinary payrolls first get the absence and punctuality discounts. Custom deductions and
        /// union dues run for every payroll type, and SDI, IMSS and ISR run last in that order.
        /// </summary>
        public override void GenerarDeducciones(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {


            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
            {
                FaltasBase faltasB = new FaltasBase();
                faltasB.Calcular(cltc, this.NominaTrabajador);

                DescuentosDiasEconomicosYPuntualidad descuentoDiasEyP = new DescuentosDiasEconomicosYPuntualidad();
                descuentoDiasEyP.Calcular(cltc, this.NominaTrabajador);

                DescuentosPuntualidad dp = new DescuentosPuntualidad();
                dp.Calcular(cltc, this.NominaTrabajador);

            }
            // Takes a third argument, passed here as null, unlike the other calculators.
            DeduccionesPersonalizadas dPers = new DeduccionesPersonalizadas();
            dPers.Calcular(cltc, NominaTrabajador, null);

            CuotaSindical cuotaSindical = new CuotaSindical();
            cuotaSindical.Calcular(cltc, this.NominaTrabajador);


            
            // SDI runs after every other deduction and before IMSS and ISR, the same relative
            // order as in GenerarDeduccionesRetroactivo, where IMSS is absent.
            SDI SDI = new SDI();
            SDI.Calcular(cltc, this.NominaTrabajador);

            IMSS IMSS = new IMSS();
            IMSS.Calcular(cltc, this.NominaTrabajador);

            ISR ISR = new ISR();
            ISR.Calcular(cltc, this.NominaTrabajador);
        }

        /// <summary>
        /// Credit deductions for one worker. CalcularNomina calls this only for non-extraordinary
        /// payrolls, after pensions, and only when the worker has no active incapacity.
        /// </summary>
        public override void GenerarCreditos(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            Credito credito = new Credito();
            credito.Calcular(cltc, NominaTrabajador);
        }

        /// <summary>
        /// Pension deductions for one worker. It is called on the retroactive path, on the ordinary
        /// path and for extraordinary payrolls, provided the worker has no active incapacity.
        /// </summary>
        public override void GenerarPensiones(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
            Deducciones.Pension pension = new Deducciones.Pension();
            pension.Calcular(cltc, NominaTrabajador);
        }

        /// <summary>
        /// Main entry for a full run. For each vigente worker it decides whether to generate
        /// movements, loads that worker's data onto the shared context and runs the hooks. It then
        /// calls GrabarStNominaTrabajador, which builds a record for every vigente worker,
        /// including those skipped here.
        /// </summary>
        public override void CalcularNomina()
        {
            int trabajadoresCalculados = 0;

            // Retroactive perceptions are loaded once, before the loop, because GenerarRetroactivo
            // later uses them for each worker.
            if (this.NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
            {
                this.NominaTrabajador.getPercepcionesRetroactivo();
            }

            foreach (Convenios_stConvenioLaboralTrabajadorCategoria cltc in NominaTrabajador.TrabajadoresVigentes)

            {
                LogProcesos.Mensaje(string.Format("Inicia trabajador {0}", cltc.IdConvenioLaboralTrabajadorCategoria));
                bool generarMovimientos = false;

                // Any payroll whose template name contains "PRESTACIONES ADICIONALES" generates
                // movements for everyone, whatever their pay start date.
                if (this.NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("PRESTACIONES ADICIONALES"))
                {
                    generarMovimientos = true;
                }
                else if (cltc.FechaInicioPago != null && cltc.EsPrimerCalculo)
                {
                    // Taken together, the two inner tests are true exactly when FechaInicioPago is
                    // on or before FechaTermino. With a period from the 1st to the 15th, a start
                    // on the 10th or in an earlier month generates movements, while a start on the
                    // 20th does not.
                    if ((cltc.FechaInicioPago >= this.NominaTrabajador.Nomina_stNomina.FechaInicio && cltc.FechaInicioPago <= this.NominaTrabajador.Nomina_stNomina.FechaTermino))
                    {
                        generarMovimientos = true;
                    }
                    else if ((cltc.FechaInicioPago <= this.NominaTrabajador.Nomina_stNomina.FechaInicio && cltc.EsPrimerCalculo))
                    {
                        generarMovimientos = true;
                    }

                    // Every first-calculation worker with a pay start date is recorded here,
                    // whether or not movements were generated.
                    this.NominaTrabajador.TrabajadoresConCalculoConFechaAnterior.Add(cltc);
                }
                else
                {
                    // A worker with no pay start date, or one not on a first calculation, always
                    // gets movements.
                    generarMovimientos = true;
                }

                if (generarMovimientos)
                {
                    trabajadoresCalculados++;

                    // DiasPagados is a single field on the shared context, so it is reset to the
                    // payroll's days for each worker, unless this is a per-worker recalculation.
                    // GrabarStNominaTrabajador later overwrites it from the DIASLABORADOS
                    // variable.
                    if (!this.NominaTrabajador.EsRecalculoPorTrabajador)
                    {
                        this.NominaTrabajador.DiasPagados = this.NominaTrabajador.DiasNomina;
                    }
                    // Two different ids are used below. Incidences, credit parameters and pensions
                    // are loaded by the worker id, while custom perceptions are loaded by the
                    // agreement-category id together with the template's period. These calls must
                    // precede the calculators, which read what they set.
                    int trabajador = cltc.IdConvenioLaboralTrabajadorCategoria;
                    int idTrabajador = cltc.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                    this.NominaTrabajador.setIncidenciaTrabajador(idTrabajador);
                    this.NominaTrabajador.setParametrosCreditosTrabajador(idTrabajador);
                    this.NominaTrabajador.setPensionesTrabajador(idTrabajador);
                    this.NominaTrabajador.setPercepcionesPersonalizadas(trabajador, this.NominaTrabajador.Nomina.Nomina_ctPlantillaNomina.IdPeriodoNomina);

                    // The retroactive path skips permissions, ordinary perceptions, adjustments,
                    // incapacities and credits.
                    if (this.NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
                    {
                        this.NominaTrabajador.GenerarRetroactivo(cltc);
                        this.GenerarDeduccionesRetroactivo(cltc);
                        this.GenerarPensiones(cltc);
                    }
                    else
                    {
                        // Permissions are generated before perceptions on the ordinary path.
                        GenerarPermisos(cltc);
                        this.GenerarPercepciones(cltc);

                        if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
                        {
                            // The first adjustment pass, flag false, runs before deductions; the
                            // second pass with flag true runs after them, at the later call below.
                            this.NominaTrabajador.GenerarAjustesPerpceciones(cltc, false);
                            this.NominaTrabajador.CalcularAjustePercepcionesLicencias(cltc);
                            this.NominaTrabajador.GenerarAjustesSueldosCambioContrato(cltc);
                            this.NominaTrabajador.AjustesPorBajasSinPago(cltc);
                            this.NominaTrabajador.setMaternidadRiesgoTrabajoTrabajador(cltc);
                            GenerarIncapacidades(cltc);

                        }
                        // While the shared flag marks this worker as having an active incapacity,
                        // no deductions, pensions or credits are generated for them.
                        if (!NominaTrabajador.TrabajadorConIncapacipdadActiva)
                        {
                            GenerarDeducciones(cltc);
                            
                            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
                            {
                                // Second adjustment pass, run after GenerarDeducciones. Pensions
                                // come before credits, and the Infonavit deduction adjustment is
                                // the last step for the worker.
                                this.NominaTrabajador.GenerarAjustesPerpceciones(cltc, true);
                                this.NominaTrabajador.CalcularAjusteDeduccionesLicenciasUHorasEntreHorarios(cltc);
                                GenerarPensiones(cltc);
                                GenerarCreditos(cltc);
                                this.NominaTrabajador.CalcularAjusteDeduccionInfonavit(cltc);

                            }
                            else
                            {
                                //en caso de aguinaldo llega en extraordinaria
                                GenerarPensiones(cltc);
                            }
                            
                        }
                    }
                }

                LogProcesos.Mensaje(string.Format(" ****** termina trabajador {0}", cltc.IdConvenioLaboralTrabajadorCategoria));
            }
            // Totals are built only after every worker has been processed.
            GrabarStNominaTrabajador();
        }
        /// <summary>
        /// Empties six per-worker lists on the context. It then builds, for every vigente worker, a
        /// record held in trabajadornomina, adds it to Nomina_stNominaTrabajadorLista and finally
        /// persists all of them with GrabarNominaBaseDatos.
        /// </summary>
        public override void GrabarStNominaTrabajador()
        {
            NominaTrabajador.CreditosDelTrabajador = new List<Nova.Models.Nomina.Creditos_stNominaCreditoTrabajador>();
            NominaTrabajador.CreditosDelTrabajadorNoAplicados = new List<Nova.Models.Nomina.Creditos_stNominaCreditoTrabajadorNoAplicados>();
            NominaTrabajador.PercepcionesDelTrabajador = new List<Nova.Models.Nomina.Percepciones_stNominaTrabajadorPercepciones>();
            NominaTrabajador.DeduccionesDelTrabajador = new List<Nova.Models.Nomina.Deducciones_stNominaTrabajadorDeduccion>();
            NominaTrabajador.SubDeduccionesDelTrabajador = new List<Nova.Models.Nomina.Deducciones_stNominaTrabajadorSubDeducciones>();
            NominaTrabajador.PensionesDelTrabajador = new List<Nova.Models.Nomina.Pensiones_stNominaPensionTrabajador>();

            int contadorr = 0;
            foreach (Convenios_stConvenioLaboralTrabajadorCategoria item in NominaTrabajador.TrabajadoresVigentes)
            {
                contadorr += 1;
                // A new record is created for each worker. Because the list stores the reference,
                // fields assigned after the Add call further down still reach the stored record.
                NominaTrabajador.trabajadornomina = null;
                NominaTrabajador.trabajadornomina = new Nomina_stNominaTrabajador();
                NominaTrabajador.trabajadornomina.IdConvenioLaboralTrabajadorCategoria = item.IdConvenioLaboralTrabajadorCategoria;
                NominaTrabajador.trabajadornomina.IdNomina = NominaTrabajador.IdNomina;
                // SueldoBruto sums every perception of the worker. SueldoTabular sums only those
                // whose Concepto contains "SUELDO", a case-sensitive substring match. For example,
                // 5000 of SUELDO plus 800 of QUINQUENIO gives SueldoBruto 5800, SueldoTabular 5000
                // and PercepcionesAdicionales 800.
                NominaTrabajador.trabajadornomina.SueldoBruto = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).ToList());
                NominaTrabajador.trabajadornomina.SueldoTabular = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.Concepto.Contains("SUELDO") && v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).ToList());
                NominaTrabajador.trabajadornomina.PercepcionesAdicionales = NominaTrabajador.trabajadornomina.SueldoBruto - NominaTrabajador.trabajadornomina.SueldoTabular;
                NominaTrabajador.trabajadornomina.SueldoDiario = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "SUELDO DIARIO" && x.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.SueldoDiario = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "SUELDO DIARIO" && x.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();
                // TotalDeducciones covers deductions only; credits and pensions are not included
                // in it.
                NominaTrabajador.trabajadornomina.TotalDeducciones = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaDeduccionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).ToList());
                // Net pay is gross minus deductions, credits and pensions. For example, 5800 −
                // (900 + 300 + 500) = 4100.
                NominaTrabajador.trabajadornomina.SueldoNeto = NominaTrabajador.trabajadornomina.SueldoBruto - (NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaDeduccionesTrabajadores.Where(i => i.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).ToList()) + NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaCreditosTrabajador.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).ToList())
                + NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPensionesTrabajador.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).ToList()));

                // Transfer and wallet amounts are always written as zero here.
                NominaTrabajador.trabajadornomina.SueldoTransferencia = 0;
                NominaTrabajador.trabajadornomina.SueldoMonedero = 0;


                // Absences add up every FALTAS row. Paid days take the first DIASLABORADOS row, or
                // 0 when there is none, and the short cast truncates, so 14.5 becomes 14. These
                // values go to the shared context; the record's DiasFaltas may be replaced by
                // TOTAL_FALTAS_QNA further down.
                decimal faltas = NominaTrabajador.ListaVariablesNominaTrabajador.Where(F => F.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && F.Concepto == "FALTAS").Sum(e => e.Importe);
                NominaTrabajador.DiasPagados = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "DIASLABORADOS" && x.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();
                NominaTrabajador.DiasFaltas = (short)faltas;

                NominaTrabajador.trabajadornomina.DiasPagados = NominaTrabajador.DiasPagados;
                NominaTrabajador.trabajadornomina.DiasEfectivosLaborados = NominaTrabajador.DiasPagados;
                Plazas_stDistribucionPlazaCategoria plazas = new Plazas_stDistribucionPlazaCategoria();
                // One database query per worker, without change tracking. A matching row is
                // required, because the next statement reads plazas.IdCategoria directly.
                using (bdNovaEntities bd = new bdNovaEntities())
                {
                    bd.Database.Connection.Open();
                    plazas = bd.Plazas_stDistribucionPlazaCategoria.AsNoTracking().FirstOrDefault(a => a.IdDistribucionPlazaCategoria == item.IdDistribucionPlazaCategoria);
                    bd.Database.Connection.Close();
                }

                // Uses the first vigente hour cost for the worker's category. When none exists,
                // CostoPorHora and HorasEfectivasDeTrabajo are not assigned. For example, 15
                // effective days with a HorasMaximo of 8 gives 120 hours, cast to short.
                var b = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == plazas.IdCategoria).FirstOrDefault();
                if (b != null)
                {
                    NominaTrabajador.trabajadornomina.CostoPorHora = b.CostoPorHora;
                    NominaTrabajador.trabajadornomina.HorasEfectivasDeTrabajo = (short)(NominaTrabajador.trabajadornomina.DiasEfectivosLaborados * b.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo);
                }
                // The hour and hourly-cost breakdown fields are always written as zero.
                NominaTrabajador.trabajadornomina.HorasSemanaMes = 0;
                NominaTrabajador.trabajadornomina.HorasSemanaMesTrabajadas = 0;
                NominaTrabajador.trabajadornomina.HorasTrabajadasExcedentes = 0;
                NominaTrabajador.trabajadornomina.HorasTrabajadasInterinas = 0;
                NominaTrabajador.trabajadornomina.CostoPorHoraExcedente = 0;
                NominaTrabajador.trabajadornomina.CostoPorHorasInterinas = 0;

                // Reads the first SALARIO DIARIO INTEGRADO variable for the worker, or 0 when
                // there is none.
                NominaTrabajador.trabajadornomina.SalarioDiarioIntegrado = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "SALARIO DIARIO INTEGRADO" && x.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();

                NominaTrabajador.trabajadornomina.QuinquenioDiario = 0;
                NominaTrabajador.trabajadornomina.MaterialDidacticoDiario = 0;
                // SueldoBrutoQuinquenioDiario starts from the perceptions whose template name
                // contains SUELDO. It adds the adjustment-type perceptions (template names
                // containing AJUSTE, DEVOLUCIÓN or DIFERENCIA) whose concept mentions SUELDO or
                // QUINQUENIO, and subtracts the deductions with those concepts. The quinquenio
                // perceptions are added last. For example, 5000 + 200 − 300 + 400 = 5300.
                var idquinquenios = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion.Contains("QUINQUENIO")).Select(a => a.IdPlantillaNominaPercepcion).ToList();
                var idpercesueldo = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion.Contains("SUELDO")).Select(z => z.IdPlantillaNominaPercepcion).ToArray();
                var suma = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && idpercesueldo.Contains(v.IdPlantillaNominaPercepcion)).ToList());
                var ajusteper = NominaTrabajador.ListaVariablesNominaTrabajador.Where(z => z.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && z.Concepto == "ajustepercepciones").FirstOrDefault();
                // DiasDeAjuste comes from the "ajustepercepciones" variable. Convert.ToInt32
                // rounds a decimal half to even, so 2.5 becomes 2 and 3.5 becomes 4. With no such
                // variable the field is not assigned.
                if (ajusteper != null)
                {
                    NominaTrabajador.trabajadornomina.DiasDeAjuste = Convert.ToInt32(ajusteper.Importe);
                }
                var idperceAjustessueldo = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion.Contains("AJUSTE") || x.Percepciones_ctPercepcion.Percepcion.Contains("DEVOLUCIÓN") || x.Percepciones_ctPercepcion.Percepcion.Contains("DIFERENCIA")).Select(z => z.IdPlantillaNominaPercepcion).ToArray();
                var sumaajustes = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && idperceAjustessueldo.Contains(v.IdPlantillaNominaPercepcion) && (v.Concepto.Contains("SUELDO") || v.Concepto.Contains("QUINQUENIO"))).ToList());
                var sumadedajustsues = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaDeduccionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && ((v.Concepto.Contains("SUELDO") || v.Concepto.Contains("QUINQUENIO")))).ToList());
                suma += sumaajustes - sumadedajustsues;
                // Without a quinquenio template, the quinquenio sum is skipped and only the salary
                // figure is kept.
                if (idquinquenios.Count() > 0)
                    NominaTrabajador.trabajadornomina.SueldoBrutoQuinquenioDiario = (suma + NominaTrabajador.ListaPercepcionesTrabajadores.Where(g => g.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && idquinquenios.Contains(g.IdPlantillaNominaPercepcion)).Sum(r => r.Importe));
                else
                    NominaTrabajador.trabajadornomina.SueldoBrutoQuinquenioDiario = suma;
                // In a retroactive run the whole gross pay counts as variable perceptions;
                // otherwise only the perceptions flagged EsVariable count, and
                // SalarioBrutoGravable copies that figure.
                if (this.NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
                {
                    NominaTrabajador.trabajadornomina.SumaPercepcionesVariables = NominaTrabajador.trabajadornomina.SueldoBruto;
                }
                else
                {
                    NominaTrabajador.trabajadornomina.SumaPercepcionesVariables = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria && v.EsVariable).ToList());
                }
                NominaTrabajador.trabajadornomina.SalarioBrutoGravable = NominaTrabajador.trabajadornomina.SumaPercepcionesVariables;
                NominaTrabajador.trabajadornomina.BaseGravable = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "BASE GRAVABLE" && x.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();

                // A per-worker recalculation marks the record as a half receipt and gives it the
                // recalculation status id taken from the context.
                if (NominaTrabajador.EsRecalculoPorTrabajador)
                {
                    NominaTrabajador.trabajadornomina.EsMedioRecibo = true;
                    NominaTrabajador.trabajadornomina.IdNominaTrabajadorEstatus = NominaTrabajador.IdNominaTrabajadorEstatusRecalculo;
                }

                // The hire date is looked up by worker id, and EsAlta mirrors the agreement's
                // first-calculation flag.
                Antiguedad antiguedad = NominaTrabajador.QuinquenioTrabajadorAntiguedad.getAntiguedadPorTrabajador(item.Convenios_stConvenioLaboralTrabajador.IdTrabajador);
                NominaTrabajador.trabajadornomina.FechaIngreso = antiguedad.FechaIngreso;
                NominaTrabajador.trabajadornomina.EsAlta = item.EsPrimerCalculo;
                NominaTrabajador.Nomina_stNominaTrabajadorLista.Add(NominaTrabajador.trabajadornomina);
                
                var db = NominaTrabajador.ListaVariablesNominaTrabajador.Where(a => a.Concepto == "DiasQuincenaIMSS" && a.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                // Inclusive day count of the period: from the 1st to the 15th gives (15 − 1) + 1 =
                // 15 days.
                int dias = ((NominaTrabajador.Nomina_stNomina.FechaTermino) - (NominaTrabajador.Nomina_stNomina.FechaInicio)).Days + 1;
                NominaTrabajador.trabajadornomina.DiasRetencion = 0;
                // Retention days are set only when the template name contains SUELDO; for other
                // templates they stay at 0. With 15 period days, a DiasQuincenaIMSS value of 15 or
                // more gives 0, a value of 12 gives 12, and a missing variable gives 15.
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("SUELDO"))
                {
                    if (db != null)
                    {
                        if (db.Importe >= dias)
                            NominaTrabajador.trabajadornomina.DiasRetencion = 0;
                        else
                            NominaTrabajador.trabajadornomina.DiasRetencion = (short)db.Importe;
                    }
                    else
                        NominaTrabajador.trabajadornomina.DiasRetencion = (short)dias;

                }
                // Adds up every INCIDENCIA_DIAS_IMSS row for the worker; the short cast truncates
                // any fraction.
                var diasIncapacidadTrabajador = NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.Concepto == "INCIDENCIA_DIAS_IMSS" && v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).Sum(a => a.Importe);
                NominaTrabajador.trabajadornomina.DiasIncapacidadImss = (short)diasIncapacidadTrabajador;

                // The worker's RCV share and IMSS share are totalled from the variables that the
                // deduction calculators left on the context.
                var capitaORCV = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.Concepto == "CesantiaVejezTrabajador" && v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).ToList());
                NominaTrabajador.trabajadornomina.Obrero_RCV = capitaORCV;

                var CapitaIMSS = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.Concepto == "deduccionimss" && v.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).ToList());
                NominaTrabajador.trabajadornomina.Obrero_IMSS = CapitaIMSS;
                // When a TOTAL_FALTAS_QNA variable exists, it sets the record's DiasFaltas,
                // truncated by the int cast.
                var faltasQna = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "TOTAL_FALTAS_QNA" && x.IdConvenioLaboralTrabajadorCategoria == item.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                if (faltasQna != null)
                {
                    NominaTrabajador.trabajadornomina.DiasFaltas = (int)faltasQna.Importe;
                }

            }
            // All records collected in Nomina_stNominaTrabajadorLista are persisted together,
            // after the loop.
            NominaTrabajador.GrabarNominaBaseDatos();
        }

        /// <summary>
        /// Recalculates only base salary for every vigente worker. It applies no movement filter,
        /// no payroll-type check and no logging, and it does not call GrabarStNominaTrabajador.
        /// </summary>
        public override void CalcularSueldo()
        {
            if (this.NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
            {
                this.NominaTrabajador.getPercepcionesRetroactivo();
            }

            foreach (Convenios_stConvenioLaboralTrabajadorCategoria cltc in this.NominaTrabajador.TrabajadoresVigentes)
            {
                #region esta logica se repite debido a que es necesario tomar estas variables por cltc
                int trabajador = cltc.IdConvenioLaboralTrabajadorCategoria;
                int idTrabajador = cltc.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                this.NominaTrabajador.setIncidenciaTrabajador(idTrabajador);
                this.NominaTrabajador.setParametrosCreditosTrabajador(idTrabajador);
                this.NominaTrabajador.setPensionesTrabajador(idTrabajador);
                this.NominaTrabajador.setPercepcionesPersonalizadas(trabajador, this.NominaTrabajador.Nomina.Nomina_ctPlantillaNomina.IdPeriodoNomina);
                #endregion
                // Runs once per worker, after that worker's data has been loaded onto the shared
                // context.
                Percepciones.Sueldo percepcionSueldo = new Percepciones.Sueldo();
                percepcionSueldo.Calcular(cltc, this.NominaTrabajador);

            }
        }

        /// <summary>
        /// Same preparation as CalcularSueldo, but only the food-aid perception is recalculated for
        /// each worker.
        /// </summary>
        public override void CalcularAyudaDespensa()
        {
            if (this.NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
            {
                this.NominaTrabajador.getPercepcionesRetroactivo();
            }

            foreach (Convenios_stConvenioLaboralTrabajadorCategoria cltc in this.NominaTrabajador.TrabajadoresVigentes)
            {
                #region esta logica se repite debido a que es necesario tomar estas variables por cltc
                int trabajador = cltc.IdConvenioLaboralTrabajadorCategoria;
                int idTrabajador = cltc.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                this.NominaTrabajador.setIncidenciaTrabajador(idTrabajador);
                this.NominaTrabajador.setParametrosCreditosTrabajador(idTrabajador);
                this.NominaTrabajador.setPensionesTrabajador(idTrabajador);
                this.NominaTrabajador.setPercepcionesPersonalizadas(trabajador, this.NominaTrabajador.Nomina.Nomina_ctPlantillaNomina.IdPeriodoNomina);
                #endregion
                Percepciones.AyudaDespensa ayudaDespensa = new Percepciones.AyudaDespensa();
                ayudaDespensa.Calcular(cltc, this.NominaTrabajador);

            }
        }
        /// <summary>
        /// Static log4net logger keyed by the MvcApplication type and shared by all instances; it
        /// is separate from the per-instance LogProcesos.
        /// </summary>
        public static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(MvcApplication));
    }
}
