/*
 * Computes a teaching worker's base salary percepción for one payroll period from the
 * teaching-hour schedule and the hour cost of the worker's category. The main Calcular first picks
 * which schedule rows apply to the period, or uses a fee-based hour record when there is no
 * schedule. It then splits the hours into club hours and paid hours, divides paid hours into base
 * and excess, and prices them with an hours × 2 / 15 × day-distribution formula. Results are not
 * returned: the method writes named variables into NominaTrabajador.ListaVariablesNominaTrabajador
 * and appends percepción records to ListaPercepcionesTrabajadores on the shared NominaTrabajador.
 * It reads a DIASLABORADOS variable for the same convenio category, so that variable must already
 * be in the list before this runs.
 */
using Nova.Libraries;
using Nova.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.Web;
using Nova.Models.Calculos.Percepciones;
using Nova.Models.Nomina;

namespace Nova.Models.Calculos.Percepciones
{
    /// <summary>
    /// Payroll behavior for the docente base salary; of the three Calcular overloads, only the one
    /// taking an optional string has a body.
    /// </summary>
    public class SueldoDocenteBase : IPercepcionBehavior
    {
       
        
        bdAriesEntities ba = new bdAriesEntities();
        

        /// <summary>
        /// Does anything only when the payroll template has a "SUELDO JORNADA" percepción whose
        /// Calcular flag is set; otherwise it returns with NominaTrabajador untouched. Throws
        /// ApplicationException when the category has no hour cost, and Exception when base hours
        /// exceed 40.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, String per = null)
        {
            // Only the first template percepción named "SUELDO JORNADA" is checked, and its
            // Calcular flag gates the whole calculation.
            var SueldoJornada = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO JORNADA").FirstOrDefault();
            if (SueldoJornada != null)
                if (SueldoJornada.Calcular)
                {

                    // Study-support percentage for this worker, matched by IdTrabajador. It stays
                    // 0 when there is no record, which leaves every amount unscaled; a value of 50
                    // later halves both the base and the excess amounts.
                    var apoyoestudios = NominaTrabajador.ListaNominaApoyoEstudios.Where(c => c.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                    decimal decPorcentajeApoyo = 0;
                    if (apoyoestudios != null)
                        decPorcentajeApoyo = apoyoestudios.PorcentajeApoyo;

                    PercepcionesNominaTrabajador pnt = new PercepcionesNominaTrabajador();

                    // Hour counters on the shared payroll object are cleared first. An exception
                    // thrown partway through therefore leaves them at zero rather than at values
                    // from an earlier run; on success they are all rewritten from the local totals
                    // at the end.
                    NominaTrabajador.HorasSemanaMes = 0;
                    NominaTrabajador.HorasTrabajadasExcedentes = 0;
                    NominaTrabajador.HorasExcedentes = 0;
                    NominaTrabajador.HorasInterinas = 0;
                    NominaTrabajador.HorasTrabajadasInterinas = 0;
                    NominaTrabajador.HorasSemanaMesTrabajadas = 0;
                    NominaTrabajador.HorasEfectivasDeTrabajo = 0;

                    // Local accumulators: iHorasASueldojornada sums non-club hours and
                    // iHorasQueSumanEnTotalJornadas sums club hours. iDiasComeCasa receives the
                    // base hours paid at the regular rate,
                    // iContarJornadasDeHorasDocentesAdministrativos the hours above the category
                    // minimum, and iDistribucion the day count that every amount is multiplied by.
                    int iHorasASueldojornada = 0;
                    int iHorasQueSumanEnTotalJornadas = 0;
                    int iHorasExcedentes = 0;
                    int iHorasInterinas = 0;
                    int iContarJornadasDeHorasHoras = 0;
                    int iDiasComeCasa = 0;
                    int iDistribucion = 0;
                    int iContarJornadasDeHorasDocentesAdministrativos = 0;
                    int IntHorasHorario = 0;
                    int IntTotalHorasHorario = 0;
                    

                    #region CostoDeHora
                    // The hour cost comes from the period's current cost list, matched on the
                    // worker's category. Its CostoPorHora, CostoPorHoraExcedente and
                    // CostoPorHoraInterina rates and its category's jornada limits drive every
                    // amount below, so a missing entry stops the calculation with the category
                    // name in the message.
                    Plazas_ctCostoHoraJornada CostoHora = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes
                                                                            .Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();
                    if (CostoHora == null)
                        throw new ApplicationException("No existe costo-hora-jornada para la categoría: " 
                            + ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria.ToString());

                    #endregion
                    #region NominaHorariosDocentes
                    // HorarioVigenteAnterior supplies the schedule detail rows. When TieneHorario
                    // is false, hours come from the fee-based record found below.
                    var HorarioVigenteAnterior = NominaTrabajador.HorariosVigenteAnteriorTrabajador;
                    bool blnPagarMinimoHorasHonorarios = true;

                    // Gathers every convenio-category id in the worker's history, so the fee-based
                    // hour record is found even when it was stored under another convenio category
                    // of the same worker.
                    var convenios = NominaTrabajador.HistoriaPersonal.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).Select(z => z.IdConvenioLaboralTrabajadorCategoria).ToList();

                    // The first matching fee-based record. When it is null and there is no
                    // schedule either, the worker ends up with zero hours.
                    var cargasHorariasHonorarios = NominaTrabajador.ListaNomina_DocentesHorasPago.Where(c => convenios.Contains(c.IdConvenioLaboralTrabajadorCategoria)).FirstOrDefault();
                    

                    if (HorarioVigenteAnterior.TieneHorario)
                    {
                        // Because && binds tighter than ||, this keeps rows whose pay window
                        // covers the whole period, starts inside it and runs past its end, or ends
                        // inside it. Rows are then collapsed to one entry per distinct start/end
                        // pair, and each group's Aplicado.Value needs at least one non-null
                        // Aplicado in that group. Example: for period 1–15, windows 1–30, 10–30
                        // and 5–10 are kept and 20–30 is dropped.
                        var cargasPorTiempo = HorarioVigenteAnterior.NominaHorariosDocentesDetalle.Where(a => a.FechaInicioPago <= NominaTrabajador.Nomina_stNomina.FechaInicio
                                                 && a.FechaFinalPago >= NominaTrabajador.Nomina_stNomina.FechaTermino
                                                 || a.FechaInicioPago >= NominaTrabajador.Nomina_stNomina.FechaInicio
                                                 && a.FechaInicioPago <= NominaTrabajador.Nomina_stNomina.FechaTermino
                                                 && a.FechaFinalPago >= NominaTrabajador.Nomina_stNomina.FechaTermino
                                                 || a.FechaFinalPago <= NominaTrabajador.Nomina_stNomina.FechaTermino
                                                 && a.FechaFinalPago >= NominaTrabajador.Nomina_stNomina.FechaInicio
                                                  )
                                                  .GroupBy(q => new { q.FechaInicioPago, q.FechaFinalPago }).Select(s => new CargasHorariasPeriodoTiempo()
                                                  {
                                                      FechaInicioPago = s.Key.FechaInicioPago,
                                                      FechaFinalPago = s.Key.FechaFinalPago,
                                                      Dias = 0,
                                                      Aplicado = s.Max(q => q.Aplicado).Value
                                                  }).ToList();


                        // Holds the rows chosen for this period. It stays empty when no branch
                        // below picks rows, and that yields zero schedule hours.
                        var horarioaprocesar = new List<NominaHorariosDocentesDetalle>();
                        // Regular loads leave out club and strengthening hours. Ordering by end
                        // date before grouping makes totalcargas[0] the load that ends earliest,
                        // because GroupBy keeps keys in the order they first appear.
                        var totalcargas = HorarioVigenteAnterior.NominaHorariosDocentesDetalle.Where(a => a.TipoHoras != "HORAS CLUB" && a.TipoHoras != "HORAS DE FORTALECIMIENTO").OrderBy(a => a.FechaFinalPago).GroupBy(q => new { q.FechaInicioPago, q.FechaFinalPago }).Select(s => new CargasHorariasPeriodoTiempo()
                        {
                            FechaInicioPago = s.Key.FechaInicioPago,
                            FechaFinalPago = s.Key.FechaFinalPago,
                            Dias = 0,
                            Aplicado = s.Max(q => q.Aplicado).Value
                        }).ToList();

                        // The same grouping, limited to "HORAS DE FORTALECIMIENTO" rows, so
                        // totalcargasFortalecimiento[0] is the strengthening load that ends
                        // earliest.
                        var totalcargasFortalecimiento = HorarioVigenteAnterior.NominaHorariosDocentesDetalle.Where(a => a.TipoHoras == "HORAS DE FORTALECIMIENTO").OrderBy(a => a.FechaFinalPago).GroupBy(q => new { q.FechaInicioPago, q.FechaFinalPago }).Select(s => new CargasHorariasPeriodoTiempo()
                        {
                            FechaInicioPago = s.Key.FechaInicioPago,
                            FechaFinalPago = s.Key.FechaFinalPago,
                            Dias = 0,
                            Aplicado = s.Max(q => q.Aplicado).Value
                        }).ToList();

                        bool CargaFortalecimiento = false;
                        bool CargaAnterior = false;

                        // When both regular and strengthening loads exist, the earliest-ending
                        // strengthening load is taken if its window covers the whole period.
                        // Failing that, the earliest-ending regular load is taken under the same
                        // test. If neither covers the period, no rows are selected, even when
                        // other loads overlap it.
                        if (totalcargas.Count() > 0 && totalcargasFortalecimiento.Count() > 0)
                        {
                            if (totalcargasFortalecimiento.FirstOrDefault().FechaFinalPago >= NominaTrabajador.Nomina_stNomina.FechaTermino && totalcargasFortalecimiento.FirstOrDefault().FechaInicioPago <= NominaTrabajador.Nomina_stNomina.FechaInicio)
                            {
                                CargaFortalecimiento = true;
                                // Rows are matched on start date only (time of day ignored) and
                                // may be of any hour type. Club and regular rows that share that
                                // start date are therefore selected together with the
                                // strengthening rows.
                                horarioaprocesar = HorarioVigenteAnterior.NominaHorariosDocentesDetalle.Where(a => a.FechaInicioPago.Value.Date == totalcargasFortalecimiento[0].FechaInicioPago.Value.Date).ToList();
                            }
                            else if (totalcargas.FirstOrDefault().FechaFinalPago >= NominaTrabajador.Nomina_stNomina.FechaTermino && totalcargas.FirstOrDefault().FechaInicioPago <= NominaTrabajador.Nomina_stNomina.FechaInicio)
                            {
                                CargaAnterior = true;
                                // The same start-date match, here using the earliest-ending
                                // regular load.
                                horarioaprocesar = HorarioVigenteAnterior.NominaHorariosDocentesDetalle.Where(a => a.FechaInicioPago.Value.Date == totalcargas[0].FechaInicioPago.Value.Date).ToList();
                            }


                        }
                        else if (cargasPorTiempo.Count() > 0)
                        {
                            // Reached only when regular and strengthening loads do not both exist.
                            // The start date of the first overlapping window then selects the
                            // rows.
                            horarioaprocesar = HorarioVigenteAnterior.NominaHorariosDocentesDetalle.Where(a => a.FechaInicioPago.Value.Date == cargasPorTiempo[0].FechaInicioPago.Value.Date).ToList();
                        }
                        else if (totalcargas.Count > 1)
                        {
                            // With no overlapping window and at least two regular loads, the first
                            // two loads are compared by their total non-club hours, matched by
                            // exact start timestamp. Example: 20 against 20 keeps loads[0]; 20
                            // against 24 switches to loads[1] only when loads[1] starts on or
                            // before the period start.
                            int? sumahoras = HorarioVigenteAnterior.NominaHorariosDocentesDetalle.Where(a => a.FechaInicioPago == totalcargas[0].FechaInicioPago && a.TipoHoras != "HORAS CLUB")
                                               .Sum(z => z.Horas);
                            int? sumaotrascargas = HorarioVigenteAnterior.NominaHorariosDocentesDetalle.Where(a => a.FechaInicioPago == totalcargas[1].FechaInicioPago && a.TipoHoras != "HORAS CLUB")
                                                        .Sum(z => z.Horas);
                            horarioaprocesar = HorarioVigenteAnterior.NominaHorariosDocentesDetalle.Where(a => a.FechaInicioPago.Value.Date == totalcargas[0].FechaInicioPago.Value.Date).ToList();
                            if (sumahoras != sumaotrascargas)
                            {
                                if (totalcargas[1].FechaInicioPago <= NominaTrabajador.Nomina_stNomina.FechaInicio)
                                {
                                    horarioaprocesar = HorarioVigenteAnterior.NominaHorariosDocentesDetalle.Where(a => a.FechaInicioPago.Value.Date == totalcargas[1].FechaInicioPago.Value.Date).ToList();
                                }
                                else
                                {
                                    // When the second load starts after the period start, the
                                    // first load stays selected. An UPDATEHORARIONOPAGADO variable
                                    // then records the second load's start date as yyyyMMdd, with
                                    // the worker's kardex id in Importe.
                                    Nova.Models.Nomina.VariablesNominaTrabajador vt = new Nova.Models.Nomina.VariablesNominaTrabajador();
                                    vt.Concepto = "UPDATEHORARIONOPAGADO";
                                    vt.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                    vt.ConceptoExtra = totalcargas[1].FechaInicioPago.Value.ToString("yyyyMMdd");
                                    vt.Importe = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;


                                    NominaTrabajador.ListaVariablesNominaTrabajador.Add(vt);
                                }
                            }
                        }
                        else
                        {
                            // Fallback when there are no overlapping windows and at most one
                            // regular load: every schedule row is used, whatever its dates.
                            horarioaprocesar = HorarioVigenteAnterior.NominaHorariosDocentesDetalle;
                        }


                        // The chosen window is published as HORARIOPROCESADOFI and
                        // HORARIOPROCESADOFT using the first selected row's dates formatted
                        // yyyy-MM-dd. Each variable carries the worker's kardex id in Importe.
                        if (horarioaprocesar.Count() > 0)
                        {
                            Nova.Models.Nomina.VariablesNominaTrabajador vt2 = new Nova.Models.Nomina.VariablesNominaTrabajador();
                            vt2.Concepto = "HORARIOPROCESADOFI";
                            vt2.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            vt2.ConceptoExtra = horarioaprocesar[0].FechaInicioPago.Value.ToString("yyyy-MM-dd");
                            vt2.Importe = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;

                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(vt2);

                            Nova.Models.Nomina.VariablesNominaTrabajador vt3 = new Nova.Models.Nomina.VariablesNominaTrabajador();
                            vt3.Concepto = "HORARIOPROCESADOFT";
                            vt3.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            vt3.ConceptoExtra = horarioaprocesar[0].FechaFinalPago.Value.ToString("yyyy-MM-dd");
                            vt3.Importe = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;

                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(vt3);

                            // hactual is the first schedule row with the same start and end dates
                            // as the first selected row. Its IdCicloEscolar must exist in
                            // NominaTrabajador.ctCicloescolar, because the cycle's name and id are
                            // read without a null check.
                            NominaHorariosDocentesDetalle hactual = HorarioVigenteAnterior.NominaHorariosDocentesDetalle.Where(z => z.FechaFinalPago == horarioaprocesar[0].FechaFinalPago
                                                                                                                                  && z.FechaInicioPago == horarioaprocesar[0].FechaInicioPago
                                                                                                                                ).FirstOrDefault();


                            ctCicloescolar cicloescolar = NominaTrabajador.ctCicloescolar.Where(a => a.IdCicloEscolar == hactual.IdCicloEscolar).FirstOrDefault();

                            Nova.Models.Nomina.VariablesNominaTrabajador vt4 = new Nova.Models.Nomina.VariablesNominaTrabajador();
                            vt4.Concepto = "CICLOESCOLARUTILIZADOENCARGAHORARIA";
                            vt4.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            vt4.ConceptoExtra = cicloescolar.Nombre;
                            vt4.Importe = cicloescolar.IdCicloEscolar;
                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(vt4);
                        }
                            

                        // Each selected row is logged in HorariosUtilizadosParaNomina for this
                        // convenio category. "HORAS CLUB" hours are summed apart from every other
                        // type, and the homologated loop below accumulates in exactly the same
                        // way. The (int) cast requires Horas to be non-null.
                        if (!ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                        {
                            //Horas a pagar normales solo docentes
                            foreach (NominaHorariosDocentesDetalle h in horarioaprocesar)
                            {
                                NominaTrabajador.HorariosUtilizadosParaNomina.Add(new NominaNominaHorariosDocentes
                                {
                                    IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria,
                                    IdHorarioNominaDocente = h.IdHorarioNominaDocente
                                });
                                if (h.TipoHoras == "HORAS CLUB")
                                {
                                    // Club hours are only reported later as the HorasClub
                                    // variable; they never enter the paid-hour total or any
                                    // amount.
                                    iHorasQueSumanEnTotalJornadas += (int)h.Horas;
                                }
                                else
                                {
                                    iHorasASueldojornada += (int)h.Horas;
                                }
                                    
                            }
                        }
                        else
                        {
                            //Horas a pagar homologados
                            foreach (NominaHorariosDocentesDetalle h in horarioaprocesar)
                            {
                                // The homologated loop has the same logging and club/non-club
                                // split as the loop above.
                                NominaTrabajador.HorariosUtilizadosParaNomina.Add(new NominaNominaHorariosDocentes
                                {
                                    IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria,
                                    IdHorarioNominaDocente = h.IdHorarioNominaDocente
                                });

                                if (h.TipoHoras == "HORAS CLUB")
                                {
                                    iHorasQueSumanEnTotalJornadas += (int)h.Horas;
                                }
                                else
                                {
                                    iHorasASueldojornada += (int)h.Horas;
                                }
                                    
                            }
                        }
                    }
                    else
                    {
                        if (cargasHorariasHonorarios != null)
                        {
                                // Without a schedule, paid hours come from TotalHorasPago and club
                                // hours from HorasClub of the fee-based record. Both stay 0 when
                                // that record is missing.
                                iHorasASueldojornada = (int)cargasHorariasHonorarios.TotalHorasPago;
                                iHorasQueSumanEnTotalJornadas = (int)cargasHorariasHonorarios.HorasClub;
                        }

                    }

                    #endregion
                    #region Clculo de horas de pago

                    // Splits paid hours into base and excess. For "HORAS CLASE" jornadas and for
                    // non-homologated categories, all hours are base. A homologated category above
                    // its HorasMinimo keeps exactly HorasMinimo as base and the rest as excess.
                    // Example: HorasMinimo 20 with 26 hours gives 20 base and 6 excess; 18 hours
                    // give 18 base and 0 excess.
                    if (CostoHora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.JornadaLaboral == "HORAS CLASE")
                    {
                        iDiasComeCasa = iHorasASueldojornada;
                    }
                    else if (iHorasASueldojornada > CostoHora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo && ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado == true)
                    {
                        //diasComecasa + dias cuya suma es mayor a las horasminimas.
                        iContarJornadasDeHorasDocentesAdministrativos = iHorasASueldojornada - CostoHora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo;
                        // Subtracting the excess back out leaves the base equal to HorasMinimo.
                        iDiasComeCasa = iHorasASueldojornada - iContarJornadasDeHorasDocentesAdministrativos;
                    }
                    else
                    {
                        iDiasComeCasa = iHorasASueldojornada;
                    }

                    #endregion
                    // The day distribution is read from the DIASLABORADOS variable for this
                    // convenio category. That entry must already be in the list; if it is missing,
                    // FirstOrDefault returns null and reading Importe throws.
                    iDistribucion = (int)NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.Concepto == "DIASLABORADOS" && s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault().Importe;

                    // For templates whose name contains "HORAS EXTRAORDINARIAS", the day
                    // distribution is replaced only when the schedule has exactly one window and
                    // that window ends before the period end.
                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("HORAS EXTRAORDINARIAS"))
                    {
                        // This grouping includes every hour type, unlike the regular and
                        // strengthening groupings above.
                        var cargasHorarias = HorarioVigenteAnterior.NominaHorariosDocentesDetalle.GroupBy(q => new { q.FechaInicioPago, q.FechaFinalPago }).Select(s => new CargasHorariasPeriodoTiempo()
                        {
                            FechaInicioPago = s.Key.FechaInicioPago,
                            FechaFinalPago = s.Key.FechaFinalPago,
                            Dias = 0,
                            Aplicado = s.Max(q => q.Aplicado).Value
                        }).ToList();

                        if (cargasHorarias.Count() == 1)
                        {
                            CargasHorariasPeriodoTiempo carga = cargasHorarias.FirstOrDefault();
                            if (carga.FechaFinalPago < NominaTrabajador.Nomina_stNomina.FechaTermino)
                            {
                                int mesesCon31Dias = Meses.NumeroDeMesesCon31Dias(NominaTrabajador.Nomina_stNomina.FechaInicio, carga.FechaFinalPago.Value);
                                int diasFebrero = Meses.SumarDiasSiEsFebreroa30(NominaTrabajador.Nomina_stNomina.FechaInicio, carga.FechaFinalPago.Value);
                                // An inclusive day count from the period start to the window end.
                                // Example: a period starting Jan 1 and a window ending Jan 20 give
                                // Jan 21 minus Jan 1 = 20 days. The 31-day-month count from Meses
                                // is then subtracted, the February value is added, and the result
                                // is stored as HorasHHBASE.
                                int diasCarga = carga.FechaFinalPago.Value.AddDays(1).Subtract(NominaTrabajador.Nomina_stNomina.FechaInicio).Days;
                                iDistribucion = diasCarga - mesesCon31Dias + diasFebrero;

                                Nova.Models.Nomina.VariablesNominaTrabajador vtBase = new Nova.Models.Nomina.VariablesNominaTrabajador();
                                vtBase.Concepto = "HorasHHBASE";
                                vtBase.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                vtBase.Importe = iDistribucion;
                                NominaTrabajador.ListaVariablesNominaTrabajador.Add(vtBase);
                            }
                        }
                    }

                    // Base hours above 40 stop the calculation with the worker's id. Excess hours
                    // are not counted toward this limit.
                    if (iDiasComeCasa > 40)
                    {
                        throw new Exception($"EL TRABAJADOR CON ID:{ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador}, tiene mas de 40 horas, revise el horario");
                    }

                    // The 40-hour check above keeps base hours well within Int16 before these
                    // casts.
                    NominaTrabajador.HorasSemanaMes = (Int16)iDiasComeCasa;
                    NominaTrabajador.HorasTrabajadasExcedentes = (Int16)iContarJornadasDeHorasDocentesAdministrativos;
                    NominaTrabajador.HorasExcedentes = (Int16)iContarJornadasDeHorasDocentesAdministrativos;

                    NominaTrabajador.HorasInterinas = (Int16)iHorasInterinas;

                    NominaTrabajador.HorasTrabajadasInterinas = (Int16)iHorasInterinas;

                    // HorasSemanaMesTrabajadas is double the base hours. HorasEfectivasDeTrabajo
                    // divides by 5 in integer arithmetic before multiplying, so 22 base hours with
                    // distribution 15 give 4 × 15 = 60, not 66.
                    NominaTrabajador.HorasSemanaMesTrabajadas = (Int16)(iDiasComeCasa * 2);
                    NominaTrabajador.HorasEfectivasDeTrabajo = (Int16)((iDiasComeCasa / 5) * (Int16)iDistribucion);

                    #region PercepcionesDeTodosLosTrabjadores

                    // Each hour figure is republished as a named variable for this convenio
                    // category, so later steps can read it from ListaVariablesNominaTrabajador.
                    Nova.Models.Nomina.VariablesNominaTrabajador vt5 = new Nova.Models.Nomina.VariablesNominaTrabajador();
                    vt5.Concepto = "HorasSemanaMes";
                    vt5.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    vt5.Importe = NominaTrabajador.HorasSemanaMes;

                    NominaTrabajador.ListaVariablesNominaTrabajador.Add(vt5);



                    Nova.Models.Nomina.VariablesNominaTrabajador vt6 = new Nova.Models.Nomina.VariablesNominaTrabajador();
                    vt6.Concepto = "HorasSemanaMesTrabajadas";
                    vt6.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    vt6.Importe = NominaTrabajador.HorasSemanaMesTrabajadas;

                    NominaTrabajador.ListaVariablesNominaTrabajador.Add(vt6);

                    Nova.Models.Nomina.VariablesNominaTrabajador vt7 = new Nova.Models.Nomina.VariablesNominaTrabajador();
                    vt7.Concepto = "HorasExcedentes";
                    vt7.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    vt7.Importe = NominaTrabajador.HorasExcedentes;

                    NominaTrabajador.ListaVariablesNominaTrabajador.Add(vt7);


                    Nova.Models.Nomina.VariablesNominaTrabajador vt8 = new Nova.Models.Nomina.VariablesNominaTrabajador();
                    vt8.Concepto = "HorasTrabajadasExcedentes";
                    vt8.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    vt8.Importe = NominaTrabajador.HorasTrabajadasExcedentes;

                    NominaTrabajador.ListaVariablesNominaTrabajador.Add(vt8);



                    Nova.Models.Nomina.VariablesNominaTrabajador vt9 = new Nova.Models.Nomina.VariablesNominaTrabajador();
                    vt9.Concepto = "HorasInterinas";
                    vt9.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    vt9.Importe = NominaTrabajador.HorasInterinas;

                    NominaTrabajador.ListaVariablesNominaTrabajador.Add(vt9);


                    // HorasTrabajadasInterinas is published from HorasInterinas, the same value as
                    // the previous variable.
                    Nova.Models.Nomina.VariablesNominaTrabajador vt10 = new Nova.Models.Nomina.VariablesNominaTrabajador();
                    vt10.Concepto = "HorasTrabajadasInterinas";
                    vt10.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    vt10.Importe = NominaTrabajador.HorasInterinas;
                    NominaTrabajador.ListaVariablesNominaTrabajador.Add(vt10);



                    Nova.Models.Nomina.VariablesNominaTrabajador vt11 = new Nova.Models.Nomina.VariablesNominaTrabajador();
                    vt11.Concepto = "HorasClub";
                    vt11.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    // HorasClub carries the local club-hour total, which has no field on
                    // NominaTrabajador.
                    vt11.Importe = iHorasQueSumanEnTotalJornadas;
                    NominaTrabajador.ListaVariablesNominaTrabajador.Add(vt11);

                    #endregion
                    #region Percepciones Normales

                    // pnt is the base salary record. Homologated categories bill it under "SUELDO
                    // JORNADA" and may add a separate excess record; all other categories bill it
                    // under "SUELDO DOCENTE".
                    pnt.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    pnt.IdNomina = NominaTrabajador.IdNomina;
                    if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                    {

                    
                        pnt.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO JORNADA").FirstOrDefault().IdPlantillaNominaPercepcion;
                        // Every homologated formula pays hours × 2 / 15 × distribution at some
                        // rate, rounded to 4 decimals. Up to 19 base hours (and below HorasMaximo)
                        // the excess rate applies: rate 100, 10 hours and distribution 15 give 100
                        // × 20 / 15 × 15 = 2000. At or above HorasMaximo, the regular rate applies
                        // with the same formula.
                        if (iDiasComeCasa < CostoHora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo)
                        {
                            decimal importe=0;
                            if (iDiasComeCasa <= 19)
                            {
                                //Del lun al vier
                                importe = decimal.Round(CostoHora.CostoPorHoraExcedente * (iDiasComeCasa * 2) / 15 * iDistribucion, 4);

                            }
                            else
                            {

                                //Del lun al vier
                                decimal a = CostoHora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo * CostoHora.CostoPorHora * 2;
                                // a × (hours / 15) × distribution / b cancels HorasMaximo and
                                // leaves CostoPorHora × hours × 2 / 15 × distribution. Example:
                                // HorasMaximo 30, rate 100, 25 hours and distribution 15 give 6000
                                // × 25/15 × 15 / 30 = 5000.
                                decimal b = CostoHora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo;
                                importe = decimal.Round(a * (iDiasComeCasa / 15m) * iDistribucion / b, 4);

                            }
                            pnt.Importe = importe;
                        }
                        else
                        {
                            //Del lun al vier
                            pnt.Importe = decimal.Round(CostoHora.CostoPorHora * (iDiasComeCasa * 2) / 15 * iDistribucion, 4);

                        }

                        // Excess record under "SUELDO HORAS EXCEDENTE": excess hours × 2 / 15 ×
                        // distribution at the excess rate. Example: 6 excess hours at 120 with
                        // distribution 15 give 120 × 12 / 15 × 15 = 1440.
                        var pnte = new PercepcionesNominaTrabajador();
                        pnte.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        pnte.IdNomina = NominaTrabajador.IdNomina;
                        pnte.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO HORAS EXCEDENTE").FirstOrDefault().IdPlantillaNominaPercepcion;

                       
                        //Dl lun al vier
                        decimal importehe = decimal.Round(CostoHora.CostoPorHoraExcedente * (iContarJornadasDeHorasDocentesAdministrativos * 2) / 15 * iDistribucion, 4);
                        // The support percentage is applied after rounding, so the scaled amount
                        // can carry more than 4 decimals.
                        if (decPorcentajeApoyo > 0)
                            importehe = (decPorcentajeApoyo * importehe) / 100;
                        pnte.Importe = importehe;
                        pnte.Tipo = "NORMAL";
                        // Tax, variable and social-provision flags are copied from the percepción
                        // definition. EsVariable.Value requires that definition to hold a non-null
                        // value.
                        pnte.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO HORAS EXCEDENTE").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                        pnte.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO HORAS EXCEDENTE").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                        pnte.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO HORAS EXCEDENTE").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;


                        // The excess record is added only when its amount is positive, which means
                        // it is left out whenever there are no excess hours.
                        if (importehe > 0)
                            NominaTrabajador.ListaPercepcionesTrabajadores.Add(pnte);
                    }
                    else
                    {
                        // Non-homologated categories pay all base hours at the regular rate.
                        // Example: rate 100, 20 hours and distribution 15 give 100 × 20 × 2 / 15 ×
                        // 15 = 4000.
                        pnt.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO DOCENTE").FirstOrDefault().IdPlantillaNominaPercepcion;

                        pnt.Importe = decimal.Round(CostoHora.CostoPorHora * iDiasComeCasa * 2 / 15 * iDistribucion, 4);

                    }
                    // Study support scales the base amount, so 40 percent of 4000 gives 1600. For
                    // homologated workers, the excess amount was already scaled separately above.
                    if (decPorcentajeApoyo > 0)
                        pnt.Importe = (decPorcentajeApoyo * pnt.Importe) / 100;
                    // The base record is always added, even when its amount is 0, unlike the
                    // excess record.
                    if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                    {
                        pnt.Tipo = "NORMAL";
                        pnt.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO JORNADA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                        pnt.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO JORNADA").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                        pnt.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO JORNADA").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(pnt);
                    }
                    else
                    {
                        pnt.Tipo = "NORMAL";
                        pnt.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO DOCENTE").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                        pnt.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO DOCENTE").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                        pnt.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO DOCENTE").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(pnt);
                    }
                    #endregion
                    #region Percepciones Interinas
                    // Interim hours use the interim rate over a fixed 15 days instead of the day
                    // distribution. Example: 3 hours at 100 give 100 × 6 / 15 × 15 = 600.
                    if (iHorasInterinas > 0)
                    {
                        Nova.Models.Nomina.PercepcionesNominaTrabajador pnto = new Nova.Models.Nomina.PercepcionesNominaTrabajador();
                        pnto.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        pnto.IdNomina = NominaTrabajador.IdNomina;
                        pnto.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO HORAS INTERINAS").FirstOrDefault().IdPlantillaNominaPercepcion;
                        decimal importeint = decimal.Round(CostoHora.CostoPorHoraInterina * (iHorasInterinas * 2) / 15 * 15, 4);

                        pnto.Importe = importeint;
                        pnto.Tipo = "NORMAL";
                        pnto.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO HORAS INTERINAS").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                        pnto.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO HORAS INTERINAS").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                        pnto.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO HORAS INTERINAS").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;

                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(pnto);

                    }


                    #endregion


                }

        }


        /// <summary>
        /// Returns without reading its arguments or changing NominaTrabajador.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {

        }

        /// <summary>
        /// Returns without reading its arguments or changing NominaTrabajador.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)
        {

        }
    }
}
