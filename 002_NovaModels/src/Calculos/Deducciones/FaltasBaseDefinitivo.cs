/*
 * Computes absence deductions for one worker's payroll under one agreement category. It reads the
 * unapplied FALTA incidences that match the payroll's QuincenaMes and Año, in start-date order.
 * Each incidence with an end date gives its inclusive day count and per-incidence salary,
 * quinquenio and efficiency records in ListaFaltasTrabajador. The summed day count then drives one
 * aggregate deduction per configured type in ListaDeduccionesTrabajadores, lowers DiasPagados, and
 * records the INCIDENCIAS and TOTAL_FALTAS_QNA variables. All results are written into collections
 * held by NominaTrabajador.
 */
using Nova.Models.Nomina;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Deducciones
{
    /// <summary>
    /// Keeps no fields, so every value comes from the two arguments and every result lands in
    /// NominaTrabajador's lists.
    /// </summary>
    public class FaltasBaseDefinitivo : IDeduccionBehavior
    {
        /// <summary>
        /// Writes at two levels: one FaltasTrabajador entry per incidence and deduction type, plus
        /// one DeduccionesNominaTrabajador per type covering all days. Both use the same formulas,
        /// with the per-incidence day count for the first and fTotal for the second.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
            // This is a substring test, so any template deduction whose name contains FALTA
            // enables the whole calculation. The later lookups need exact names, so a template
            // without them produces no deductions.
            if (NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion.Contains("FALTA")).FirstOrDefault() != null)
            {
                // Holds the day count of the latest incidence that has an end date, and is read
                // again after the loop.
                int dias = 0;
                // Running sum of the inclusive day counts of all counted incidences. It drives the
                // aggregate amounts and the DiasPagados reduction.
                int fTotal = 0;
                TimeSpan diferencia;

                if (NominaTrabajador.IncidenciaTrabajador != null)
                {
                    // Keeps incidences for this same agreement category whose type contains FALTA,
                    // that are not yet applied, and whose target fortnight and year match this
                    // payroll. This method never sets EsAplicada.
                    List<IncidenciaPermiso_stIncidenciaTrabajador> Faltas = NominaTrabajador.IncidenciaTrabajador.Where(s => s.Convenios_stConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria
                    && s.Catalogos_ctTipoIncidencia.Incidencia.Contains("FALTA") && !s.EsAplicada && s.QuincenaParaNomina == NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes
                    && s.AñoParaNomina == NominaTrabajador.Nomina_stNomina.Año).OrderBy(g => g.FechaInicio).ToList();

                    // Picks the first hourly-cost entry for this category. The salary and
                    // efficiency formulas dereference it, so it must exist whenever those
                    // deductions are configured.
                    Plazas_ctCostoHoraJornada Hora = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();

                    foreach (IncidenciaPermiso_stIncidenciaTrabajador incidenciaTrabajador in Faltas)
                    {
                        // These are new per incidence, and each is added only when its own branch
                        // matches.
                        FaltasTrabajador FaltaSueldo = new FaltasTrabajador();
                        FaltasTrabajador Quinquenio = new FaltasTrabajador();
                        FaltasTrabajador EficienciaEnElTrabajo = new FaltasTrabajador();
                        // An absence with no end date recorded yet has no day count, so it is
                        // skipped.
                        if (!incidenciaTrabajador.FechaTermino.HasValue)
                            continue;
                        diferencia = incidenciaTrabajador.FechaTermino.Value - incidenciaTrabajador.FechaInicio;
                        // Convert.ToInt32 rounds TotalDays to the nearest integer, and the +1
                        // counts both ends. For example, the 3rd to the 5th gives 2 + 1 = 3 days.
                        dias = Convert.ToInt32(diferencia.TotalDays) + 1; //Para que incluya el primer día
                        fTotal = fTotal + dias;
                        // Exact-name match, unlike the Contains test at the top.
                        var DeActibidadesEspeciales = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA SUELDO").FirstOrDefault();
                        if (DeActibidadesEspeciales != null)
                        {
                            // Minimum daily hours times hourly cost times days. For example, 8 ×
                            // 50 × 3 = 1200.
                            FaltaSueldo.Importe = (Hora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo * Hora.CostoPorHora) * dias;
                            FaltaSueldo.IdIncidenciaTrabajador = incidenciaTrabajador.IdIncidenciaTrabajador;
                            FaltaSueldo.IdDeduccion = DeActibidadesEspeciales.IdDeduccion;
                            FaltaSueldo.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            NominaTrabajador.ListaFaltasTrabajador.Add(FaltaSueldo);
                        }
                        var Quinquenios = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA QUINQUENIO").FirstOrDefault();
                        if (Quinquenios != null)
                        {
                            // Read without a null check, so the QUINQUENIO perception must be in
                            // the template whenever FALTA QUINQUENIO is.
                            short IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO").FirstOrDefault().IdPlantillaNominaPercepcion;
                            // Looks up the already computed quinquenio perception for this
                            // agreement category. If it has not been added to
                            // ListaPercepcionesTrabajadores yet, no quinquenio record is made.
                            var QuinquenioTrabajador = NominaTrabajador.ListaPercepcionesTrabajadores.Where(q => q.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && q.IdPlantillaNominaPercepcion == IdPlantillaNominaPercepcion).FirstOrDefault();
                            if (QuinquenioTrabajador != null)
                            {
                                // Takes one fifteenth of the quinquenio amount per absent day. For
                                // example, 300 / 15 × 3 = 60.
                                Quinquenio.Importe = ((QuinquenioTrabajador.Importe / 15) * dias);
                                Quinquenio.IdIncidenciaTrabajador = incidenciaTrabajador.IdIncidenciaTrabajador;
                                Quinquenio.IdDeduccion = Quinquenios.IdDeduccion;
                                Quinquenio.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                NominaTrabajador.ListaFaltasTrabajador.Add(Quinquenio);
                            }
                        }
                        // This check looks for the EFICIENCIA perception and the FALTA EFICIENCIA
                        // deduction, whose Id is read below with FirstOrDefault().
                        var Eficiencias = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "EFICIENCIA EN EL TRABAJO").FirstOrDefault();
                        if (Eficiencias != null && NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA EFICIENCIA EN EL TRABAJO").FirstOrDefault() != null)
                        {
                            // Evaluated left to right, DiasNomina multiplies and then divides, so
                            // the result equals CostoEficienciaJornada × HorasMaximo × days. For
                            // example, 10 × 8 × 3 = 240. DiasNomina must be nonzero.
                            EficienciaEnElTrabajo.Importe = Hora.CostoEficienciaJornada * NominaTrabajador.DiasNomina * Hora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo / NominaTrabajador.DiasNomina * dias;
                            EficienciaEnElTrabajo.IdIncidenciaTrabajador = incidenciaTrabajador.IdIncidenciaTrabajador;
                            EficienciaEnElTrabajo.IdDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA EFICIENCIA EN EL TRABAJO").FirstOrDefault().IdDeduccion;
                            EficienciaEnElTrabajo.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            NominaTrabajador.ListaFaltasTrabajador.Add(EficienciaEnElTrabajo);
                        }
                    }
                    // Tests the count of the latest counted incidence, not fTotal. If no incidence
                    // had an end date, it stays 0 and no totals are written.
                    if (dias > 0)
                    {
                        // Declared outside the branch below so its Importe can still be read for
                        // the INCIDENCIAS variable. If FALTA SUELDO is absent, it keeps its
                        // default value.
                        DeduccionesNominaTrabajador faltaSueldo = new DeduccionesNominaTrabajador();
                        var FaltaSueldos = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA SUELDO").FirstOrDefault();
                        if (FaltaSueldos != null)
                        {
                            faltaSueldo.EsImprimibleRecibo = true;
                            faltaSueldo.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            faltaSueldo.IdNomina = NominaTrabajador.Nomina.IdNomina;
                            faltaSueldo.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA SUELDO").FirstOrDefault().IdPlantillaNominaDeduccion;
                            // Uses the same Hora as each per-incidence record, so it equals their
                            // sum. For example, incidences of 3 and 2 days give fTotal 5, and 5 ×
                            // 8 × 50 = 2000.
                            faltaSueldo.Importe = ((fTotal * Hora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo) * Hora.CostoPorHora);
                            // Zero or negative amounts are not added as deductions.
                            if (faltaSueldo.Importe > 0)
                                NominaTrabajador.ListaDeduccionesTrabajadores.Add(faltaSueldo);
                        }

                        DeduccionesNominaTrabajador faltaQuiquenio = new DeduccionesNominaTrabajador();
                        var FaltaQuiquenios = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA QUINQUENIO").FirstOrDefault();
                        if (FaltaQuiquenios != null)
                        {
                            short IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO").FirstOrDefault().IdPlantillaNominaPercepcion;
                            var QuinquenioTrabajador = NominaTrabajador.ListaPercepcionesTrabajadores.Where(q => q.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && q.IdPlantillaNominaPercepcion == IdPlantillaNominaPercepcion).FirstOrDefault();
                            if (QuinquenioTrabajador != null)
                            {
                                faltaQuiquenio.EsImprimibleRecibo = true;
                                faltaQuiquenio.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                faltaQuiquenio.IdNomina = NominaTrabajador.Nomina.IdNomina;
                                faltaQuiquenio.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA QUINQUENIO").FirstOrDefault().IdPlantillaNominaDeduccion;
                                // The same one-fifteenth rule applied to all days. For example,
                                // 300 / 15 × 5 = 100.
                                faltaQuiquenio.Importe = ((QuinquenioTrabajador.Importe / 15) * fTotal);
                                if (faltaQuiquenio.Importe > 0)
                                    NominaTrabajador.ListaDeduccionesTrabajadores.Add(faltaQuiquenio);
                            }
                        }

                        var FaltaEficiencias = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA EFICIENCIA EN EL TRABAJO").FirstOrDefault();
                        if (FaltaEficiencias != null)
                        {
                            DeduccionesNominaTrabajador faltaEficienciaEnElTrabajo = new DeduccionesNominaTrabajador();
                            faltaEficienciaEnElTrabajo.EsImprimibleRecibo = true;
                            faltaEficienciaEnElTrabajo.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            faltaEficienciaEnElTrabajo.IdNomina = NominaTrabajador.Nomina.IdNomina;
                            faltaEficienciaEnElTrabajo.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA EFICIENCIA EN EL TRABAJO").FirstOrDefault().IdPlantillaNominaDeduccion;
                            // Simplifies as in the per-incidence formula to CostoEficienciaJornada
                            // × HorasMaximo × fTotal.
                            faltaEficienciaEnElTrabajo.Importe = Hora.CostoEficienciaJornada * NominaTrabajador.DiasNomina * Hora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo / NominaTrabajador.DiasNomina * fTotal;

                            if (faltaEficienciaEnElTrabajo.Importe > 0)
                                NominaTrabajador.ListaDeduccionesTrabajadores.Add(faltaEficienciaEnElTrabajo);
                        }

                        // Paid days drop by every counted absent day, cast to short. For example,
                        // 15 − 5 = 10.
                        NominaTrabajador.DiasPagados -= (short)fTotal;

                        // Recorded even when the salary deduction was skipped, carrying whatever
                        // Importe faltaSueldo holds.
                        VariablesNominaTrabajador totalFaltasSueldos = new VariablesNominaTrabajador();
                        totalFaltasSueldos.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        totalFaltasSueldos.Concepto = "INCIDENCIAS";
                        totalFaltasSueldos.Importe = faltaSueldo.Importe;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(totalFaltasSueldos);

                        // Searched per agreement category, so a TOTAL_FALTAS_QNA entry already in
                        // the list gains these days instead of getting a second entry.
                        VariablesNominaTrabajador totalFaltasQna = NominaTrabajador.ListaVariablesNominaTrabajador.FirstOrDefault(x => x.Concepto == "TOTAL_FALTAS_QNA" && x.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria);
                        if (totalFaltasQna != null)
                        {
                            totalFaltasQna.Importe += fTotal;
                        }
                        else
                        {
                            // First entry for this agreement category, starting at this call's
                            // total.
                            VariablesNominaTrabajador totalFaltasQnaSinGuardar = new VariablesNominaTrabajador();
                            totalFaltasQnaSinGuardar.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            totalFaltasQnaSinGuardar.Concepto = "TOTAL_FALTAS_QNA";
                            totalFaltasQnaSinGuardar.Importe = fTotal;
                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(totalFaltasQnaSinGuardar);
                        }
                    }
                }
            }
        }
    }
}
