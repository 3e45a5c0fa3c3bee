/*
 * Builds earnings lines for one worker on a payroll run from that worker's custom earnings
 * records, by adding new entries to the lists held on NominaTrabajador. Only the four-argument
 * Calcular does any work, and the per argument picks one of two modes. When per is
 * "INCAPACIDADES", the one template earning named by concepto is prorated by days worked and added
 * to ListaPercepcionesTrabajadoresCCTIMSS, unless a matching line is already there. In any other
 * mode, every custom record tied to this run's template is checked against the template's rules
 * and a date window. Each record that passes is added to the viaticos list or to the regular
 * earnings list.
 */
using Nova.Models.Calculos;
using Nova.Models.Calculos.Percepciones;
using Nova.Models.Nomina;
using System;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Percepciones
{
    /// <summary>
    /// Implements IPercepcionBehavior, but the string-per overload is the only one that does
    /// anything; the other two throw.
    /// </summary>
    public class PercepcionPersonalizada : IPercepcionBehavior
    {
        /// <summary>
        /// Returns nothing and only appends to NominaTrabajador's lists; concepto is used only in
        /// the "INCAPACIDADES" mode.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null, string concepto = null)
        {
            // Finds this category's DIASLABORADOS variable. Only the regular branch checks it for
            // null; the INCAPACIDADES branch reads it again and dereferences it directly, so in
            // that mode the variable must exist.
            var diasLaboradosAux = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "DIASLABORADOS").FirstOrDefault();
            if (per == "INCAPACIDADES")
            {
                var diasLaborados = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "DIASLABORADOS").FirstOrDefault().Importe;
                PercepcionesNominaTrabajador percepcionTrabajador = new PercepcionesNominaTrabajador();
                percepcionTrabajador.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                percepcionTrabajador.IdNomina = NominaTrabajador.IdNomina;
                // Finds the template row whose earning name equals concepto; if there is none,
                // nothing is added.
                var existeper = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Percepciones_ctPercepcion.Percepcion == concepto).FirstOrDefault();
                if (existeper != null)
                {
                    // Skips the work when the CCT IMSS list already holds a line for this template
                    // row and category, so repeated calls do not duplicate it.
                    if (NominaTrabajador.ListaPercepcionesTrabajadoresCCTIMSS.Where(a => a.IdPlantillaNominaPercepcion == existeper.IdPlantillaNominaPercepcion && a.IdConvenioLaboralTrabajadorCategoria == (ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria)).FirstOrDefault() == null)
                    {
                        percepcionTrabajador.IdPlantillaNominaPercepcion = existeper.IdPlantillaNominaPercepcion;
                        percepcionTrabajador.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Percepciones_ctPercepcion.Percepcion == concepto).FirstOrDefault().IdPlantillaNominaPercepcion;
                        percepcionTrabajador.IdPercepcion = existeper.IdPercepcion;
                        percepcionTrabajador.Percepcion = existeper.Percepciones_ctPercepcion.Percepcion;
                        // Takes the first custom record that matches the earning, this run's
                        // template and this category; with none, nothing is added.
                        var PercepcionPer = NominaTrabajador.PercepcionPersonalizada.Where(a => a.IdPercepcion == existeper.IdPercepcion && a.IdPlantillaNomina == NominaTrabajador.Nomina_stNomina.IdPlantillaNomina && a.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                        if (PercepcionPer != null)
                        {
                            // z is true when the record covers the run. If an end date is set, the
                            // record must start on or before the run start and end on or after the
                            // run end. For example, a run from the 1st to the 15th and a record
                            // ending on the 10th gives false. With no end date, only the start
                            // check below applies.
                            bool z = true;
                            if (PercepcionPer.FechaTermino != null)
                            {
                                if (PercepcionPer.FechaInicioPercepcion <= NominaTrabajador.Nomina.FechaInicio && PercepcionPer.FechaTermino >= NominaTrabajador.Nomina.FechaTermino)
                                    z = true;
                                else
                                    z = false;
                            }
                            if (PercepcionPer.FechaInicioPercepcion <= NominaTrabajador.Nomina.FechaInicio && z == true)
                            {
                                // Amount is scaled by days worked over the payroll days, as in the
                                // regular mode. Example: 1500 with 10 of 15 days gives 1000.
                                percepcionTrabajador.Importe = (diasLaborados * PercepcionPer.Importe) / (decimal)NominaTrabajador.DiasNomina;
                                // The taxable, social-welfare and special-treatment flags are
                                // copied from the catalog earning on the matching template row.
                                percepcionTrabajador.EsGrabable = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Percepciones_ctPercepcion.Percepcion == concepto).FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                percepcionTrabajador.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Percepciones_ctPercepcion.Percepcion == concepto).FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                                percepcionTrabajador.TratamientoEspecialIncapacidadesSueldoIsr = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Percepciones_ctPercepcion.Percepcion == concepto).FirstOrDefault().Percepciones_ctPercepcion.TratamientoEspecialIncapacidadesSueldoIsr;

                                // A second duplicate check, which also matches on the earning
                                // name; the line is added only if no such entry exists.
                                PercepcionesNominaTrabajador percepcionTrabajador1 = NominaTrabajador.ListaPercepcionesTrabajadoresCCTIMSS.Where(z1 => z1.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && z1.IdPlantillaNominaPercepcion == existeper.IdPlantillaNominaPercepcion && z1.Percepcion == existeper.Percepciones_ctPercepcion.Percepcion).FirstOrDefault();
                                if (percepcionTrabajador1 == null)
                                    NominaTrabajador.ListaPercepcionesTrabajadoresCCTIMSS.Add(percepcionTrabajador);
                            }
                        }
                    }
                }
            }
            else
            {
                // In regular mode, a worker with no DIASLABORADOS variable gets no custom earnings
                // at all.
                if (diasLaboradosAux != null)
                {
                    var diasLaborados = diasLaboradosAux.Importe;
                    // ToList takes a snapshot of the matching records. A record with no template
                    // passes this filter only when the run's template is also null, and the next
                    // check then skips it.
                    foreach (var item in NominaTrabajador.PercepcionPersonalizada.Where(a => ((a.IdPlantillaNomina ?? null) == NominaTrabajador.Nomina_stNomina.IdPlantillaNomina)).ToList())
                    {
                        if (item.IdPlantillaNomina != null)
                        {
                            // Finds this earning's row on the run's template; without that row the
                            // record is ignored.
                            var plantillaPercepcionTrabajador = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.IdPlantillaNomina == NominaTrabajador.Nomina.IdPlantillaNomina && x.Percepciones_ctPercepcion.IdPercepcion == item.IdPercepcion).FirstOrDefault();
                            if (plantillaPercepcionTrabajador != null)
                            {
                                // entro1 gathers the reasons to include a record whose template
                                // row has Calcular off.
                                bool entro1 = false;
                                // "AJUSTE" and "DEVOLUCIÓN" lines are included only when their
                                // Concepto names an earning or a deduction on this run's template.
                                // A match marks only this entry; the shared template row is left
                                // unchanged, so later entries are not affected.
                                if (plantillaPercepcionTrabajador.Percepciones_ctPercepcion.Percepcion == "AJUSTE" || plantillaPercepcionTrabajador.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN")
                                {
                                    var ajusteNovaDO = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.IdPlantillaNomina == NominaTrabajador.Nomina.IdPlantillaNomina && x.Percepciones_ctPercepcion.Percepcion == item.Concepto).FirstOrDefault();
                                    var ajusteNovaDO1 = NominaTrabajador.PlantillaNominaDeduccionesRelacionLaboral.Where(x => x.IdPlantillaNomina == NominaTrabajador.Nomina.IdPlantillaNomina && x.Deducciones_ctDeduccion.Deduccion == item.Concepto).FirstOrDefault();
                                    if (ajusteNovaDO != null || ajusteNovaDO1 != null)
                                    {
                                        entro1 = true;
                                    }
                                }
                                else if (plantillaPercepcionTrabajador.Calcular)
                                {
                                    entro1 = true;
                                }
                                // Diferencia
                                else if (plantillaPercepcionTrabajador.Percepciones_ctPercepcion.Percepcion == "DIFERENCIA")
                                {
                                    entro1 = true;
                                }

                                // On-request templates whose name contains "PARTES PROPORCIONALES"
                                // include every record that got this far, including AJUSTE and
                                // DEVOLUCIÓN lines that found no match.
                                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.CalculoPorSolicitud && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("PARTES PROPORCIONALES"))
                                {
                                    entro1 = true;
                                }


                                // Final gate: either Calcular is on, or a reason was found and the
                                // row belongs to the run's template.
                                if (plantillaPercepcionTrabajador.Calcular || (entro1 && plantillaPercepcionTrabajador.IdPlantillaNomina == NominaTrabajador.Nomina_stNomina.IdPlantillaNomina))
                                {
                                    // The same coverage rule as in the INCAPACIDADES branch: an
                                    // end date, if set, must reach the run end.
                                    bool z = true;
                                    if (item.FechaTermino != null)
                                    {
                                        if (item.FechaInicioPercepcion <= NominaTrabajador.Nomina.FechaInicio && item.FechaTermino >= NominaTrabajador.Nomina.FechaTermino)
                                            z = true;
                                        else
                                            z = false;
                                    }
                                    if (item.FechaInicioPercepcion <= NominaTrabajador.Nomina.FechaInicio && z == true)
                                    {
                                        PercepcionesNominaTrabajador percepcionTrabajador = new PercepcionesNominaTrabajador();
                                        percepcionTrabajador.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                        percepcionTrabajador.IdNomina = NominaTrabajador.IdNomina;

                                        // These lookups use PlantillaNominaPercepciones and
                                        // dereference FirstOrDefault, so the earning must be on
                                        // that list. The taxable flag is looked up by name, the
                                        // other flags by id.
                                        percepcionTrabajador.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.IdPercepcion == item.IdPercepcion).FirstOrDefault().IdPlantillaNominaPercepcion;
                                        percepcionTrabajador.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == item.Percepciones_ctPercepcion.Percepcion).FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                        // Only GASTO ADMINISTRATIVO is prorated, dividing before
                                        // multiplying: 3000 over 15 days with 10 worked gives
                                        // 2000. Every other earning is paid at its full amount.
                                        if (item.Percepciones_ctPercepcion.Percepcion.Contains("GASTO ADMINISTRATIVO"))
                                        {
                                            percepcionTrabajador.Importe = (item.Importe/ (decimal) NominaTrabajador.DiasNomina) * diasLaborados;
                                        }
                                        else
                                            percepcionTrabajador.Importe = item.Importe;
                                        percepcionTrabajador.Tipo = "NORMAL";
                                        // Value throws if the catalog's EsVariable is null.
                                        percepcionTrabajador.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.IdPercepcion == item.IdPercepcion).FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                                        percepcionTrabajador.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.IdPercepcion == item.IdPercepcion).FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                                        percepcionTrabajador.IdPercepcion = item.IdPercepcion;
                                        // Concepto is copied only when it is non-empty; otherwise
                                        // the new line keeps its default.
                                        if (item.Concepto != null)
                                            if (item.Concepto != "")
                                                percepcionTrabajador.Concepto = item.Concepto;

                                        // This mode has no duplicate check, so each call adds one
                                        // line per qualifying record. VIÁTICOS lines go to their
                                        // own list.
                                        if (item.Percepciones_ctPercepcion.Percepcion == "VIÁTICOS")
                                            NominaTrabajador.ListaPercepcionesTrabajadoresViaticos.Add(percepcionTrabajador);
                                        else
                                            NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcionTrabajador);
                                    }


                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Not supported; callers must use the overload that takes concepto.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The explicit interface form with Ajuste is also not supported and throws.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
            throw new NotSupportedException();
        }
    }
}
