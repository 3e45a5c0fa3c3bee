/*
 * Computes the teaching-material aid payment for one worker agreement in a payroll run, but only
 * when the worker's payroll template includes the perception "AYUDA PARA MATERIAL DIDÁCTICO
 * DOCENTE". Each amount is hours times the template's per-hour amount, divided by 15 and
 * multiplied by days, rounded to four decimals. Hours come from the agreement's DocentesHorasPago
 * record when there is no schedule, and otherwise from schedule detail rows grouped by payment
 * date range. Results are written to the shared NominaTrabajador: its variable, used-schedule and
 * perception lists gain entries, and in the schedule path an earlier line for the same agreement
 * and perception is merged into the new one.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Linq;
using System.Web;
using Nova.Models.Nomina;
using Nova.Libraries;
using System.Data;
using System.Data.SqlClient;


namespace Nova.Models.Calculos.Percepciones
{
    /// <summary>
    /// Holds no state; each call works only on the objects passed in.
    /// </summary>
    public class AyudaMaterialDidacticoDocenteInterino
    {
        /// <summary>
        /// Returns nothing and reports through lists on NominaTrabajador, so calling it again for
        /// the same agreement appends the pending-range variables again.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            #region Percepcion

            // The whole calculation is skipped when the template lacks this perception, so the
            // repeated FirstOrDefault lookups below with the same name always find a row.
            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA MATERIAL DIDÁCTICO DOCENTE").FirstOrDefault() != null)
            {

                // A missing DIASLABORADOS variable for this agreement counts as zero.
                decimal diasLaboradosCalculo = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "DIASLABORADOS").FirstOrDefault()?.Importe ?? 0;

                // Clears the worker's hour totals on the shared object before this calculation;
                // none of them is read again in this method.
                NominaTrabajador.HorasSemanaMes = 0;
                NominaTrabajador.HorasTrabajadasExcedentes = 0;
                NominaTrabajador.HorasExcedentes = 0;
                NominaTrabajador.HorasInterinas = 0;
                NominaTrabajador.HorasTrabajadasInterinas = 0;
                // PARA NORMALES
                NominaTrabajador.HorasSemanaMesTrabajadas = 0;
                NominaTrabajador.HorasEfectivasDeTrabajo = 0;
                int totalHorasPago = 0;
                int horasParaCalcular = 0;
                int totalHorasPagoClub = 0;

                bool interinodecorto = false;

                // The cost row serves only as a guard: a category with no current hour-cost entry
                // aborts the calculation with an ApplicationException that names the category.
                var costoHoraJornada = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();

                if (costoHoraJornada == null)
                    throw new System.ApplicationException("No existe costo-hora-jornada para la categoría: " + ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria.ToString());

                // First DocentesHorasPago record for this agreement, or null; it is read only when
                // the worker has no schedule.
                var NominaHorariosDocentesCategoria = NominaTrabajador.ListaNomina_DocentesHorasPago.Where(c => c.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();



                // TieneHorario chooses how the hours are found, and HorarioVigente later decides
                // whether each group's days are narrowed to the payroll period.
                var horariosvigenteanterior = NominaTrabajador.HorariosVigenteAnteriorTrabajador;

                bool menorquincena = false;
                int dias2 = 0;


                // Without a current or previous schedule, the pay hours come from the agreement's
                // DocentesHorasPago record and give the payment line with the same formula as a
                // charge.
                if (!horariosvigenteanterior.TieneHorario)
                {
                    if (NominaHorariosDocentesCategoria != null)
                    {
                        // TotalHorasPago is nullable, and a record without it throws here.
                        // Example: 30 hours, a per-hour amount of 1.20 and 15 days give 30 × 1.20
                        // / 15 × 15 = 36.0000.
                        totalHorasPago = NominaHorariosDocentesCategoria.TotalHorasPago.Value;
                        Nomina.PercepcionesNominaTrabajador percepcion = new Nomina.PercepcionesNominaTrabajador();
                        percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        percepcion.IdNomina = NominaTrabajador.IdNomina;
                        percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA MATERIAL DIDÁCTICO DOCENTE").FirstOrDefault().IdPlantillaNominaPercepcion;
                        percepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA MATERIAL DIDÁCTICO DOCENTE").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                        percepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA MATERIAL DIDÁCTICO DOCENTE").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                        // The template's Importe is the per-hour amount; a template row without it
                        // throws here.
                        decimal percepcionXHora = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA MATERIAL DIDÁCTICO DOCENTE").FirstOrDefault().Importe.Value;
                        percepcion.Importe = decimal.Round(((totalHorasPago * percepcionXHora) / 15) * diasLaboradosCalculo, 4);
                        // This path adds its line without merging it with an earlier one, and a
                        // zero or negative amount adds nothing.
                        if (percepcion.Importe > 0) NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion);
                    }
                }
                else {



                    // Keeps rows whose payment range overlaps the payroll period: ranges covering
                    // the whole period, ranges starting inside it and running past its end, and
                    // ranges ending inside it, which includes ranges lying fully within it. Rows
                    // are grouped by exact start and end dates, a group counts as applied if any
                    // of its rows is applied, and Dias is filled in later.
                    List<CargasHorariasPeriodoTiempo> cargasHorarias = horariosvigenteanterior.NominaHorariosDocentesDetalle.Where(a=>(a.FechaInicioPago<= NominaTrabajador.Nomina_stNomina.FechaInicio && a.FechaFinalPago >= NominaTrabajador.Nomina_stNomina.FechaTermino) || (a.FechaInicioPago >= NominaTrabajador.Nomina_stNomina.FechaInicio && a.FechaInicioPago <= NominaTrabajador.Nomina_stNomina.FechaTermino && a.FechaFinalPago >= NominaTrabajador.Nomina_stNomina.FechaTermino)
                     || (a.FechaFinalPago <= NominaTrabajador.Nomina_stNomina.FechaTermino && a.FechaFinalPago >= NominaTrabajador.Nomina_stNomina.FechaInicio)).GroupBy(q => new { q.FechaInicioPago, q.FechaFinalPago })
     .Select(s => new CargasHorariasPeriodoTiempo()
     {
         FechaInicioPago = s.Key.FechaInicioPago,
         FechaFinalPago = s.Key.FechaFinalPago,
         Dias = 0,
         Aplicado = s.Max(q => q.Aplicado).Value
     }).ToList();

                    // Same grouping over every schedule row regardless of dates, so it has at
                    // least as many groups as the in-period list; more groups means some ranges
                    // lie outside the period.
                    List<CargasHorariasPeriodoTiempo> cargasHorariasTotal = horariosvigenteanterior.NominaHorariosDocentesDetalle.GroupBy(q => new { q.FechaInicioPago, q.FechaFinalPago })
     .Select(s => new CargasHorariasPeriodoTiempo()
     {
         FechaInicioPago = s.Key.FechaInicioPago,
         FechaFinalPago = s.Key.FechaFinalPago,
         Dias = 0,
         Aplicado = s.Max(q => q.Aplicado).Value
     }).ToList();

                    // Pending-range handling runs only when some range lies outside the period.
                    if (cargasHorariasTotal.Count > cargasHorarias.Count)
                    {
                        int totalDias;
                        int totalHoras;


                        // Pending ranges are groups not yet applied that start on or before the
                        // payroll start and whose start date is not the start of any in-period
                        // group. Only start dates are compared, so a range that shares its start
                        // with an in-period group is never pending.
                        var rezagos = cargasHorariasTotal.Where(a => cargasHorarias.Select(q => q.FechaInicioPago.Value).Contains(a.FechaInicioPago.Value) == false && a.Aplicado == false && a.FechaInicioPago <= NominaTrabajador.Nomina_stNomina.FechaInicio).ToList();
                        totalDias = 0;
                        totalHoras = 0;

                        foreach (CargasHorariasPeriodoTiempo ajustecarga in rezagos)
                        {

                            // The day count below is corrected by these two values from Meses: the
                            // first is subtracted and the second added.
                            int diasTemporales = Meses.NumeroDeMesesCon31Dias(ajustecarga.FechaInicioPago.Value, ajustecarga.FechaFinalPago.Value);
                            int diasTemporalesEquivocados = Meses.SumarDiasSiEsFebreroa30(ajustecarga.FechaInicioPago.Value, ajustecarga.FechaFinalPago.Value);
                            if (ajustecarga.Aplicado == false)

                            {
                                // Calendar days in the range with both ends included: 1 to 31
                                // January gives 31.
                                int mes = ((ajustecarga.FechaFinalPago.Value.AddDays(1)) - (ajustecarga.FechaInicioPago.Value)).Days;
                                int diasTotales = mes - diasTemporales + diasTemporalesEquivocados;

                                totalDias = totalDias + diasTotales;
                                // Hours for the range are summed over every detail row with
                                // exactly these start and end dates, then truncated to int.
                                totalHoras = totalHoras + (int)horariosvigenteanterior.NominaHorariosDocentesDetalle.Where(a => a.FechaInicioPago == ajustecarga.FechaInicioPago && a.FechaFinalPago == ajustecarga.FechaFinalPago).Sum(q => q.Horas);
                            }
                                
                        }
                        // A single pending range that ended before this payroll started, on the
                        // agreement's first calculation, marks a short interim. The day loop below
                        // then keeps the worked-days value for every group.
                        if (rezagos.Count()==1)
                        {
                            var rezago = rezagos.FirstOrDefault();
                            if (rezago.FechaFinalPago< NominaTrabajador.Nomina_stNomina.FechaInicio && ConvenioLaboralTrabajadorCategoria.EsPrimerCalculo)
                            {
                                interinodecorto = true;
                            }
                        }


                        // Records the pending days and hours as the variables
                        // existecargapasada_totaldiasajuste and existecargapasada_totalhorasajuste
                        // for this agreement; nothing is recorded when total days are zero.
                        if(totalDias>0)
                        {
                            Nova.Models.Nomina.VariablesNominaTrabajador nuevocalculatotal = new Nomina.VariablesNominaTrabajador();
                            nuevocalculatotal.Concepto = "existecargapasada_totaldiasajuste";
                            nuevocalculatotal.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            nuevocalculatotal.Importe = totalDias;
                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(nuevocalculatotal);
                         
                            Nova.Models.Nomina.VariablesNominaTrabajador nuevocalculatotalhoras = new Nomina.VariablesNominaTrabajador();
                            nuevocalculatotalhoras.Concepto = "existecargapasada_totalhorasajuste";
                            nuevocalculatotalhoras.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            nuevocalculatotalhoras.Importe = totalHoras;
                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(nuevocalculatotalhoras);
                            // When nothing overlaps the period and the schedule has only one
                            // range, that range is paid anyway; this branch and the one below both
                            // do so, with or without recorded days.
                            if(cargasHorarias.Count==0 && cargasHorariasTotal.Count() == 1)
                            {
                                cargasHorarias = cargasHorariasTotal;
                            }

                        }
                        else if (cargasHorarias.Count == 0 && cargasHorariasTotal.Count() == 1)
                        {
                            cargasHorarias = cargasHorariasTotal;
                        }



                    }


                    // Each group starts with the worked-days variable truncated to whole days;
                    // only a current schedule narrows it to the part of the period that the range
                    // covers.
                    foreach (CargasHorariasPeriodoTiempo cargaHoraria in cargasHorarias)
                    {
                        cargaHoraria.Dias = (int)diasLaboradosCalculo;

                        if (horariosvigenteanterior.HorarioVigente)
                        {

                            if (interinodecorto)
                            {
                                cargaHoraria.Dias = (int)diasLaboradosCalculo;
                                continue;
                            }

                            // Example for a period from the 1st to the 15th: a range starting on
                            // the 10th gets 15 − 9 = 6 days, the 10th to the 15th inclusive, and
                            // is flagged as starting after the period start.
                            if(cargaHoraria.FechaInicioPago> NominaTrabajador.Nomina_stNomina.FechaInicio)
                            {
                                cargaHoraria.Dias = NominaTrabajador.Nomina_stNomina.FechaTermino.Subtract(cargaHoraria.FechaInicioPago.Value.AddDays(-1)).Days;
                                cargaHoraria.empiezadespuesdelinicioqna = true;
                            }
                            else if (cargaHoraria.FechaFinalPago < NominaTrabajador.Nomina_stNomina.FechaTermino && cargaHoraria.FechaFinalPago >= NominaTrabajador.Nomina_stNomina.FechaInicio)
                            {
                                // A range ending on the 12th, in a period starting on the 1st,
                                // gets 13 − 1 = 12 days, counting both ends.
                                cargaHoraria.Dias = (cargaHoraria.FechaFinalPago.Value.AddDays(1)).Subtract(NominaTrabajador.Nomina_stNomina.FechaInicio).Days;
                            }
                            else if (cargaHoraria.FechaFinalPago < NominaTrabajador.Nomina_stNomina.FechaTermino)
                            {
                                // Reached only for a range that ended before the period began. It
                                // gets the days from its end to the period end, so a range ending
                                // 31 December with a period ending 15 January gets 15.
                                cargaHoraria.Dias = NominaTrabajador.Nomina_stNomina.FechaTermino.Subtract(cargaHoraria.FechaFinalPago.Value).Days;
                                cargaHoraria.terminaantesdelterminoqna = true;
                            }

                        }
                    }
                    

                    // Groups are processed in ascending Dias order. dias2 and menorquincena carry
                    // over from one group to the next, and so does the club-hour total, which is
                    // not reset per group.
                    foreach (CargasHorariasPeriodoTiempo item in cargasHorarias.OrderBy(q => q.Dias))
                    {

                            totalHorasPago = 0;
                            horasParaCalcular = 0;
                            bool llego15 = false;
                            // llego15 is set when the agreement ends before the payroll period
                            // does.
                            if (ConvenioLaboralTrabajadorCategoria.FechaTermino != null && ConvenioLaboralTrabajadorCategoria.FechaTermino < NominaTrabajador.Nomina_stNomina.FechaTermino)
                            {
                                llego15 = true;
                            }
                                // First case: the range starts after the period start, and dias2
                                // takes the days before it, which is 9 for a start on the 10th in
                                // a period starting on the 1st.
                                if (item.FechaInicioPago > NominaTrabajador.Nomina_stNomina.FechaInicio)
                                {
                                    menorquincena = true;
                                    dias2 = item.FechaInicioPago.Value.Subtract(NominaTrabajador.Nomina_stNomina.FechaInicio).Days;
                                }
                                else if (item.FechaFinalPago < NominaTrabajador.Nomina_stNomina.FechaTermino && llego15 == false)
                                {
                                    if (item.empiezadespuesdelinicioqna == true || item.terminaantesdelterminoqna== true )
                                    {
                                        menorquincena = true;

                                    }
                                    dias2 = item.Dias;
                                }
                                else
                                {
                                    // From the second group on, diasLaboradosCalculo holds the
                                    // previous group's Dias (set below). So a group matching it
                                    // after an earlier gap gets dias2 = 15 minus that gap.
                                    if (dias2 > 0 && item.Dias == diasLaboradosCalculo)
                                    {
                                        menorquincena = true;
                                        dias2 = 15 - dias2;
                                    }
                                    else
                                    {
                                        menorquincena = false;
                                    }

                                }
                                // Rows are picked by start date only, so rows from a group with
                                // the same start but a different end count here too. Each picked
                                // row is recorded as used for this payroll, and its hours go to
                                // the club total when TipoHoras is "HORAS CLUB" and to the paid
                                // total otherwise.
                                if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado == false)
                                {
                                    foreach (var horarioDocenteDetalle in horariosvigenteanterior.NominaHorariosDocentesDetalle.Where(a => a.FechaInicioPago == item.FechaInicioPago))
                                    {
                                        NominaTrabajador.HorariosUtilizadosParaNomina.Add(new NominaNominaHorariosDocentes
                                        {
                                            IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria,
                                            IdHorarioNominaDocente = horarioDocenteDetalle.IdHorarioNominaDocente
                                        });
                                        if (horarioDocenteDetalle.TipoHoras == "HORAS CLUB")
                                            totalHorasPagoClub += horarioDocenteDetalle.Horas.Value;
                                        else
                                            totalHorasPago += horarioDocenteDetalle.Horas.Value;
                                    }
                                }
                                else
                                {
                                    foreach (var horarioDocenteDetalle in horariosvigenteanterior.NominaHorariosDocentesDetalle.Where(a => a.FechaInicioPago == item.FechaInicioPago))
                                    {
                                        NominaTrabajador.HorariosUtilizadosParaNomina.Add(new NominaNominaHorariosDocentes
                                        {
                                            IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria,
                                            IdHorarioNominaDocente = horarioDocenteDetalle.IdHorarioNominaDocente
                                        });
                                        if (horarioDocenteDetalle.TipoHoras == "HORAS CLUB")
                                            totalHorasPagoClub += horarioDocenteDetalle.Horas.Value;
                                        else
                                            totalHorasPago += horarioDocenteDetalle.Horas.Value;
                                    }
                                }



                            // Only non-club hours enter the amount; club hours are only stored on
                            // the group, as a running total. diasLaboradosCalculo now takes this
                            // group's days, which the formula uses and the next group compares
                            // against.
                            item.Horas = totalHorasPago;
                            item.HorasClub = totalHorasPagoClub;
                            horasParaCalcular = totalHorasPago;
                            diasLaboradosCalculo = item.Dias;

                            Nomina.PercepcionesNominaTrabajador percepcion = new Nomina.PercepcionesNominaTrabajador();
                            percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            percepcion.IdNomina = NominaTrabajador.IdNomina;

                            percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA MATERIAL DIDÁCTICO DOCENTE").FirstOrDefault().IdPlantillaNominaPercepcion;

                            percepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA MATERIAL DIDÁCTICO DOCENTE").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;

                            percepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA MATERIAL DIDÁCTICO DOCENTE").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;

                            decimal percepcionXHora = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA MATERIAL DIDÁCTICO DOCENTE").FirstOrDefault().Importe.Value;

                            // Example: 20 paid hours, a per-hour amount of 2.50 and 6 days give 20
                            // × 2.50 = 50, then / 15 = 3.3333…, then × 6 = 20.0000 after rounding.
                            percepcion.Importe = decimal.Round(((totalHorasPago * percepcionXHora) / 15) * diasLaboradosCalculo, 4);

                            // An earlier line for the same agreement and template perception, from
                            // a previous group or call, is added into this one and removed, which
                            // leaves one line per agreement. If the sum is not positive, the
                            // earlier line is dropped and nothing is added.
                            Nomina.PercepcionesNominaTrabajador PercepcionExistente = NominaTrabajador.ListaPercepcionesTrabajadores.Where(t => t.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && t.IdPlantillaNominaPercepcion == percepcion.IdPlantillaNominaPercepcion).FirstOrDefault();

                            if (PercepcionExistente != null)
                            {
                                percepcion.Importe = percepcion.Importe + PercepcionExistente.Importe;
                                NominaTrabajador.ListaPercepcionesTrabajadores.Remove(PercepcionExistente);
                            }
                            if (percepcion.Importe > 0) NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion);

                    }

                }
                

            #endregion
            }
        }
    }
}
