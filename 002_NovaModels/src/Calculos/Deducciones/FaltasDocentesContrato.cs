/*
 * Computes absence deductions for one worker category in a payroll run whose template name
 * contains "SUELDO". Calcular reads the worker's perceptions, template entries and payroll
 * variables, and turns each matching absence incident into FaltasTrabajador amounts in
 * ListaFaltasTrabajador. GuardaFalta then sums those amounts per deduction name for the category
 * and appends one DeduccionesNominaTrabajador per name. Last, the counted absence days are added
 * to the category's TOTAL_FALTAS_QNA variable. All state lives on the Nomina_stNominaTrabajador
 * passed in, so perception amounts must already be in ListaPercepcionesTrabajadores when this
 * runs.
 */
using Nova.Models.Nomina;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Deducciones
{
    /// <summary>
    /// Implements IDeduccionBehavior and holds no fields, so one instance can serve any number of
    /// calls.
    /// </summary>
    public class FaltasDocentesContrato : IDeduccionBehavior
    {
        /// <summary>
        /// Rows it adds are tagged with this category's id, but the gating checks at the top look
        /// at the whole worker.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
            // Substring match, so any template whose name includes SUELDO qualifies.
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("SUELDO"))
            {
                // Workers with an active incapacity get no absence deductions from this rule.
                if (!NominaTrabajador.TrabajadorConIncapacipdadActiva)
                {
                    // The whole calculation needs FALTA SUELDO among the template deductions,
                    // which also guarantees that the later lookups of its id find an entry.
                    if (NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA SUELDO").FirstOrDefault() != null)
                    {
                        // This count is only a gate. It counts incidents of type INCIDENCIA for
                        // the payroll year and fortnight across all categories, while the loop
                        // below filters by this category and by "FALTA" in the incident name.
                        int Faltas = NominaTrabajador.IncidenciaTrabajador.Where(a => a.Catalogos_ctTipoIncidencia.Catalogos_ctTipoIncidenciaPermiso.TipoIncidenciaPermiso == "INCIDENCIA" && a.AñoParaNomina == NominaTrabajador.Nomina_stNomina.Año && a.QuincenaParaNomina == NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes).Count();
                        // With no such incidents nothing is written, not even TOTAL_FALTAS_QNA.
                        if (Faltas > 0)
                        {
                            TimeSpan Dias;
                            int DiasFaltas = 0;
                            int HorasFaltaTrabajador = 0;
                            // Variables are looked up per category; a missing one comes back null
                            // and the branches below skip its use.
                            VariablesNominaTrabajador variablehorasexcedentes = NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && v.Concepto == "HorasExcedentes").FirstOrDefault();
                            VariablesNominaTrabajador variablehorasclub = NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && v.Concepto == "HorasClub").FirstOrDefault();
                            Percepciones_stPlantillaNominaPercepciones hayhorasexcedendetesplantilla = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO HORAS EXCEDENTE").FirstOrDefault();
                            VariablesNominaTrabajador variablehorassemana = NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.Concepto == "HorasSemanaMes" && v.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                            // Starts as the perception row with category id 0; it is only ever
                            // tested for null, to decide whether HorasExcedentes joins the
                            // divisor.
                            PercepcionesNominaTrabajador percepcione = NominaTrabajador.ListaPercepcionesTrabajadores.Where(w => w.IdConvenioLaboralTrabajadorCategoria == 0).FirstOrDefault();

                            if (hayhorasexcedendetesplantilla != null)
                            {
                                // When the template has SUELDO HORAS EXCEDENTE, the gate becomes
                                // that perception for this category, and it is null if the worker
                                // has no such row.
                                percepcione = NominaTrabajador.ListaPercepcionesTrabajadores.Where(w => w.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && w.IdPlantillaNominaPercepcion == hayhorasexcedendetesplantilla.IdPlantillaNominaPercepcion).FirstOrDefault();
                            }

                            // Ids of template perceptions whose name contains SUELDO but not CLUB.
                            // SUELDO HORAS EXCEDENTE also matches, so its amount is part of
                            // sueldo.
                            List<short> sueldopercep = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion.Contains("SUELDO") && !(x.Percepciones_ctPercepcion.Percepcion.Contains("CLUB"))).Select(c => c.IdPlantillaNominaPercepcion).ToList();

                            // The CLUB salary set, summed into sueldohorasclub, feeds only the
                            // club branch.
                            List<short> sueldopercephoraclub = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion.Contains("SUELDO") && x.Percepciones_ctPercepcion.Percepcion.Contains("CLUB")).Select(c => c.IdPlantillaNominaPercepcion).ToList();


                            decimal sueldo = NominaTrabajador.ListaPercepcionesTrabajadores.Where(w => w.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && sueldopercep.Contains(w.IdPlantillaNominaPercepcion)).Sum(z => z.Importe);
                            decimal sueldohorasclub = NominaTrabajador.ListaPercepcionesTrabajadores.Where(w => w.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && sueldopercephoraclub.Contains(w.IdPlantillaNominaPercepcion)).Sum(z => z.Importe);

                            // Material amounts, excluding any CLUB perception, are prorated with
                            // the same hours and divisor as the salary.
                            List<short> materialpercep = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion.Contains("MATERIAL") && !(x.Percepciones_ctPercepcion.Percepcion.Contains("CLUB"))).Select(c => c.IdPlantillaNominaPercepcion).ToList();
                            decimal materialperce = NominaTrabajador.ListaPercepcionesTrabajadores.Where(w => w.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && materialpercep.Contains(w.IdPlantillaNominaPercepcion)).Sum(z => z.Importe);

                            decimal sueldopl, sueldototal;
                            sueldopl = 0; sueldototal = 0;
                            // A zero or negative sum leaves sueldopl at 0, which makes the FALTA
                            // SUELDO amount 0.
                            if (sueldo > 0)
                            {
                                sueldopl = sueldo;
                            }
                            sueldototal = 0;
                            // The divisor is HorasSemanaMes plus HorasExcedentes when the gate
                            // perception exists, e.g. 20 and 4 give 24. Without a positive
                            // HorasSemanaMes it stays 0 and the non-club branch is skipped.
                            if (variablehorassemana != null)
                            {
                                if (variablehorassemana.Importe > 0)
                                {
                                    sueldototal = variablehorassemana.Importe;
                                    if (percepcione != null)
                                    {
                                        if (variablehorasexcedentes != null)
                                            sueldototal += variablehorasexcedentes.Importe;
                                    }
                                }
                            }

                            // This filters by the current category, so each category contributes
                            // only its own incidents. Each resulting amount is tagged with the
                            // current category id.
                            List<IncidenciaPermiso_stIncidenciaTrabajador> inciden = NominaTrabajador.IncidenciaTrabajador.Where(s => s.Convenios_stConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Catalogos_ctTipoIncidencia.Incidencia.Contains("FALTA") && s.AñoParaNomina == NominaTrabajador.Nomina_stNomina.Año && s.QuincenaParaNomina == NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes).OrderBy(g => g.FechaInicio).ToList();
                            // Incidents are taken in start-date order, but each is priced on its
                            // own, so order only affects the order of added rows.
                            foreach (IncidenciaPermiso_stIncidenciaTrabajador falta in inciden)
                            {
                                // Fresh objects per incident, so each added row keeps its own
                                // incident id.
                                FaltasTrabajador faltasueldo = new FaltasTrabajador();
                                FaltasTrabajador faltasueldoclub = new FaltasTrabajador();
                                FaltasTrabajador materialderdidacticopl = new FaltasTrabajador();
                                // The length of the absence only adds to the day count; the
                                // amount depends only on falta.Horas. A missing FechaTermino
                                // counts as the start date.
                                Dias = falta.FechaTermino.GetValueOrDefault(falta.FechaInicio) - falta.FechaInicio;
                                // Inclusive count: an end equal to the start adds 1, and an end
                                // two days after the start adds 3. Days from every incident, club
                                // ones included, accumulate.
                                DiasFaltas += Dias.Days + 1;
                                // Overwritten on each pass, so only the current incident's hours
                                // are used.
                                HorasFaltaTrabajador = falta.Horas;
                                // Incident names containing both FALTA and CLUB go to the club
                                // branch; every other FALTA incident goes to salary and material.
                                if (falta.Catalogos_ctTipoIncidencia.Incidencia.Contains("CLUB"))
                                {
                                    if (variablehorasclub != null && variablehorasclub.Importe > 0)
                                    {
                                        // Example: sueldohorasclub 1000, 2 hours and HorasClub 10
                                        // give 1000*2/10/2 = 100. The HorasClub > 0 check above
                                        // prevents division by zero.
                                        faltasueldoclub.Importe = (sueldohorasclub * HorasFaltaTrabajador) / variablehorasclub.Importe / 2;
                                        faltasueldoclub.IdIncidenciaTrabajador = falta.IdIncidenciaTrabajador;
                                        // The template must define this deduction, because
                                        // FirstOrDefault returning null would throw on
                                        // .IdDeduccion. The same applies to FALTA SUELDO
                                        // below.
                                        faltasueldoclub.IdDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA HORAS CLUB").FirstOrDefault().IdDeduccion;
                                        faltasueldoclub.Deduccion = "FALTA HORAS CLUB";
                                        faltasueldoclub.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                        // Zero or negative club amounts are dropped.
                                        if (faltasueldoclub.Importe > 0)
                                            NominaTrabajador.ListaFaltasTrabajador.Add(faltasueldoclub);
                                    }
                                }
                                else
                                {
                                    // Prevents division by zero; with no divisor neither salary
                                    // nor material is deducted for this incident.
                                    if (sueldototal > 0)
                                    {
                                        // Example: sueldopl 4000, 3 hours and sueldototal 20 give
                                        // 4000*3/20/2 = 300. Unlike the club and material rows,
                                        // this row is added even when its amount is 0.
                                        faltasueldo.Importe = (sueldopl * HorasFaltaTrabajador) / sueldototal / 2;//Quité la variable de horas excedentes porque no se aplicará en docentes
                                        faltasueldo.IdIncidenciaTrabajador = falta.IdIncidenciaTrabajador;
                                        faltasueldo.IdDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA SUELDO").FirstOrDefault().IdDeduccion;
                                        faltasueldo.Deduccion = "FALTA SUELDO";
                                        faltasueldo.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                        NominaTrabajador.ListaFaltasTrabajador.Add(faltasueldo);

                                        // Same proration with the material sum, e.g. 500*3/20/2 =
                                        // 37.5.
                                        materialderdidacticopl.Importe = (materialperce * HorasFaltaTrabajador) / sueldototal / 2;
                                        materialderdidacticopl.IdIncidenciaTrabajador = falta.IdIncidenciaTrabajador;
                                        // Select before FirstOrDefault yields id 0 instead of
                                        // throwing when the deduction is absent; the Any check
                                        // below then keeps such a row out of the list.
                                        materialderdidacticopl.IdDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA AYUDA PARA MATERIAL DIDÁCTICO DOCENTE").Select(x => x.IdDeduccion).FirstOrDefault();
                                        materialderdidacticopl.Deduccion = "FALTA AYUDA PARA MATERIAL DIDÁCTICO DOCENTE";
                                        materialderdidacticopl.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                        if (materialderdidacticopl.Importe > 0 && NominaTrabajador.PlantillaNominaDeducciones.Any(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA AYUDA PARA MATERIAL DIDÁCTICO DOCENTE"))
                                            NominaTrabajador.ListaFaltasTrabajador.Add(materialderdidacticopl);
                                    }
                                }
                            }

                            decimal IncidenciaTotalSueldo;
                            // The sums are filtered by this category id, so rows added by calls
                            // for other categories are not counted again here.
                            IncidenciaTotalSueldo = GuardaFalta(ref NominaTrabajador, ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria, "FALTA SUELDO");
                            IncidenciaTotalSueldo += GuardaFalta(ref NominaTrabajador, ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria, "FALTA AYUDA PARA MATERIAL DIDÁCTICO DOCENTE");
                            // Looked up per category, so each category keeps its own day total.
                            VariablesNominaTrabajador totalfaltas = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "TOTAL_FALTAS_QNA" && x.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                            if (totalfaltas != null)
                            {
                                // Days of absence, as in the other absence rules. An existing
                                // TOTAL_FALTAS_QNA variable grows by them on each run for this
                                // category.
                                totalfaltas.Importe += DiasFaltas;
                            }
                            else
                            {
                                // On the first run for this category the variable is created with
                                // this call's day count.
                                VariablesNominaTrabajador vntsueldo = new VariablesNominaTrabajador();
                                vntsueldo.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                vntsueldo.Concepto = "TOTAL_FALTAS_QNA";
                                vntsueldo.Importe = DiasFaltas;
                                NominaTrabajador.ListaVariablesNominaTrabajador.Add(vntsueldo);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sums the category's FaltasTrabajador rows for one deduction name and, when the total is
        /// positive, appends a single deduction for it that is shown on the receipt. It returns the
        /// sum either way, and 0 when nothing matches.
        /// </summary>
        private decimal GuardaFalta(ref Nomina_stNominaTrabajador NominaTrabajador, int IdConvenioLaboralTrabajadorCategoria, String incidencia)
        {
            DeduccionesNominaTrabajador deduc = new DeduccionesNominaTrabajador();
            // Example: two incidents priced 300 and 150 produce one deduction of 450 rather than
            // two rows.
            decimal IncidenciaTotal = NominaTrabajador.ListaFaltasTrabajador.Where(a => a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria && a.Deduccion == incidencia).Sum(s => s.Importe);
            if (IncidenciaTotal > 0)
            {
                deduc.EsImprimibleRecibo = true;
                deduc.IdConvenioLaboralTrabajadorCategoria = IdConvenioLaboralTrabajadorCategoria;
                deduc.IdNomina = NominaTrabajador.Nomina.IdNomina;
                // For a positive total this lookup finds an entry: FALTA SUELDO is guaranteed by
                // the gate in Calcular, and material rows exist only when the template has that
                // deduction.
                deduc.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == incidencia).FirstOrDefault().IdPlantillaNominaDeduccion;
                deduc.Importe = IncidenciaTotal;
                if (deduc.Importe > 0)
                    NominaTrabajador.ListaDeduccionesTrabajadores.Add(deduc);
            }
            return IncidenciaTotal;
        }
    }
}
