/*
 * Runs the payroll calculation for every active worker-category assignment of one payroll, then
 * builds and saves one summary row per worker. All calculators read and write a single shared
 * Nomina_stNominaTrabajador object. That object holds the payroll header, the per-worker data
 * loaded by its set* methods, and the lists of percepciones, deducciones, créditos, pensiones and
 * variables. CalcularNomina sends each worker down either the retroactive path or the ordinary
 * path, then calls GrabarStNominaTrabajador. That method totals the lists into one row per worker
 * and passes them to GrabarNominaBaseDatos. CalcularSueldo and CalcularAyudaDespensa repeat the
 * per-worker setup but run only one calculator and save nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity.SqlServer;
using System.Data.Entity;
using Nova.Models.Calculos.Deducciones;
using Nova.Models.Calculos.Percepciones;
using Nova.Models.Nomina;

namespace Nova.Models.Calculos
{
    /// <summary>
    /// Concrete payroll strategy. It overrides each Generar* step of Nomina with a fixed list of
    /// calculators and decides the order in which they run for each worker.
    /// </summary>
    public class NominaBaseDefinitivo : Nomina
    {
        /// <summary>
        /// Shared state for the whole run. Every calculator receives this same object and adds its
        /// results to its lists. Because of this, the per-worker set* calls must run before the
        /// calculators for that worker.
        /// </summary>
        private Nomina_stNominaTrabajador NominaTrabajador;
        bdNovaEntities bd = new bdNovaEntities();
        /// <summary>
        /// Keeps the given payroll-worker object. Nothing is calculated until CalcularNomina,
        /// CalcularSueldo or CalcularAyudaDespensa is called.
        /// </summary>
        public NominaBaseDefinitivo(Nomina_stNominaTrabajador Nt)
        {
            NominaTrabajador = Nt;
        }
        /// <summary>
        /// Applies unpaid-leave permits for one worker before any percepción is generated; in
        /// CalcularNomina it is always the first ordinary step.
        /// </summary>
        public override void  GenerarPermisos(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
                  PermisoSinGoceSueldoBase PermisoSinGocedeSueldo = new PermisoSinGoceSueldoBase();
                  PermisoSinGocedeSueldo.Calcular(cltc,NominaTrabajador);                     
        }
        /// <summary>
        /// Generates the earnings for one worker. For an EXTRAORDINARIA payroll only the
        /// personalized percepciones are calculated. Otherwise Sueldo, Quinquenio,
        /// EficienciaTrabajo and AyudaDespensa run first, then the personalized ones, then the
        /// remaining fixed concepts in the order written.
        /// </summary>
        public override void GenerarPercepciones(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
                PercepcionPersonalizada PPersonalizadas;
                // The payroll type is read from the payroll header, so the same branch is taken
                // for every worker in the run.
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
                {
                    Sueldo Sueldo = new Sueldo();
                    Sueldo.Calcular(cltc, NominaTrabajador,null);
                    Quinquenio Quinquenio = new Quinquenio();
                    Quinquenio.Calcular(cltc,NominaTrabajador,null);
                    EficienciaTrabajo EficienciaTabajo = new EficienciaTrabajo();
                    EficienciaTabajo.Calcular(cltc,NominaTrabajador,null);
                    AyudaDespensa AyudaDespensa = new AyudaDespensa();
                    AyudaDespensa.Calcular(cltc,NominaTrabajador,null);
                }
                PPersonalizadas = new PercepcionPersonalizada();
                // Runs for every payroll type. It is the only percepción calculated here for an
                // EXTRAORDINARIA payroll, and it takes an empty string and null as its last two
                // arguments.
                PPersonalizadas.Calcular(cltc, NominaTrabajador, "", null);
                // Same check as above: everything in this block is skipped for EXTRAORDINARIA
                // payrolls.
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
                {
                    Guarderia Guarderia = new Guarderia();
                    Guarderia.Calcular(cltc, NominaTrabajador,null);
                    PremioAntiguedad PremioAntiguedad = new PremioAntiguedad();
                    PremioAntiguedad.Calcular(cltc, NominaTrabajador,null);
                    EstimuloAntiguedad EstimuloAntiguedad = new EstimuloAntiguedad();
                    EstimuloAntiguedad.Calcular(cltc, NominaTrabajador,null);
                    PrimaVacacionalBase PrimaVacacional = new PrimaVacacionalBase();
                    PrimaVacacional.Calcular(cltc, NominaTrabajador,null);
                    PrimaDominicalBase PrimaDominical = new PrimaDominicalBase();
                    PrimaDominical.Calcular(cltc, NominaTrabajador,null);
                    DiasDescansoBase DiasDescanso = new DiasDescansoBase();
                    DiasDescanso.Calcular(cltc, NominaTrabajador,null);
                    DiasEconomicos DiasEconomicos = new DiasEconomicos();
                    DiasEconomicos.Calcular(cltc, NominaTrabajador,null);
                    PrestacionesAdicionales PrestacionesAdicionales = new PrestacionesAdicionales();
                    PrestacionesAdicionales.Calcular(cltc, NominaTrabajador,null);
                    PuntualidadyAsistencia PuntualidadyAsistencia = new PuntualidadyAsistencia();
                    PuntualidadyAsistencia.Calcular(cltc, NominaTrabajador,null);
                    Aguinaldo Aguinaldo = new Aguinaldo();
                    Aguinaldo.Calcular(cltc, NominaTrabajador,null);
                    AjusteDiasCalendario AjusteDiasCalendario = new AjusteDiasCalendario();
                    AjusteDiasCalendario.Calcular(cltc, NominaTrabajador,null);
                    aguinaldoPartesProporcionales aguinaldoPartesPro = new aguinaldoPartesProporcionales();
                    aguinaldoPartesPro.Calcular(cltc,NominaTrabajador, null); 
                    PrimaAntiguedad PrimaAntiguedad = new PrimaAntiguedad();
                    PrimaAntiguedad.Calcular(cltc,NominaTrabajador, null);
                    VacacionesPartesProporcionales VacacionesPartesAP = new VacacionesPartesProporcionales();
                    VacacionesPartesAP.Calcular(cltc, NominaTrabajador, null);
                    DiasDeDescansoObligatorio DiasDescansoOb = new DiasDeDescansoObligatorio();
                    DiasDescansoOb.Calcular(cltc, NominaTrabajador, null);
                    CompensacionGarantizada CompensacionG = new CompensacionGarantizada();
                    CompensacionG.Calcular(cltc, NominaTrabajador, null);
                    MedidaBienestar MedidaBienestar = new MedidaBienestar();
                    MedidaBienestar.Calcular(cltc, NominaTrabajador, null);
                    // Returns of absences; unlike the calculators above it is called with just the
                    // category and the shared object.
                    DevolucionesDeFaltasBase DvFaltas = new DevolucionesDeFaltasBase();
                    DvFaltas.Calcular(cltc, NominaTrabajador);
                    

                }
            
        }
        /// <summary>
        /// Calculates general illness incapacity for one worker. CalcularNomina calls it only for
        /// non-EXTRAORDINARIA payrolls, after the percepción adjustments and after
        /// setMaternidadRiesgoTrabajoTrabajador.
        /// </summary>
        public override void GenerarIncapacidades(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
                    EnfermedadGeneral Enfermedad = new EnfermedadGeneral();
                    Enfermedad.Calcular(cltc, NominaTrabajador);
        }
        /// <summary>
        /// Deductions for the retroactive path: only SDI and then ISR, with no absences,
        /// personalized deductions or IMSS.
        /// </summary>
        public override void GenerarDeduccionesRetroactivo(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
                    SDI SDI = new SDI();
                    SDI.Calcular(cltc, NominaTrabajador);
                    ISR ISR = new ISR();
                    ISR.Calcular(cltc, NominaTrabajador);
        }
        /// <summary>
        /// Generates deductions for one worker. Absences and the economic-day and punctuality
        /// discounts run only for non-EXTRAORDINARIA payrolls. Personalized deductions, SDI, IMSS
        /// and ISR run for every type, in that order, so ISR is always the last deduction here.
        /// </summary>
        public override void GenerarDeducciones(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
                    DeduccionesPersonalizadas DPersonalizadas;
                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
                    {
                        FaltasBase Faltas = new FaltasBase();
                        Faltas.Calcular(cltc, NominaTrabajador);
                        DescuentosDiasEconomicosYPuntualidad DescuentosDiasEconomicosYPuntualidad = new DescuentosDiasEconomicosYPuntualidad();
                        DescuentosDiasEconomicosYPuntualidad.Calcular(cltc, NominaTrabajador);
                        DescuentosPuntualidad DescuentosPuntualidad = new DescuentosPuntualidad();
                        DescuentosPuntualidad.Calcular(cltc, NominaTrabajador);
                        
                    }
                    DPersonalizadas = new DeduccionesPersonalizadas();   
                    DPersonalizadas.Calcular(cltc,NominaTrabajador, null);
                    SDI SDI = new SDI();
                    SDI.Calcular(cltc, NominaTrabajador);
                    IMSS IMSS = new IMSS();
                    IMSS.Calcular(cltc, NominaTrabajador);
                    ISR ISR = new ISR();
                    ISR.Calcular(cltc, NominaTrabajador);
        }

        /// <summary>
        /// Applies the worker's credits. Within CalcularNomina it runs only for non-EXTRAORDINARIA
        /// payrolls, after pensions, and only when the worker has no active incapacity.
        /// </summary>
        public override void GenerarCreditos(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
                    Credito Credito = new Credito();
                    Credito.Calcular(cltc, NominaTrabajador);
        }
        /// <summary>
        /// Applies the worker's pensions. This is the one step shared by the retroactive path, the
        /// ordinary path and the EXTRAORDINARIA path.
        /// </summary>
        public override void GenerarPensiones(Convenios_stConvenioLaboralTrabajadorCategoria cltc)
        {
                    Deducciones.Pension Pension = new Deducciones.Pension();
                    Pension.Calcular(cltc, NominaTrabajador);
        }
        /// <summary>
        /// Main entry point. It calculates every worker in TrabajadoresVigentes and then always
        /// calls GrabarStNominaTrabajador once at the end, so the totals are built only after all
        /// workers have been calculated.
        /// </summary>
        public override void CalcularNomina()
        {
            int contador = 0;
            // For a retroactive calculation the retroactive percepciones are loaded once, before
            // the worker loop, so they are available to GenerarRetroactivo for each worker.
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
            {
                NominaTrabajador.getPercepcionesRetroactivo();
            }


            foreach (Convenios_stConvenioLaboralTrabajadorCategoria cltc in NominaTrabajador.TrabajadoresVigentes)
            {

                // Decides whether this worker is calculated in this run. A worker without a
                // payment start date, or one that is not on its first calculation, is always
                // calculated.
                bool flagParaContinuar = false;
                //En este if y el else if se realiza un cálculo para los trabajadores que tienen fecha de inicio de pago anterior a la fecha de inicio de la quincena que esta en curso
                if (cltc.FechaInicioPago != null && cltc.EsPrimerCalculo)
                {
                    // Example with a payroll from day 1 to day 15: a first calculation starting on
                    // day 10 passes here; one starting before day 1 passes in the next branch; one
                    // starting on day 20 passes neither, so that worker is skipped.
                    if (cltc.FechaInicioPago >= NominaTrabajador.Nomina_stNomina.FechaInicio && cltc.FechaInicioPago <= NominaTrabajador.Nomina_stNomina.FechaTermino)
                    {
                        flagParaContinuar = true;
                    }
                    else if ((cltc.FechaInicioPago <= NominaTrabajador.Nomina_stNomina.FechaInicio) & cltc.EsPrimerCalculo == true)
                    {
                        flagParaContinuar = true;
                    }
                    // Every first-calculation worker with a payment start date is added to this
                    // list, including one that is skipped because its start date is after the end
                    // of the period.
                    NominaTrabajador.TrabajadoresConCalculoConFechaAnterior.Add(cltc);
                }
                else
                {
                    flagParaContinuar = true;
                }

                if (flagParaContinuar)
                {
                    contador++;

                    // Unless only one worker is being recalculated, each worker starts from the
                    // full payroll day count in the shared object. When EsRecalculoPorTrabajador
                    // is true, the existing value is kept.
                    if (!NominaTrabajador.EsRecalculoPorTrabajador)
                        NominaTrabajador.DiasPagados = NominaTrabajador.DiasNomina;

                    int idcltc = cltc.IdConvenioLaboralTrabajadorCategoria;
                    int idtrabajador = cltc.Convenios_stConvenioLaboralTrabajador.IdTrabajador;

                    // These four calls load this worker's incidents, credit parameters, pensions
                    // and personalized percepciones into the shared object. They must run before
                    // any Generar* step, which reads that data.
                    NominaTrabajador.setIncidenciaTrabajador(idtrabajador);
                    NominaTrabajador.setParametrosCreditosTrabajador(idtrabajador);
                    NominaTrabajador.setPensionesTrabajador(idtrabajador);
                    NominaTrabajador.setPercepcionesPersonalizadas(idcltc, NominaTrabajador.Nomina.Nomina_ctPlantillaNomina.IdPeriodoNomina);

                    // Retroactive path: the retroactive earnings, then SDI and ISR, then pensions.
                    // Permits, incapacities, IMSS and credits are not calculated.
                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
                    {
                        NominaTrabajador.GenerarRetroactivo(cltc);
                        GenerarDeduccionesRetroactivo(cltc);
                        GenerarPensiones(cltc);
                    }
                    else
                    {
                        // Ordinary path. Permits run before percepciones, and the percepción
                        // adjustments run after them.
                        GenerarPermisos(cltc);
                        GenerarPercepciones(cltc);
                        if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
                        {
                            // The false argument runs the percepción adjustments in their first
                            // pass. The same method is called again with true after the
                            // deductions.
                            NominaTrabajador.GenerarAjustesPerpceciones(cltc, false);
                            NominaTrabajador.CalcularAjustePercepcionesLicencias(cltc);
                            NominaTrabajador.GenerarAjustesSueldosCambioContrato(cltc);
                            NominaTrabajador.AjustesPorBajasSinPago(cltc);
                            NominaTrabajador.setMaternidadRiesgoTrabajoTrabajador(cltc);
                            GenerarIncapacidades(cltc);
                        }
                        // The flag is read after GenerarIncapacidades. While it is true, no
                        // deductions, pensions or credits are generated for this worker. For
                        // EXTRAORDINARIA payrolls neither setMaternidadRiesgoTrabajoTrabajador nor
                        // GenerarIncapacidades runs here, so the flag keeps whatever value the
                        // shared object already holds.
                        if (NominaTrabajador.TrabajadorConIncapacipdadActiva == false)
                        {
                            GenerarDeducciones(cltc);
                            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
                            {
                                NominaTrabajador.GenerarAjustesPerpceciones(cltc, true);
                                NominaTrabajador.CalcularAjusteDeduccionesLicenciasUHorasEntreHorarios(cltc);
                                
                                // Pensions are applied before credits, and the Infonavit
                                // adjustment runs last.
                                GenerarPensiones(cltc);
                                GenerarCreditos(cltc);
                                
                                NominaTrabajador.CalcularAjusteDeduccionInfonavit(cltc);               
                            }else
                                GenerarPensiones(cltc);
                        }
                    }
                }

            }
            // Runs once after the loop, over all workers in TrabajadoresVigentes, including any
            // skipped by the start-date check above.
            GrabarStNominaTrabajador();      
        }
        /// <summary>
        /// Builds one Nomina_stNominaTrabajador per worker from the lists the calculators filled,
        /// adds it to Nomina_stNominaTrabajadorLista, and finally calls GrabarNominaBaseDatos. Each
        /// total is filtered by IdConvenioLaboralTrabajadorCategoria. A worker with no matching
        /// entries gets 0 from the sums and from FirstOrDefault.
        /// </summary>
        public override void GrabarStNominaTrabajador()
        {
            // The detail lists on the shared object are replaced with empty lists, so every save
            // starts from nothing.
            NominaTrabajador.CreditosDelTrabajador = new List<Creditos_stNominaCreditoTrabajador>();
            NominaTrabajador.CreditosDelTrabajadorNoAplicados = new List<Creditos_stNominaCreditoTrabajadorNoAplicados>();
            NominaTrabajador.PercepcionesDelTrabajador = new List<Percepciones_stNominaTrabajadorPercepciones>();
            NominaTrabajador.DeduccionesDelTrabajador = new List<Deducciones_stNominaTrabajadorDeduccion>();
            NominaTrabajador.SubDeduccionesDelTrabajador = new List<Deducciones_stNominaTrabajadorSubDeducciones>();
            NominaTrabajador.PensionesDelTrabajador = new List<Pensiones_stNominaPensionTrabajador>();

            int tId2 = 0;
            foreach (Convenios_stConvenioLaboralTrabajadorCategoria cltc in NominaTrabajador.TrabajadoresVigentes)
            {
                // A subsidy is added only when the worker has at least one percepción with an
                // amount above zero.
                if (NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && v.Importe > 0).ToList().Count > 0)
                    NominaTrabajador.AgregarSubsidio(cltc.IdConvenioLaboralTrabajadorCategoria);

                tId2 = tId2 + 1;

                // A new object is created for each worker, so the rows added to the list do not
                // share state.
                NominaTrabajador.trabajadornomina = null;
                NominaTrabajador.trabajadornomina = new Nomina_stNominaTrabajador();
                NominaTrabajador.trabajadornomina.IdConvenioLaboralTrabajadorCategoria = cltc.IdConvenioLaboralTrabajadorCategoria;
                NominaTrabajador.trabajadornomina.IdNomina = NominaTrabajador.IdNomina;
                NominaTrabajador.trabajadornomina.SueldoBruto = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());
                // Base salary is the sum of percepciones whose concept text contains SUELDO.
                // Additional percepciones are the rest of the gross amount.
                NominaTrabajador.trabajadornomina.SueldoTabular = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.Concepto.Contains("SUELDO") && v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());
                NominaTrabajador.trabajadornomina.PercepcionesAdicionales = NominaTrabajador.trabajadornomina.SueldoBruto - NominaTrabajador.trabajadornomina.SueldoTabular;
                NominaTrabajador.trabajadornomina.SueldoDiario = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "SUELDO DIARIO" && x.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.TotalDeducciones = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaDeduccionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());
                // Net pay is gross minus deductions, credits and pensions. For example, 10000 −
                // 2000 − 500 − 1000 = 6500.
                NominaTrabajador.trabajadornomina.SueldoNeto = (NominaTrabajador.trabajadornomina.SueldoBruto - NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaDeduccionesTrabajadores.Where(i => i.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList())) - NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaCreditosTrabajador.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList()) - NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPensionesTrabajador.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());

                // When the result is negative, for example 1000 − 1500, net pay is set to 0 and
                // the daily wage is set to 0 as well.
                if (NominaTrabajador.trabajadornomina.SueldoNeto < 0)
                {
                    NominaTrabajador.trabajadornomina.SueldoNeto = 0;
                    NominaTrabajador.trabajadornomina.SueldoDiario = 0;
                }

                NominaTrabajador.trabajadornomina.SueldoTransferencia = 0;
                NominaTrabajador.trabajadornomina.SueldoMonedero = 0;

                // Paid days come from the DIASLABORADOS variable, replacing the value used during
                // calculation. The cast to short drops the fraction, so 14.5 becomes 14, and a
                // missing variable gives 0.
                NominaTrabajador.DiasPagados = (short)NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "DIASLABORADOS" && x.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();

                // All FALTAS variables for the worker are summed and truncated into the shared
                // object's DiasFaltas. The row's own DiasFaltas is set further down from
                // TOTAL_FALTAS_QNA.
                decimal F = NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && v.Concepto == "FALTAS").Sum(e => e.Importe);


                NominaTrabajador.DiasFaltas = (short)F;

                NominaTrabajador.trabajadornomina.DiasPagados = NominaTrabajador.DiasPagados; /// esto para traer lo de variables que valla dic DiasLaborados
                NominaTrabajador.trabajadornomina.DiasEfectivosLaborados = NominaTrabajador.DiasPagados;

                // Hours are filled only when a cost-per-hour record exists for the worker's
                // category. For example, 15 effective days with HorasMaximo 8 gives 120 hours.
                // Without such a record, both fields keep their default values.
                var CategoriaConCostoHoraJornada = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == cltc.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();

                if (CategoriaConCostoHoraJornada != null)
                {
                    NominaTrabajador.trabajadornomina.CostoPorHora = CategoriaConCostoHoraJornada.CostoPorHora;
                    NominaTrabajador.trabajadornomina.HorasEfectivasDeTrabajo = (short)(NominaTrabajador.trabajadornomina.DiasEfectivosLaborados * CategoriaConCostoHoraJornada.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo);

                }
                NominaTrabajador.trabajadornomina.HorasSemanaMes = 0;
                NominaTrabajador.trabajadornomina.HorasSemanaMesTrabajadas = 0;
                NominaTrabajador.trabajadornomina.HorasTrabajadasExcedentes = 0;
                NominaTrabajador.trabajadornomina.HorasTrabajadasInterinas = 0;
                NominaTrabajador.trabajadornomina.CostoPorHoraExcedente = 0;
                NominaTrabajador.trabajadornomina.CostoPorHorasInterinas = 0;
                NominaTrabajador.trabajadornomina.SalarioDiarioIntegrado = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "SALARIO DIARIO INTEGRADO" && x.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();
                NominaTrabajador.trabajadornomina.QuinquenioDiario = 0;
                NominaTrabajador.trabajadornomina.MaterialDidacticoDiario = 0;

                // Template percepciones are selected by text in their names: one set whose name
                // contains QUINQUENIO and one whose name contains SUELDO.
                List<short> idquinqueniopercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion.Contains("QUINQUENIO")).Select(a => a.IdPlantillaNominaPercepcion).ToList();

                short[] idpercesueldo = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion.Contains("SUELDO")).Select(z => z.IdPlantillaNominaPercepcion).ToArray();
                // q starts as the worker's percepciones that belong to the SUELDO template
                // entries.
                decimal q = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && idpercesueldo.Contains(v.IdPlantillaNominaPercepcion)).ToList());

                 VariablesNominaTrabajador VaAjustespe = NominaTrabajador.ListaVariablesNominaTrabajador.Where(z => z.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && z.Concepto == "ajustepercepciones").FirstOrDefault();

                if (VaAjustespe != null)
                {
                    // Convert.ToInt32 rounds to the nearest whole number, with halves going to the
                    // even number: 2.5 gives 2 and 3.5 gives 4.
                    NominaTrabajador.trabajadornomina.DiasDeAjuste = Convert.ToInt32(VaAjustespe.Importe);
                }

                // Adjustment, return and difference percepciones are matched by their template
                // name. Only the ones whose concept mentions SUELDO or QUINQUENIO are counted.
                short[] idperceAjustessueldo = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion.Contains("AJUSTE") || x.Percepciones_ctPercepcion.Percepcion.Contains("DEVOLUCIÓN") || x.Percepciones_ctPercepcion.Percepcion.Contains("DIFERENCIA")).Select(z => z.IdPlantillaNominaPercepcion).ToArray();
                decimal AjusteSueldo = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && idperceAjustessueldo.Contains(v.IdPlantillaNominaPercepcion) && (v.Concepto.Contains("SUELDO")|| v.Concepto.Contains("QUINQUENIO") )).ToList());

                decimal AjusteSueldoDeducciones = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaDeduccionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && (v.Concepto.Contains("SUELDO") || v.Concepto.Contains("QUINQUENIO"))).ToList());

                // Example: base salary 8000 plus salary adjustments 500, minus 300 of salary or
                // quinquenio deductions, gives q = 8200.
                q = q + AjusteSueldo - AjusteSueldoDeducciones;

                // When the template has quinquenio percepciones, the worker's quinquenio amounts
                // are added to q. Otherwise the field is just q.
                if (idquinqueniopercepcion.Count() > 0)
                    NominaTrabajador.trabajadornomina.SueldoBrutoQuinquenioDiario = q + NominaTrabajador.ListaPercepcionesTrabajadores.Where(g => g.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && idquinqueniopercepcion.Contains(g.IdPlantillaNominaPercepcion)).Sum(r => r.Importe);
                else
                    NominaTrabajador.trabajadornomina.SueldoBrutoQuinquenioDiario = q;

                // In a retroactive calculation the whole gross amount counts as variable.
                // Otherwise only percepciones flagged EsVariable are summed, and the gravable
                // salary copies that figure.
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
                {
                    NominaTrabajador.trabajadornomina.SumaPercepcionesVariables = NominaTrabajador.trabajadornomina.SueldoBruto;
                }
                else
                {
                    NominaTrabajador.trabajadornomina.SumaPercepcionesVariables = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria && v.EsVariable == true).ToList());
                }
                NominaTrabajador.trabajadornomina.SalarioBrutoGravable = NominaTrabajador.trabajadornomina.SumaPercepcionesVariables;
                NominaTrabajador.trabajadornomina.BaseGravable = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "BASE GRAVABLE" && x.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Select(s => s.Importe).FirstOrDefault();

                // A per-worker recalculation is marked as a half receipt and given the
                // recalculation status taken from the shared object.
                if (NominaTrabajador.EsRecalculoPorTrabajador)
                {
                    NominaTrabajador.trabajadornomina.EsMedioRecibo = true;
                    NominaTrabajador.trabajadornomina.IdNominaTrabajadorEstatus = NominaTrabajador.IdNominaTrabajadorEstatusRecalculo;
                }

                Antiguedad BBB = NominaTrabajador.QuinquenioTrabajadorAntiguedad.getAntiguedadPorTrabajador(cltc.Convenios_stConvenioLaboralTrabajador.IdTrabajador);
                NominaTrabajador.trabajadornomina.FechaIngreso = BBB.FechaIngreso;

                // EsAlta simply mirrors EsPrimerCalculo.
                if (cltc.EsPrimerCalculo)
                    NominaTrabajador.trabajadornomina.EsAlta = true;
                else
                    NominaTrabajador.trabajadornomina.EsAlta = false;

                // The row is added to the list here, but it is still the same object, so the
                // fields set after this line still reach the saved row.
                NominaTrabajador.Nomina_stNominaTrabajadorLista.Add(NominaTrabajador.trabajadornomina);

                VariablesNominaTrabajador nominavariable = NominaTrabajador.ListaVariablesNominaTrabajador.Where(a => a.Concepto == "DiasQuincenaIMSS" && a.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();

                // Calendar days in the period, counting both ends. For example, day 1 to day 15
                // gives 14 + 1 = 15.
                int diasquincena = (NominaTrabajador.Nomina_stNomina.FechaTermino - NominaTrabajador.Nomina_stNomina.FechaInicio).Days + 1;

                NominaTrabajador.trabajadornomina.DiasRetencion = 0;
                // Retention days are set only for templates whose name contains SUELDO, and stay 0
                // for all others. With 15 calendar days: a DiasQuincenaIMSS value of 12 gives 12,
                // a value of 15 or more gives 0, and a missing variable gives 15.
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("SUELDO"))
                {
                    if (nominavariable != null)
                    {
                        if (nominavariable.Importe >= diasquincena)
                            NominaTrabajador.trabajadornomina.DiasRetencion = 0;
                        else
                            NominaTrabajador.trabajadornomina.DiasRetencion = (short)nominavariable.Importe;
                    }
                    else
                        NominaTrabajador.trabajadornomina.DiasRetencion = (short)diasquincena;
                }


                // IMSS incapacity days are the truncated sum of every INCIDENCIA_DIAS_IMSS entry.
                // The employee RCV and IMSS amounts are sums over their own variable concepts.
                decimal I = NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.Concepto == "INCIDENCIA_DIAS_IMSS" && v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).Sum(a => a.Importe);
                NominaTrabajador.trabajadornomina.DiasIncapacidadImss = (short)I;

                decimal RCV = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.Concepto == "CesantiaVejezTrabajador" && v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());
                NominaTrabajador.trabajadornomina.Obrero_RCV = RCV;

                decimal ObreroIMSS = NominaTrabajador.trabajadornomina.Suma(NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.Concepto == "deduccionimss" && v.IdConvenioLaboralTrabajadorCategoria == cltc.IdConvenioLaboralTrabajadorCategoria).ToList());
                NominaTrabajador.trabajadornomina.Obrero_IMSS = ObreroIMSS;


                VariablesNominaTrabajador Faltas = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto=="TOTAL_FALTAS_QNA"&& x.IdConvenioLaboralTrabajadorCategoria==cltc.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                // The row's DiasFaltas is written only when a TOTAL_FALTAS_QNA variable exists.
                // Otherwise it keeps the value of a freshly created row.
                if (Faltas != null)
                {
                    NominaTrabajador.trabajadornomina.DiasFaltas =(int) Faltas.Importe;

                }

            }

            // Runs once, after every worker's row has been added.
            NominaTrabajador.GrabarNominaBaseDatos();

        }


        /// <summary>
        /// Runs only the Sueldo calculator for each worker, after the same retroactive preload and
        /// per-worker set* calls as CalcularNomina. There is no start-date filter and nothing is
        /// saved.
        /// </summary>
        public override void CalcularSueldo()
        {
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
            {
                NominaTrabajador.getPercepcionesRetroactivo();
            }


            foreach (Convenios_stConvenioLaboralTrabajadorCategoria cltc in NominaTrabajador.TrabajadoresVigentes)
            {

                int idcltc = cltc.IdConvenioLaboralTrabajadorCategoria;
                int idtrabajador = cltc.Convenios_stConvenioLaboralTrabajador.IdTrabajador;

                NominaTrabajador.setIncidenciaTrabajador(idtrabajador);
                NominaTrabajador.setParametrosCreditosTrabajador(idtrabajador);
                NominaTrabajador.setPensionesTrabajador(idtrabajador);
                NominaTrabajador.setPercepcionesPersonalizadas(idcltc, NominaTrabajador.Nomina.Nomina_ctPlantillaNomina.IdPeriodoNomina);

                Sueldo Sueldo = new Sueldo();

                Sueldo.Calcular(cltc, NominaTrabajador,null);

            }
            
        }
        /// <summary>
        /// Same pattern as CalcularSueldo, but the only calculator is AyudaDespensa. The results
        /// stay in the shared object's lists.
        /// </summary>
        public override void CalcularAyudaDespensa()
        {
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
            {
                NominaTrabajador.getPercepcionesRetroactivo();
            }


            foreach (Convenios_stConvenioLaboralTrabajadorCategoria cltc in NominaTrabajador.TrabajadoresVigentes)
            {

                int idcltc = cltc.IdConvenioLaboralTrabajadorCategoria;
                int idtrabajador = cltc.Convenios_stConvenioLaboralTrabajador.IdTrabajador;

                NominaTrabajador.setIncidenciaTrabajador(idtrabajador);
                NominaTrabajador.setParametrosCreditosTrabajador(idtrabajador);
                NominaTrabajador.setPensionesTrabajador(idtrabajador);
                NominaTrabajador.setPercepcionesPersonalizadas(idcltc, NominaTrabajador.Nomina.Nomina_ctPlantillaNomina.IdPeriodoNomina);

                AyudaDespensa AyudaDespensa = new AyudaDespensa();
                AyudaDespensa.Calcular(cltc, NominaTrabajador,null);


            }

        }
     }


}
