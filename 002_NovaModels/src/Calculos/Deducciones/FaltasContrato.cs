/*
 * Calculates absence charges for one worker's payroll run and writes them into the run's lists.
 * The method does this only when the payroll template holds a "FALTA SUELDO" deduction. It first
 * prices each unapplied absence of the worker for this payroll's quincena and year, adding one
 * FaltasTrabajador record per charge kind to ListaFaltasTrabajador. It then sums those records per
 * deduction into DeduccionesNominaTrabajador rows, lowers DiasPagados, and updates the
 * "INCIDENCIAS" and "TOTAL_FALTAS_QNA" variables. Everything is read from and written to the
 * NominaTrabajador passed in, so the order of calls across categories of the same worker affects
 * the sums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Nova.Models.Nomina;

namespace Nova.Models.Calculos.Deducciones
{
    /// <summary>
    /// Deduction behavior for absences; it keeps no state of its own between calls.
    /// </summary>
    public class FaltasContrato : IDeduccionBehavior
    {
        /// <summary>
        /// Results go only into NominaTrabajador's lists and DiasPagados; nothing is returned. Each
        /// record carries the id of the ConvenioLaboralTrabajadorCategoria argument, even when the
        /// absence belongs to another category of the same worker.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
            // Divisor that turns the transport aid amount into a per-day amount, as worked out
            // further down.
            int QuincenasMes = 15;
            // With no "FALTA SUELDO" deduction in the template, nothing at all is computed,
            // including the transport, efficiency and teaching-material charges. Later lookups of
            // that deduction rely on this check for a non-null result.
            if (NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA SUELDO").FirstOrDefault() != null)
            {
                // Despite its name, this holds the wage charge for all the days of one absence,
                // not for a single day.
                decimal SueldoDiario = 0;
                decimal CostoEficiencia = 0;
                decimal CostoMaterialDidactico = 0;
                TimeSpan fechaDiferencia;
                // Overwritten for each absence that has an end date, so after the loops it holds
                // the day count of the last such absence only.
                int TotalDias = 0;
                // Running total of absence days, counted only for absences that reached a cost
                // row; it drives the DiasPagados cut and the TOTAL_FALTAS_QNA counter.
                int DiasFaltasTotales = 0;
                // A null incidence list leaves the payroll untouched.
                if (NominaTrabajador.IncidenciaTrabajador != null)
                {
                    // obtenemos una lista de faltas ordenada por su fecha de inicio
                    List<IncidenciaPermiso_stIncidenciaTrabajador> FaltasTrabajador = NominaTrabajador.IncidenciaTrabajador.
                        Where(s => s.Convenios_stConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador
                    && s.Catalogos_ctTipoIncidencia.Incidencia.Contains("FALTA")
                    && s.EsAplicada == false
                    && s.QuincenaParaNomina == NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes && s.AñoParaNomina == NominaTrabajador.Nomina_stNomina.Año).
                        OrderBy(g => g.FechaInicio).ToList();

                    // Distinct category ids among the filtered absences, in order of first
                    // appearance. Filtering each group from the sorted list keeps the absences
                    // ordered by start date inside each group.
                    List<int> lista = FaltasTrabajador.GroupBy(a => a.IdConvenioLaboralTrabajadorCategoria).Select(a => a.Key).ToList();
                    foreach (var ele in lista)
                    {
                        // obtenemos una lista de faltas del trabajador
                        List<IncidenciaPermiso_stIncidenciaTrabajador> DtIncidenciasPermisos = FaltasTrabajador.Where(z => z.IdConvenioLaboralTrabajadorCategoria == ele).ToList();
                        // Each absence is priced on its own; it yields up to four records, one per
                        // charge kind.
                        foreach (var item in DtIncidenciasPermisos)
                        {
                            // Fresh records for every absence, so no record is shared between list
                            // entries.
                            Models.Nomina.FaltasTrabajador regFalta = new Models.Nomina.FaltasTrabajador();
                            Models.Nomina.FaltasTrabajador regAyuda = new Models.Nomina.FaltasTrabajador();
                            Models.Nomina.FaltasTrabajador regEficiencia = new Models.Nomina.FaltasTrabajador();
                            Models.Nomina.FaltasTrabajador regMatDidac = new Models.Nomina.FaltasTrabajador();

                            // An absence with no end date recorded yet has no day count, so it is
                            // skipped.
                            if (!item.FechaTermino.HasValue)
                                continue;
                            // The end date is known to have a value here because of the check just
                            // above.
                            fechaDiferencia = (item.FechaTermino.Value - item.FechaInicio);
                            // The day count is inclusive of both ends. Example: start on the 3rd
                            // and end on the 5th gives a 2-day difference, plus 1, so 3 days.
                            // Convert.ToInt32 rounds a fractional TotalDays to the nearest whole
                            // number.
                            TotalDias = Convert.ToInt32(fechaDiferencia.TotalDays) + 1;
                         
                            // The cost row should cover the whole payroll period, from its start to
                            // its end date. If the rate changes inside the period, the row in force
                            // on the absence's start date is used. If still no row matches, the
                            // absence is skipped.
                            var datosCostoHora = NominaTrabajador.Plazas_ctCostoHoraJornadaTodos.Where(c => c.IdCategoria == item.Convenios_stConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.IdCategoria &&
                            c.FechaInicio <= NominaTrabajador.Nomina_stNomina.FechaInicio &&
                            c.FechaTermino >= NominaTrabajador.Nomina_stNomina.FechaTermino).FirstOrDefault()
                            ?? NominaTrabajador.Plazas_ctCostoHoraJornadaTodos.Where(c => c.IdCategoria == item.Convenios_stConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.IdCategoria &&
                            c.FechaInicio <= item.FechaInicio &&
                            c.FechaTermino >= item.FechaInicio).FirstOrDefault();
                            // TotalDias has already been set for this absence, but its days are
                            // not yet added to DiasFaltasTotales, so a skipped absence does not
                            // lower DiasPagados.
                            if (datosCostoHora == null)
                                continue;
                            // Counted before any amount is checked, so the days still count even
                            // when every charge for the absence comes out as zero.
                            DiasFaltasTotales += TotalDias;

                            // Wage charge is the minimum hours of the category's workday times the
                            // hourly cost times the days. Example: 8 hours at 50 per hour over 3
                            // days gives 8 × 50 × 3 = 1200.
                            SueldoDiario = ((decimal)datosCostoHora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo * datosCostoHora.CostoPorHora) * TotalDias;

                            // A zero or negative amount creates no record, so it never reaches the
                            // totals below.
                            if (SueldoDiario > 0)
                            {
                                regFalta.Importe = SueldoDiario;
                                regFalta.IdIncidenciaTrabajador = item.IdIncidenciaTrabajador;
                                // Searched again on each absence; the check at the top guarantees
                                // a match.
                                regFalta.IdDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA SUELDO").FirstOrDefault().IdDeduccion;
                                regFalta.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                regFalta.IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                                NominaTrabajador.ListaFaltasTrabajador.Add(regFalta);
                            }

                            // The transport charge applies only when the worker's perceptions
                            // include transport aid. It runs only when the template also holds the
                            // matching "FALTA AYUDA PARA TRANSPORTE" deduction.
                            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA TRANSPORTE").FirstOrDefault() != null && NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA AYUDA PARA TRANSPORTE").FirstOrDefault() != null)
                            {
                                // Importe is nullable; dividing a null yields null, and the .Value
                                // read on the next line then throws, so the aid must carry an
                                // amount. Example: an aid of 300 divided by 15 gives 20 per day.
                                var AyudaTransporteQuincena = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA TRANSPORTE").FirstOrDefault().Importe / QuincenasMes;

                                // Continuing the example, 20 per day over 3 days gives a transport
                                // charge of 60.
                                decimal AyudaDescuento = AyudaTransporteQuincena.Value * TotalDias;
                                if (AyudaDescuento > 0)
                                {
                                    regAyuda.Importe = AyudaDescuento;
                                    regAyuda.IdIncidenciaTrabajador = item.IdIncidenciaTrabajador;
                                    regAyuda.IdDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA AYUDA PARA TRANSPORTE").FirstOrDefault().IdDeduccion;
                                    regAyuda.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                    regAyuda.IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                                    NominaTrabajador.ListaFaltasTrabajador.Add(regAyuda);
                                }
                            }

                            // This charge runs only when the template also holds the matching
                            // "FALTA EFICIENCIA EN EL TRABAJO" deduction.
                            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "EFICIENCIA EN EL TRABAJO").FirstOrDefault() != null && NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA EFICIENCIA EN EL TRABAJO").FirstOrDefault() != null)
                            {
                                // Efficiency charge is the cost row's per-workday efficiency
                                // amount times 7 times the days. Example: 10 × 7 × 3 = 210.
                                CostoEficiencia = datosCostoHora.CostoEficienciaJornada * 7 * TotalDias;
                                if (CostoEficiencia > 0)
                                {
                                    regEficiencia.Importe = CostoEficiencia;
                                    regEficiencia.IdIncidenciaTrabajador = item.IdIncidenciaTrabajador;
                                    regEficiencia.IdDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA EFICIENCIA EN EL TRABAJO").FirstOrDefault().IdDeduccion;
                                    regEficiencia.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                    regEficiencia.IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                                    NominaTrabajador.ListaFaltasTrabajador.Add(regEficiencia);
                                }
                            }

                            // This charge runs only when the template also holds the matching
                            // "FALTA AYUDA PARA MATERIAL DIDÁCTICO DOCENTE" deduction.
                            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA MATERIAL DIDÁCTICO DOCENTE").FirstOrDefault() != null && NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA AYUDA PARA MATERIAL DIDÁCTICO DOCENTE").FirstOrDefault() != null)
                            {
                                // Same formula as the efficiency charge, using the
                                // teaching-material cost from the same cost row.
                                CostoMaterialDidactico = datosCostoHora.CostoMaterialDidactico * 7 * TotalDias;
                                if (CostoMaterialDidactico > 0)
                                {
                                    regMatDidac.Importe = CostoMaterialDidactico;
                                    regMatDidac.IdIncidenciaTrabajador = item.IdIncidenciaTrabajador;
                                    regMatDidac.IdDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA AYUDA PARA MATERIAL DIDÁCTICO DOCENTE").FirstOrDefault().IdDeduccion;
                                    regMatDidac.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                    regMatDidac.IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                                    NominaTrabajador.ListaFaltasTrabajador.Add(regMatDidac);
                                }
                            }
                        }
                    }

                    // Decided by the day count of the last absence with an end date, not by
                    // DiasFaltasTotales. When that count is positive, all four totals below are
                    // built.
                    if(TotalDias > 0)
                    {
                        Models.Nomina.DeduccionesNominaTrabajador RegDeduccion = new Models.Nomina.DeduccionesNominaTrabajador();
                        Deducciones_stPlantillaNominaDeducciones PlantilladeduccionFaltasSueldo = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA SUELDO").FirstOrDefault();
                        // Sums every record in ListaFaltasTrabajador for this worker and
                        // deduction, including records added before this call, for example by an
                        // earlier call for another category of the same worker.
                        var importeFaltaSueldo = NominaTrabajador.ListaFaltasTrabajador.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador
                        && a.IdDeduccion == PlantilladeduccionFaltasSueldo.IdDeduccion).Sum(a => a.Importe);

                        // Built with the FALTA SUELDO total; it is added to the deduction list
                        // only when the total is positive.
                        RegDeduccion.EsImprimibleRecibo = true;
                        RegDeduccion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        RegDeduccion.IdNomina = NominaTrabajador.Nomina.IdNomina;
                        // Same template row as PlantilladeduccionFaltasSueldo, looked up a second
                        // time.
                        RegDeduccion.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA SUELDO").FirstOrDefault().IdPlantillaNominaDeduccion;
                        RegDeduccion.Importe = importeFaltaSueldo;
                        if (RegDeduccion.Importe > 0)
                            NominaTrabajador.ListaDeduccionesTrabajadores.Add(RegDeduccion);
                        // From here on only the deduction has to exist in the template; the
                        // matching perception is not checked again, and a zero sum simply adds no
                        // row.
                        Deducciones_stPlantillaNominaDeducciones Plantilladeduccionayuda = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA AYUDA PARA TRANSPORTE").FirstOrDefault();
                        if (Plantilladeduccionayuda != null)
                        {
                            // Same summing rule as the wage total: this worker and this deduction
                            // id, across the whole list.
                            var importeFaltaAyudaTrans = NominaTrabajador.ListaFaltasTrabajador.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador
                            && a.IdDeduccion == Plantilladeduccionayuda.IdDeduccion).Sum(a => a.Importe);

                            Models.Nomina.DeduccionesNominaTrabajador regDeduccionAyudaTrans = new Models.Nomina.DeduccionesNominaTrabajador();
                            regDeduccionAyudaTrans.EsImprimibleRecibo = true;
                            regDeduccionAyudaTrans.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            regDeduccionAyudaTrans.IdNomina = NominaTrabajador.Nomina.IdNomina;
                            regDeduccionAyudaTrans.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA AYUDA PARA TRANSPORTE").FirstOrDefault().IdPlantillaNominaDeduccion;
                            regDeduccionAyudaTrans.Importe = importeFaltaAyudaTrans;
                            // Rows with a zero total are dropped, so the receipt only shows
                            // charges that were actually incurred.
                            if (regDeduccionAyudaTrans.Importe > 0)
                                NominaTrabajador.ListaDeduccionesTrabajadores.Add(regDeduccionAyudaTrans);
                        }

                        // Same pattern as the transport total, for the efficiency deduction.
                        Deducciones_stPlantillaNominaDeducciones Plantilladeduccionefic = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA EFICIENCIA EN EL TRABAJO").FirstOrDefault();
                        if (Plantilladeduccionefic != null)
                        {
                            // Totals the efficiency records for this worker across the whole list.
                            var importeFaltaEfic = NominaTrabajador.ListaFaltasTrabajador.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador
                            && a.IdDeduccion == Plantilladeduccionefic.IdDeduccion).Sum(a => a.Importe);

                            Models.Nomina.DeduccionesNominaTrabajador regDeduccionEficiencia = new Models.Nomina.DeduccionesNominaTrabajador();
                            regDeduccionEficiencia.EsImprimibleRecibo = true;
                            regDeduccionEficiencia.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            regDeduccionEficiencia.IdNomina = NominaTrabajador.Nomina.IdNomina;
                            regDeduccionEficiencia.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA EFICIENCIA EN EL TRABAJO").FirstOrDefault().IdPlantillaNominaDeduccion;
                            regDeduccionEficiencia.Importe = importeFaltaEfic;
                            // Only a positive efficiency total becomes a deduction row.
                            if (regDeduccionEficiencia.Importe > 0)
                                NominaTrabajador.ListaDeduccionesTrabajadores.Add(regDeduccionEficiencia);
                        }

                        // Same pattern again, for the teaching-material deduction.
                        Deducciones_stPlantillaNominaDeducciones Plantilladeduccionmatdi = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA AYUDA PARA MATERIAL DIDÁCTICO DOCENTE").FirstOrDefault();
                        if (Plantilladeduccionmatdi != null)
                        {
                            // Totals the teaching-material records for this worker across the
                            // whole list.
                            var importeFaltaMatDidac = NominaTrabajador.ListaFaltasTrabajador.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador
                            && a.IdDeduccion == Plantilladeduccionmatdi.IdDeduccion).Sum(a => a.Importe);

                            Models.Nomina.DeduccionesNominaTrabajador regDeduccionMatDidac = new Models.Nomina.DeduccionesNominaTrabajador();
                            regDeduccionMatDidac.EsImprimibleRecibo = true;
                            regDeduccionMatDidac.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            regDeduccionMatDidac.IdNomina = NominaTrabajador.Nomina.IdNomina;
                            regDeduccionMatDidac.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA AYUDA PARA MATERIAL DIDÁCTICO DOCENTE").FirstOrDefault().IdPlantillaNominaDeduccion;
                            regDeduccionMatDidac.Importe = importeFaltaMatDidac;
                            // Only a positive teaching-material total becomes a deduction row.
                            if (regDeduccionMatDidac.Importe > 0)
                                NominaTrabajador.ListaDeduccionesTrabajadores.Add(regDeduccionMatDidac);
                        }

                        // Paid days drop by every counted absence day. Example: 15 paid days with
                        // 3 counted days leaves 12. The cast to short matches the type of
                        // DiasPagados.
                        NominaTrabajador.DiasPagados -= (short)DiasFaltasTotales;

                        // A new "INCIDENCIAS" entry is appended on every call that gets here;
                        // existing entries are not merged.
                        Models.Nomina.VariablesNominaTrabajador VariableIncidenciaTrabajador = new Models.Nomina.VariablesNominaTrabajador();

                        VariableIncidenciaTrabajador.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        VariableIncidenciaTrabajador.Concepto = "INCIDENCIAS";
                        // Carries the FALTA SUELDO total even when it is zero and the deduction
                        // row itself was not added.
                        VariableIncidenciaTrabajador.Importe = RegDeduccion.Importe;

                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(VariableIncidenciaTrabajador);

                        // The absence-day counter is kept per category id, so repeated calls for
                        // the same category add to one entry instead of creating several.
                        var FaltasTotalQno = NominaTrabajador.ListaVariablesNominaTrabajador.FirstOrDefault(x => x.Concepto == "TOTAL_FALTAS_QNA" && x.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria);
                        if(FaltasTotalQno != null)
                        {
                            // Example: an existing count of 2 plus 3 new days gives 5.
                            FaltasTotalQno.Importe += DiasFaltasTotales;
                        }else
                        {
                            // First call for this category creates the counter, starting at this
                            // call's day total.
                            Models.Nomina.VariablesNominaTrabajador contadorFaltas = new Models.Nomina.VariablesNominaTrabajador();
                            contadorFaltas.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            contadorFaltas.Concepto = "TOTAL_FALTAS_QNA";
                            contadorFaltas.Importe = DiasFaltasTotales;

                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(contadorFaltas);
                        }
                        
                    }
                }
            }
        }
    }
}
