/*
 * Builds the interim teacher's salary perceptions for one labor-category assignment on one payroll
 * worker. It adds them to the worker's perception list and records hour totals in the worker's
 * variable list. Without a schedule, the paid-hours record alone gives one SUELDO DOCENTE amount.
 * With a schedule, detail rows are grouped into payment windows, and a day count is set for each
 * window that touches the payroll period. Each window is then priced in ascending day order as
 * cost per hour × weekly hours × 2 ÷ 15 × days. The result is merged into a single SUELDO DOCENTE
 * entry, or added as an AJUSTE entry when the category ended before the period began.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using Nova.Models.Nomina;

namespace Nova.Models.Calculos.Percepciones
{
    /// <summary>
    /// Salary perception for interim teachers. It reads the teacher's schedule loads that touch the
    /// payroll period, totals their weekly hours, records those totals as payroll variables, and
    /// adds either a "SUELDO DOCENTE" perception or an "AJUSTE" perception for each load. Without
    /// a schedule, the paid hours give the "SUELDO DOCENTE" perception.
    /// </summary>
    public class SueldoDocenteInterino : IPercepcionBehavior
    {
        private bdAriesEntities ba = new bdAriesEntities(); 
        /// <summary>
        /// Mutates NominaTrabajador in place and returns nothing: hour fields,
        /// ListaVariablesNominaTrabajador, ListaPercepcionesTrabajadores and
        /// HorariosUtilizadosParaNomina. The per argument is not read in this body.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            // Nothing is computed unless the worker's payroll template holds a SUELDO DOCENTE
            // perception; the same lookup is repeated below wherever its template id or flags are
            // needed.
            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO DOCENTE").FirstOrDefault() != null)
            {
                // Precondition: a DIASLABORADOS variable for this category must already be in the
                // list, or dereferencing the missing entry throws. The value is reassigned later,
                // inside the load loop, to each load's own day count.
                decimal DIASLABORADOS = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "DIASLABORADOS").FirstOrDefault().Importe;
                // These worker fields are only added to with += in the load loop, so they are
                // zeroed first to keep a second call from stacking onto earlier totals.
                NominaTrabajador.HorasSemanaMes = 0;
                NominaTrabajador.HorasTrabajadasExcedentes = 0;
                NominaTrabajador.HorasExcedentes = 0;
                NominaTrabajador.HorasInterinas = 0;
                NominaTrabajador.HorasTrabajadasInterinas = 0;
                NominaTrabajador.HorasSemanaMesTrabajadas = 0;
                NominaTrabajador.HorasEfectivasDeTrabajo = 0;

                // Per-calculation counters. The Excedentes and Interinas totals are not assigned
                // anywhere below, so the matching worker fields and variables receive zero.
                int TotalHorasSemana = 0;
                int TotalHorasTrabajadas = 0;
                int TotalHorasExcedentes = 0;
                int TotalHorasTrabajadasExcedentes = 0;
                int TotalHorasInterinas = 0;
                int TotalHorasTrabajadasInterinas = 0;
                int TotalHorasInterinasP = 0;
                int TotalHorasClub = 0;
                int TotalHorasClubP = 0;
                bool EsBono = false;
                // The hourly cost comes from the worker's currently valid cost table, matched on
                // the category of this assignment's seat; the first match wins.
                Plazas_ctCostoHoraJornada costo = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes
                    .Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();
                // Without an hourly cost no amount can be priced, so the whole calculation stops
                // with the category name in the message.
                if (costo == null) throw new ApplicationException("No existe costo-hora-jornada para la categoría: " + ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria.ToString());
                // Paid-hours record for this assignment; it may be null, and it is only read when
                // the teacher has no schedule.
                Nomina_DocentesHorasPago HorasplazaProfeSigejLANRAREX = NominaTrabajador.ListaNomina_DocentesHorasPago.Where(c => c.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();

                // Schedule data for the worker. Its detail rows carry payment start and end dates,
                // hours, hour type, school cycle and an applied flag.
                var u = NominaTrabajador.HorariosVigenteAnteriorTrabajador;
                bool tieneHorario = true;
                bool contieneajuste = false;
                int diasgenerarhorario = 0;
                // Weekly cap on non-club hours for a single load; exceeding it aborts the
                // calculation below.
                int MaximoHoras = 40;
                // Without a schedule, the paid hours give the salary perception, with the same
                // formula as a load.
                if (!u.TieneHorario)
                {
                    // With neither a schedule nor a paid-hours record, no perception is added at
                    // all.
                    if(HorasplazaProfeSigejLANRAREX != null)
                    {
                        // TotalHorasPago is read with .Value, so a record with null hours throws
                        // here.
                        TotalHorasTrabajadas = HorasplazaProfeSigejLANRAREX.TotalHorasPago.Value;
                        Nomina.PercepcionesNominaTrabajador percepcion = new Nomina.PercepcionesNominaTrabajador();
                        percepcion.IdNomina = NominaTrabajador.IdNomina;
                        percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO DOCENTE").FirstOrDefault().IdPlantillaNominaPercepcion;
                        percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        // Weekly hours × 2 gives hours per fortnight, ÷ 15 gives a daily rate, ×
                        // days worked gives the amount. For example, cost 100, 20 hours and 10
                        // days: 100×20×2 = 4000, ÷15 = 266.666…, ×10 = 2666.6667 after rounding to
                        // 4 places.
                        percepcion.Importe = Math.Round(costo.CostoPorHora * TotalHorasTrabajadas * 2 / 15 * DIASLABORADOS,4);
                        percepcion.Tipo = "NORMAL";
                        percepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO DOCENTE").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                        percepcion.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO DOCENTE").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                        percepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO DOCENTE").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion);
                    }
                }
                else
                {
                    // Keeps the schedule rows whose payment window overlaps the payroll period in
                    // one of three ways: it covers the whole period, it starts inside the period
                    // and runs past its end, or it ends inside the period. Rows are grouped into
                    // one entry per distinct (start, end) pair, and Aplicado is true if any row in
                    // the group is applied.
                    List<CargasHorariasPeriodoTiempo> cargas = u.NominaHorariosDocentesDetalle.Where(a => (a.FechaInicioPago <= NominaTrabajador.Nomina_stNomina.FechaInicio && a.FechaFinalPago >= NominaTrabajador.Nomina_stNomina.FechaTermino) || (a.FechaInicioPago >= NominaTrabajador.Nomina_stNomina.FechaInicio && a.FechaInicioPago <= NominaTrabajador.Nomina_stNomina.FechaTermino && a.FechaFinalPago >= NominaTrabajador.Nomina_stNomina.FechaTermino)
                    || (a.FechaFinalPago <= NominaTrabajador.Nomina_stNomina.FechaTermino && a.FechaFinalPago >= NominaTrabajador.Nomina_stNomina.FechaInicio)
                    ).GroupBy(q => new { q.FechaInicioPago, q.FechaFinalPago }).Select(s => new CargasHorariasPeriodoTiempo() { FechaInicioPago = s.Key.FechaInicioPago, FechaFinalPago = s.Key.FechaFinalPago, Dias = 0 , Aplicado = s.Max(q=>q.Aplicado).Value }).ToList();
                    // The same grouping over every schedule row, without a date filter; comparing
                    // its count with the filtered list tells whether loads exist outside the
                    // period.
                    List<CargasHorariasPeriodoTiempo> cargastodaslascargas = u.NominaHorariosDocentesDetalle.GroupBy(q => new { q.FechaInicioPago, q.FechaFinalPago }).Select(s => new CargasHorariasPeriodoTiempo() { FechaInicioPago = s.Key.FechaInicioPago, FechaFinalPago = s.Key.FechaFinalPago, Dias = 0, Aplicado = s.Max(q => q.Aplicado).Value }).ToList();

                    // detectar si hay cargas incompletas anteriores
                    bool existecargahoriapartefechaanterior = false;
                    // This block only runs when some payment window does not touch the payroll
                    // period.
                    if (cargastodaslascargas.Count > cargas.Count)
                    {
                        // referenciar que cargas estan disponibles
                        var cargasporagregar = cargastodaslascargas.Where(a => !cargas.Select(q => q.FechaInicioPago.Value).Contains(a.FechaInicioPago.Value) && !a.Aplicado && a.FechaInicioPago <= NominaTrabajador.Nomina_stNomina.FechaInicio).ToList(); 
                        int TotalDiasAsumirCargasIncompletas = 0, TotalHorasAsumirCargasIncompletas = 0;
                        foreach (var ajustecarga in cargasporagregar)
                        {
                            // Both helper results adjust the raw calendar-day count of the window
                            // before it is added to the incomplete-load day total.
                            int dias = Libraries.Meses.NumeroDeMesesCon31Dias(ajustecarga.FechaInicioPago.Value, ajustecarga.FechaFinalPago.Value);
                            int diassumarfebrero = Libraries.Meses.SumarDiasSiEsFebreroa30(ajustecarga.FechaInicioPago.Value, ajustecarga.FechaFinalPago.Value);

                            if(!ajustecarga.Aplicado)
                            {
                                // Inclusive day count: adding one day to the end makes, for
                                // example, Jan 1 to Jan 31 give 31 rather than 30.
                                int dias31 = (ajustecarga.FechaFinalPago.Value.AddDays(1) - ajustecarga.FechaInicioPago.Value).Days;
                                dias31 = dias31 - dias + diassumarfebrero;
                                TotalDiasAsumirCargasIncompletas = TotalDiasAsumirCargasIncompletas + dias31;
                                // Adds every row's hours in this exact window; a null Horas sum
                                // makes .Value throw.
                                TotalHorasAsumirCargasIncompletas = TotalHorasAsumirCargasIncompletas + u.NominaHorariosDocentesDetalle.Where(a => a.FechaInicioPago == ajustecarga.FechaInicioPago && a.FechaFinalPago == ajustecarga.FechaFinalPago).Sum(a => a.Horas).Value;
                            }
                         
                        }
                        // A single pending earlier load sets the flag only when it ended before
                        // this period began and this is the category's first calculation. The flag
                        // later keeps every load at the full DIASLABORADOS day count.
                        if(cargasporagregar.Count() ==  1)
                        {
                            var ultimacargapasada = cargasporagregar.FirstOrDefault();
                            if(ultimacargapasada.FechaFinalPago < NominaTrabajador.Nomina_stNomina.FechaInicio &&  ConvenioLaboralTrabajadorCategoria.EsPrimerCalculo)
                            {
                                existecargahoriapartefechaanterior = true;
                            }
                        }
                        // The incomplete-load day and hour totals are recorded only when at least
                        // one day was counted; each concept is added once per call.
                        if (TotalDiasAsumirCargasIncompletas > 0)
                        {
                            VariablesNominaTrabajador v1 = new VariablesNominaTrabajador();
                            v1.Concepto = "existecargapasada_totaldiasajuste";
                            v1.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            v1.Importe = TotalDiasAsumirCargasIncompletas;
                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(v1);

                            VariablesNominaTrabajador v2 = new VariablesNominaTrabajador();
                            v2.Concepto = "existecargapasada_totalhorasajuste";
                            v2.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            v2.Importe = TotalHorasAsumirCargasIncompletas;
                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(v2);

                            // Fallback: if no window touches the period and the worker has exactly
                            // one window overall, that window is processed as the period's load.
                            if(cargas.Count == 0 && cargastodaslascargas.Count() == 1)
                            {
                                cargas = cargastodaslascargas;
                            }
                        }
                        else
                        {
                            // Same single-window fallback when no incomplete-load days were
                            // totalled.
                            if (cargas.Count == 0 && cargastodaslascargas.Count() == 1)
                            {
                                cargas = cargastodaslascargas;
                            }
                        }

                    }
                    // The variables below describe only cargas[0], the first window in grouping
                    // order, which follows the order of the first row seen for each window.
                    if (cargas.Count() > 0)
                    {
                        VariablesNominaTrabajador v1 = new VariablesNominaTrabajador();
                        v1.Concepto = "HORARIOPROCESADOFI";
                        v1.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        // The window dates travel as yyyy-MM-dd text in ConceptoExtra, and the
                        // worker's kardex id is stored as the amount.
                        v1.ConceptoExtra = cargas[0].FechaInicioPago.Value.ToString("yyyy-MM-dd");
                        v1.Importe = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(v1);

                        VariablesNominaTrabajador v2 = new VariablesNominaTrabajador();
                        v2.Concepto = "HORARIOPROCESADOFT";
                        v2.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        v2.ConceptoExtra = cargas[0].FechaFinalPago.Value.ToString("yyyy-MM-dd");
                        v2.Importe = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(v2);

                        // Any one row of the first window supplies the school cycle. A missing row
                        // or a missing cycle match makes the member accesses below throw.
                        NominaHorariosDocentesDetalle hactual = u.NominaHorariosDocentesDetalle.Where(z => z.FechaFinalPago == cargas[0].FechaFinalPago && z.FechaInicioPago == cargas[0].FechaInicioPago).FirstOrDefault();

                        ctCicloescolar elcicloscolar = NominaTrabajador.ctCicloescolar.Where(a => a.IdCicloEscolar == hactual.IdCicloEscolar).FirstOrDefault();
                        VariablesNominaTrabajador v = new VariablesNominaTrabajador();
                        v.Concepto = "CICLOESCOLARUTILIZADOENCARGAHORARIA";
                        v.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        v.ConceptoExtra = elcicloscolar.Nombre;
                        v.Importe = elcicloscolar.IdCicloEscolar;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(v);
                    }
                    // Sets each window's day count before pricing. This loop must run before the
                    // pricing loop, because that loop overwrites DIASLABORADOS with each window's
                    // Dias.
                    foreach (var item in cargas)
                    {
                        // The day count is truncated to an int; it stays as the full worked days
                        // unless the schedule is current and one of the partial-period cases below
                        // applies.
                        item.Dias = (int)DIASLABORADOS;
                        if (u.HorarioVigente)
                        {
                            if(existecargahoriapartefechaanterior)
                            {
                                item.Dias = (int)DIASLABORADOS;
                            }
                            else if (item.FechaInicioPago > NominaTrabajador.Nomina_stNomina.FechaInicio)
                            {
                                // Inclusive days from the load start to the period end: with
                                // period 1–15 and a load starting on the 10th, 15 − 9 = 6 days.
                                item.Dias = NominaTrabajador.Nomina_stNomina.FechaTermino.Subtract(item.FechaInicioPago.Value.AddDays(-1)).Days;
                                item.empiezadespuesdelinicioqna = true;
                            }
                            else if (item.FechaFinalPago < NominaTrabajador.Nomina_stNomina.FechaTermino && item.FechaFinalPago >= NominaTrabajador.Nomina_stNomina.FechaInicio)
                            {
                                // Inclusive days from the period start to the load end: with
                                // period 1–15 and a load ending on the 8th, 9 − 1 = 8 days.
                                item.Dias = item.FechaFinalPago.Value.AddDays(1).Subtract(NominaTrabajador.Nomina_stNomina.FechaInicio).Days;
                            }
                            else if (item.FechaFinalPago < NominaTrabajador.Nomina_stNomina.FechaTermino)
                            {
                                // Reached only when the load ended before the period start. The
                                // count runs from the load end to the period end, excluding the
                                // end day: a load ending on the 10th in a period ending on the
                                // 31st gives 21.
                                item.Dias = NominaTrabajador.Nomina_stNomina.FechaTermino.Subtract(item.FechaFinalPago.Value).Days;
                                item.terminaantesdelterminoqna = true;
                            }
                        }
                    }

                    // Windows are priced from fewest to most days. The order matters because
                    // DIASLABORADOS and diasgenerarhorario carry over between iterations, and each
                    // SUELDO DOCENTE amount is merged into the previous one.
                    foreach (CargasHorariasPeriodoTiempo item in cargas.OrderBy(q => q.Dias))
                    {
                        // Worked hours are reset for each window, but TotalHorasClub is not, so
                        // club hours keep adding up across windows.
                        TotalHorasTrabajadas = 0;
                        TotalHorasSemana = 0;
                        bool terminainterino = false;

                        // True when the assignment has an end date falling before the payroll
                        // period ends.
                        if (ConvenioLaboralTrabajadorCategoria.FechaTermino.HasValue && ConvenioLaboralTrabajadorCategoria.FechaTermino < NominaTrabajador.Nomina_stNomina.FechaTermino)
                        {
                            terminainterino = true;
                        }

                        // A load starting after the period start sets the adjustment flag and
                        // counts the days between the period start and the load start.
                        if (item.FechaInicioPago > NominaTrabajador.Nomina_stNomina.FechaInicio)
                        {
                            contieneajuste = true;
                            diasgenerarhorario = (item.FechaInicioPago.Value - NominaTrabajador.Nomina_stNomina.FechaInicio).Days;
                        }
                        else if (item.FechaFinalPago < NominaTrabajador.Nomina_stNomina.FechaTermino && !terminainterino)
                        {
                            // A load ending inside the period counts as an adjustment only if the
                            // day-count loop marked it as starting late or ending early.
                            if(item.empiezadespuesdelinicioqna || item.terminaantesdelterminoqna)
                                contieneajuste = true;
                            
                            diasgenerarhorario = item.Dias;
                        }
                        else
                        {
                            // DIASLABORADOS here already holds the previous window's Dias after
                            // the first iteration. For example, an earlier window that started 4
                            // days late leaves diasgenerarhorario = 4, which becomes 15 − 4 = 11
                            // when a following window's days match.
                            if (diasgenerarhorario > 0 && item.Dias == DIASLABORADOS)
                            {
                                contieneajuste = true;
                                diasgenerarhorario = 15- diasgenerarhorario;
                            }
                            else
                                contieneajuste = false;
                        }

                        //Aqui van aquellas categorías (plazas) que no son homologables  10/01/23
                        if (!ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                        {
                            foreach (NominaHorariosDocentesDetalle materia in u.NominaHorariosDocentesDetalle
                                     .Where(a => a.FechaInicioPago == item.FechaInicioPago && a.FechaFinalPago == item.FechaFinalPago))
                            {
                                NominaTrabajador.HorariosUtilizadosParaNomina.Add(
                                    new NominaNominaHorariosDocentes(){IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria,IdHorarioNominaDocente = materia.IdHorarioNominaDocente});
                                if(materia.TipoHoras == "HORAS CLUB")
                                    TotalHorasClub += materia.Horas.Value;
                                else
                                    TotalHorasTrabajadas += materia.Horas.Value;
                            }
                        }
                        else
                        {

                            // Horas de clases impartidas, se calculan con el horario del docente.
                            foreach (NominaHorariosDocentesDetalle materia in u.NominaHorariosDocentesDetalle
                                     .Where(a => a.FechaInicioPago == item.FechaInicioPago && a.FechaFinalPago == item.FechaFinalPago))
                            {
                                NominaTrabajador.HorariosUtilizadosParaNomina.Add(
                                    new NominaNominaHorariosDocentes(){IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria,IdHorarioNominaDocente = materia.IdHorarioNominaDocente});
                                if(materia.TipoHoras == "HORAS CLUB")
                                    TotalHorasClub += materia.Horas.Value;
                                else
                                    TotalHorasTrabajadas += materia.Horas.Value;
                            }
                        }

                        // The window keeps its own worked hours and the running club total.
                        item.Horas = TotalHorasTrabajadas;
                        item.HorasClub = TotalHorasClub;


                        TotalHorasSemana = TotalHorasTrabajadas;
                        // From here on, the amount formulas use this window's day count rather
                        // than the original worked days.
                        DIASLABORADOS = item.Dias;

                        // Only non-club hours are checked against the 40-hour cap, and the
                        // exception names the worker id.
                        if (TotalHorasSemana > MaximoHoras)
                        {
                            throw new Exception(String.Format("EL TRABAJADOR CON ID:{0}, tiene mas de 40 horas, revise el horario", ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador));
                        }
                        // Running totals across windows, cast to short. Fortnightly hours are
                        // weekly × 2. Effective hours use integer division: 22 weekly hours over
                        // 10 days gives 22/5 = 4, × 10 = 40.
                        NominaTrabajador.HorasSemanaMes += (short)TotalHorasSemana;
                        NominaTrabajador.HorasTrabajadasExcedentes += (short)TotalHorasExcedentes;
                        NominaTrabajador.HorasExcedentes += (short)TotalHorasExcedentes;
                        NominaTrabajador.HorasInterinas += (short)TotalHorasInterinas;
                        NominaTrabajador.HorasTrabajadasInterinas += (short)TotalHorasInterinas;
                        NominaTrabajador.HorasSemanaMesTrabajadas += (short)(TotalHorasSemana * 2);
                        NominaTrabajador.HorasEfectivasDeTrabajo += (short)(TotalHorasSemana/5 * (short)DIASLABORADOS);

                        //// Remover variable de HorasSemanaMes
                        VariablesNominaTrabajador HorasSemanaMes = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "HorasSemanaMes").FirstOrDefault();
                        if (HorasSemanaMes != null)
                        {
                            NominaTrabajador.ListaVariablesNominaTrabajador.Remove(HorasSemanaMes);
                        }
                        // Insertar nueva variable de HorasSemanaMes
                        VariablesNominaTrabajador VarHorasSemanaMes = new VariablesNominaTrabajador();
                        VarHorasSemanaMes.Concepto = "HorasSemanaMes";
                        VarHorasSemanaMes.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        VarHorasSemanaMes.Importe = NominaTrabajador.HorasSemanaMes;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(VarHorasSemanaMes);


                        //// Remover variable de HorasSemanaMesTrabajadas
                        VariablesNominaTrabajador HorasSemanaMesTrabajadas = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "HorasSemanaMesTrabajadas").FirstOrDefault();
                        if (HorasSemanaMesTrabajadas != null)
                        {
                            NominaTrabajador.ListaVariablesNominaTrabajador.Remove(HorasSemanaMesTrabajadas);
                        }
                        VariablesNominaTrabajador VarHorasSemanaMesTrabajadas = new VariablesNominaTrabajador();
                        VarHorasSemanaMesTrabajadas.Concepto = "HorasSemanaMesTrabajadas";
                        VarHorasSemanaMesTrabajadas.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        VarHorasSemanaMesTrabajadas.Importe = NominaTrabajador.HorasSemanaMesTrabajadas;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(VarHorasSemanaMesTrabajadas);

                        // Excedentes
                        // Remover variable de HorasExcedentes
                        VariablesNominaTrabajador HorasExcedentes = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "HorasExcedentes").FirstOrDefault();
                        if (HorasExcedentes != null)
                        {
                            NominaTrabajador.ListaVariablesNominaTrabajador.Remove(HorasExcedentes);
                        }
                        // Insertar nueva variable de HorasExcesos
                        VariablesNominaTrabajador VarHorasExcedentes = new VariablesNominaTrabajador();
                        VarHorasExcedentes.Concepto = "HorasExcedentes";
                        VarHorasExcedentes.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        VarHorasExcedentes.Importe = NominaTrabajador.HorasExcedentes;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(VarHorasExcedentes);

                        //// Excedentes Trabajadas
                        //// Remover variable de HorasTrabajadasExcedentes
                        VariablesNominaTrabajador HorasTrabajadasExcedentes = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "HorasTrabajadasExcedentes").FirstOrDefault();
                        if (HorasTrabajadasExcedentes != null)
                        {
                            NominaTrabajador.ListaVariablesNominaTrabajador.Remove(HorasTrabajadasExcedentes);
                        }

                        //Interinas
                        // Insertar variable de HorasInterinas
                        VariablesNominaTrabajador VarHorasInterinas = new VariablesNominaTrabajador();
                        VarHorasInterinas.Concepto = "HorasInterinas";
                        VarHorasInterinas.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        VarHorasInterinas.Importe = NominaTrabajador.HorasInterinas;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(VarHorasInterinas);

                        //// Remover variable de HorasTrabajadasExcedentes
                        VariablesNominaTrabajador HorasTrabajadasInterinasEx = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "HorasTrabajadasExcedentes").FirstOrDefault();
                        if (HorasTrabajadasInterinasEx != null)
                        {
                            NominaTrabajador.ListaVariablesNominaTrabajador.Remove(HorasTrabajadasInterinasEx);
                        }
                        // Insertar nueva variable de HorasExcesos
                        VariablesNominaTrabajador VarHorasTrabajadasinterinass = new VariablesNominaTrabajador();
                        // Re-adds HorasTrabajadasExcedentes from the worker's running field.
                        VarHorasTrabajadasinterinass.Concepto = "HorasTrabajadasExcedentes";
                        VarHorasTrabajadasinterinass.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        VarHorasTrabajadasinterinass.Importe = NominaTrabajador.HorasTrabajadasExcedentes;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(VarHorasTrabajadasinterinass);

                        ////// Interinas Trabajadas
                        ////// Remover variable de HorasTrabajadasInterinaas
                        VariablesNominaTrabajador HorasTrabajadasInterinas = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "HorasTrabajadasInterinas").FirstOrDefault();
                        if (HorasTrabajadasInterinas != null)
                        {
                            NominaTrabajador.ListaVariablesNominaTrabajador.Remove(HorasTrabajadasInterinas);
                        }
                        // Insertar nueva variable de HorasInterinas
                        VariablesNominaTrabajador VarHorasTrabajadasInterinas = new VariablesNominaTrabajador();
                        // The worked-interim variable takes its amount from HorasInterinas, not
                        // from HorasTrabajadasInterinas.
                        VarHorasTrabajadasInterinas.Concepto = "HorasTrabajadasInterinas";
                        VarHorasTrabajadasInterinas.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        VarHorasTrabajadasInterinas.Importe = NominaTrabajador.HorasInterinas;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(VarHorasTrabajadasInterinas);


                        bool EscalculodelprimerqnaEntrante = false;
                        bool LaplazaterminaenelqnaObserva = false;
                        // Since the period start precedes its end, this reduces to: the assignment
                        // ends on or before the period end and this is its first calculation. A
                        // null end date makes both comparisons false.
                        if ((ConvenioLaboralTrabajadorCategoria.FechaTermino <= NominaTrabajador.Nomina_stNomina.FechaInicio || ConvenioLaboralTrabajadorCategoria.FechaTermino <= NominaTrabajador.Nomina_stNomina.FechaTermino) && ConvenioLaboralTrabajadorCategoria.EsPrimerCalculo )
                            EscalculodelprimerqnaEntrante = true;

                        // The adjustment path needs the assignment to have ended by the period
                        // start, this window's days to exceed the payroll's day count, and the
                        // first-calculation case above not to apply.
                        if (ConvenioLaboralTrabajadorCategoria.FechaTermino.HasValue && ConvenioLaboralTrabajadorCategoria.FechaTermino <= NominaTrabajador.Nomina_stNomina.FechaInicio)
                            if(DIASLABORADOS > NominaTrabajador.Nomina_stNomina.DiasNomina)
                            if(!EscalculodelprimerqnaEntrante)
                            LaplazaterminaenelqnaObserva = true;
                        if (LaplazaterminaenelqnaObserva)
                        {
                            // Se crea el ajuste de percepciones
                            
                            Nomina.PercepcionesNominaTrabajador percepcioFNH = new Nomina.PercepcionesNominaTrabajador();
                            percepcioFNH.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            percepcioFNH.IdNomina = NominaTrabajador.Nomina_stNomina.IdNomina;
                            // An AJUSTE perception priced with the same hourly formula. Its
                            // concept text is the SUELDO DOCENTE name, and its flags come from the
                            // AJUSTE template entry.
                            percepcioFNH.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AJUSTE").FirstOrDefault().IdPlantillaNominaPercepcion;
                            percepcioFNH.Importe = Math.Round(costo.CostoPorHora * TotalHorasTrabajadas * 2 / 15 * DIASLABORADOS,4);
                            percepcioFNH.Tipo = "NORMAL";
                            percepcioFNH.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AJUSTE").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                            percepcioFNH.Concepto = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO DOCENTE").FirstOrDefault().Percepciones_ctPercepcion.Percepcion;
                            percepcioFNH.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AJUSTE").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                            percepcioFNH.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AJUSTE").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                            NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcioFNH);

                            // A marker variable with no amount that flags this assignment as
                            // having an adjusted perception.
                            VariablesNominaTrabajador oo = new VariablesNominaTrabajador();
                            oo.Concepto = "ajustepercepciones";
                            oo.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(oo);
                        }
                        else // Cuando este es el caso se sobreponen la percepcion de lo que ya se había asignado en ajustepercepcion.
                        {
                            Nomina.PercepcionesNominaTrabajador percepcion = new Nomina.PercepcionesNominaTrabajador();
                            percepcion.IdNomina = NominaTrabajador.IdNomina;
                            // Normal path: a SUELDO DOCENTE perception for this window, priced
                            // with this window's hours and days.
                            percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO DOCENTE").FirstOrDefault().IdPlantillaNominaPercepcion;
                            percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            percepcion.Importe = Math.Round(costo.CostoPorHora * TotalHorasTrabajadas * 2 / 15 * DIASLABORADOS,4);
                            percepcion.Tipo = "NORMAL";
                            percepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO DOCENTE").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                            percepcion.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO DOCENTE").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                            percepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO DOCENTE").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                            // If a SUELDO DOCENTE entry for this assignment already exists, from
                            // an earlier window or an earlier call, its amount is folded in and
                            // the old entry dropped. The list therefore keeps one entry: for
                            // example, 1600 from a 6-day window plus 1200 from a 9-day window
                            // becomes 2800.
                            Nomina.PercepcionesNominaTrabajador ajusteq = NominaTrabajador.ListaPercepcionesTrabajadores.Where(t => t.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && t.IdPlantillaNominaPercepcion == percepcion.IdPlantillaNominaPercepcion).FirstOrDefault();
                            if (ajusteq != null)
                            {
                                percepcion.Importe = percepcion.Importe + ajusteq.Importe;
                                NominaTrabajador.ListaPercepcionesTrabajadores.Remove(ajusteq);
                            }
                            NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The interface form ignores the Ajuste flag and always runs the calculation with per left
        /// null.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste) => Calcular(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
    }
}
