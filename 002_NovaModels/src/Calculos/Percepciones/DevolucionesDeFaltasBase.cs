/*
 * Refunds earnings lost to absences for one category assignment, and only on payroll templates
 * whose name contains SUELDO. Each absence-refund record gives an inclusive day count. For that
 * count the method computes refunds of efficiency, transport aid, quinquenio and base salary, each
 * depending on which concepts the template carries and whether an hourly-cost record matched the
 * category. ConfigurarPercepcion files every refund under the DEVOLUCIÓN FALTA template entry and
 * records the source concept's name. ActualizarOAgregarPercepcion then adds the amount to a
 * matching existing line or appends a new one. The quinquenio refund reads the worker's existing
 * quinquenio line, so it appears only if that earning was already added to the list.
 */
using System;
using System.Linq;

namespace Nova.Models.Calculos.Percepciones
{
    public class DevolucionesDeFaltasBase : IDeduccionBehavior
    {
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
            TimeSpan ts;
            int diasIncidencias = 0;
            int DiasIncidenciasTotal = 0;

            // The substring test is case-sensitive, and any other template leaves the earnings
            // list untouched.
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("SUELDO"))
            {
                var DevolucionesFalta = NominaTrabajador.DevolucionesFaltasTrabajador.ToList();
                var diaslaboradosporcct = NominaTrabajador.ListaVariablesNominaTrabajador
                                    .FirstOrDefault(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "DIASLABORADOS")?.Importe ?? 0;
                // Categoria can be null when no current hourly cost matches the category, and the
                // sums below that read it are then skipped.
                var Categoria = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.FirstOrDefault(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria);

                foreach (var incidencia in DevolucionesFalta)
                {
                    // A fixed 15-day divisor turns per-period amounts into a daily rate.
                    int diasplantilla = 15;
                    // Both dates must be set, because casting a null difference to TimeSpan throws
                    // InvalidOperationException.
                    ts = (TimeSpan)(incidencia.FechaTermino - incidencia.FechaInicio);
                    // The count is inclusive: a range from the 3rd to the 5th has TotalDays 2,
                    // which gives 3 days. A fractional TotalDays from time-of-day parts is rounded
                    // to the nearest whole number.
                    diasIncidencias = Convert.ToInt32(ts.TotalDays) + 1;
                    // This total accumulates across records, while diasIncidencias holds only the
                    // current record's days.
                    DiasIncidenciasTotal += diasIncidencias;

                    // EFICIENCIA EN EL TRABAJO
                    if (Categoria != null && NominaTrabajador.PlantillaNominaPercepciones.Any(x => x.Percepciones_ctPercepcion.Percepcion == "EFICIENCIA EN EL TRABAJO"))
                    {
                        var percepcionEficiencia = new Nova.Models.Nomina.PercepcionesNominaTrabajador();
                        // With fewer than 15 days worked, the daily amount is prorated by days
                        // worked. For example, cost 5, 10 days, 8 maximum hours and 2 absence days
                        // give 5*10*8/15*2 = 53.33…, and the result is left unrounded.
                        if (diaslaboradosporcct < 15)
                        {
                            percepcionEficiencia.Importe = (Categoria.CostoEficienciaJornada * diaslaboradosporcct * Categoria.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo / diasplantilla) * diasIncidencias;
                        }
                        else
                        {
                            var bajasPorRenuncia = NominaTrabajador.BajasPorRenunciasEnlaQuincena
                                .FirstOrDefault(a => a.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria);

                            // Because && binds tighter than ||, the proration applies when there
                            // is a resignation this fortnight, or the assignment ends before the
                            // payroll does, or the assignment starts exactly one day after the
                            // payroll starts.
                            if (bajasPorRenuncia != null || (ConvenioLaboralTrabajadorCategoria.FechaTermino != null && ConvenioLaboralTrabajadorCategoria.FechaTermino < NominaTrabajador.Nomina_stNomina.FechaTermino || NominaTrabajador.Nomina_stNomina.FechaInicio.AddDays(1) == ConvenioLaboralTrabajadorCategoria.FechaInicio))
                            {
                                percepcionEficiencia.Importe = Categoria.CostoEficienciaJornada * diaslaboradosporcct * Categoria.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo / diasplantilla * diasIncidencias;
                            }
                            else
                            {
                                // The 15s cancel, so this is cost times maximum hours per absence
                                // day. For example, 5*8*2 = 80.
                                percepcionEficiencia.Importe = Categoria.CostoEficienciaJornada * diasplantilla * Categoria.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo / diasplantilla * diasIncidencias;
                            }
                        }
                        ConfigurarPercepcion(percepcionEficiencia, ConvenioLaboralTrabajadorCategoria, NominaTrabajador, "EFICIENCIA EN EL TRABAJO");
                        ActualizarOAgregarPercepcion(NominaTrabajador, percepcionEficiencia);
                    }

                    // AYUDA PARA TRANSPORTE
                    if (Categoria != null && NominaTrabajador.PlantillaNominaPercepciones.Any(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA TRANSPORTE"))
                    {
                        var percepcionAyudaTransporte = new Nova.Models.Nomina.PercepcionesNominaTrabajador();
                        if (diaslaboradosporcct < 15)
                        {
                            // Follows the same proration rules as the efficiency refund, and a
                            // null transport cost counts as zero.
                            percepcionAyudaTransporte.Importe = ((Categoria.CostoAyudaTransporte ?? 0) * diaslaboradosporcct * Categoria.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo / diasplantilla) * diasIncidencias;
                        }
                        else
                        {
                            var bajasPorRenuncia = NominaTrabajador.BajasPorRenunciasEnlaQuincena
                                .FirstOrDefault(a => a.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria);

                            if (bajasPorRenuncia != null || (ConvenioLaboralTrabajadorCategoria.FechaTermino != null && ConvenioLaboralTrabajadorCategoria.FechaTermino < NominaTrabajador.Nomina_stNomina.FechaTermino || NominaTrabajador.Nomina_stNomina.FechaInicio.AddDays(1) == ConvenioLaboralTrabajadorCategoria.FechaInicio))
                            {
                                percepcionAyudaTransporte.Importe = (Categoria.CostoAyudaTransporte ?? 0) * diaslaboradosporcct * Categoria.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo / diasplantilla * diasIncidencias;
                            }
                            else
                            {
                                percepcionAyudaTransporte.Importe = (Categoria.CostoAyudaTransporte ?? 0) * diasplantilla * Categoria.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo / diasplantilla * diasIncidencias;
                            }
                        }
                        ConfigurarPercepcion(percepcionAyudaTransporte, ConvenioLaboralTrabajadorCategoria, NominaTrabajador, "AYUDA PARA TRANSPORTE");
                        ActualizarOAgregarPercepcion(NominaTrabajador, percepcionAyudaTransporte);
                    }

                    // QUINQUENIO
                    if (NominaTrabajador.PlantillaNominaPercepciones.Any(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO"))
                    {
                        var percepcionQuinquenio = new Nova.Models.Nomina.PercepcionesNominaTrabajador();
                        var IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.FirstOrDefault(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO")
                                                            ?.IdPlantillaNominaPercepcion;
                        // Refund lines carry the DEVOLUCIÓN FALTA template id, so this lookup
                        // finds only the regular quinquenio line and never an earlier refund.
                        var QuinquenioCategoria = NominaTrabajador.ListaPercepcionesTrabajadores.FirstOrDefault(q =>
                            q.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria &&
                            q.IdPlantillaNominaPercepcion == IdPlantillaNominaPercepcion);

                        if (QuinquenioCategoria != null && diaslaboradosporcct != 0)
                        {
                            // Divides the recorded amount by days worked to get a daily rate; zero
                            // days worked skips this refund.
                            percepcionQuinquenio.Importe = (QuinquenioCategoria.Importe / diaslaboradosporcct) *  diasIncidencias;
                            ConfigurarPercepcion(percepcionQuinquenio, ConvenioLaboralTrabajadorCategoria, NominaTrabajador, "QUINQUENIO");
                            ActualizarOAgregarPercepcion(NominaTrabajador, percepcionQuinquenio);
                        }
                    }

                    // This refund runs for any non-CCT template with a matched category, whether
                    // or not a SUELDO entry exists. For example, 8 minimum hours at 20 per hour
                    // over 3 days gives 480.
                    if (Categoria != null && !NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("CCT"))
                    {
                        var percepcionSueldoBase = new Nova.Models.Nomina.PercepcionesNominaTrabajador();
                        percepcionSueldoBase.Importe = Categoria.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo * Categoria.CostoPorHora * diasIncidencias;
                        ConfigurarPercepcion(percepcionSueldoBase, ConvenioLaboralTrabajadorCategoria, NominaTrabajador, "SUELDO");
                        ActualizarOAgregarPercepcion(NominaTrabajador, percepcionSueldoBase);
                    }
                }
            }
        }

        /// <summary>
        /// The source concept's entry supplies only the display name. The template id and the tax
        /// and benefit flags all come from the DEVOLUCIÓN FALTA entry.
        /// </summary>
        private void ConfigurarPercepcion(Nova.Models.Nomina.PercepcionesNominaTrabajador percepcion, Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string conceptoPercepcion)
        {
            percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
            percepcion.IdNomina = NominaTrabajador.IdNomina;
            var plantillaPercepcion = NominaTrabajador.PlantillaNominaPercepciones
                                        .FirstOrDefault(x => x.Percepciones_ctPercepcion.Percepcion == conceptoPercepcion);

            // If the template has no DEVOLUCIÓN FALTA entry, this throws and the refund computed
            // by the caller is never stored.
            percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones
                                                    .FirstOrDefault(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN FALTA")?.IdPlantillaNominaPercepcion
                                                    ?? throw new InvalidOperationException("IdPlantillaNominaPercepcion no encontrado.");

            percepcion.EsDevolucionFaltas = true;
            percepcion.Tipo = "NORMAL";

            var percepcionConfig = NominaTrabajador.PlantillaNominaPercepciones
                                    .FirstOrDefault(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN FALTA")?
                                    .Percepciones_ctPercepcion;

            percepcion.EsGrabable = percepcionConfig?.EsGravable ?? false;
            percepcion.EsVariable = percepcionConfig?.EsVariable ?? false;
            percepcion.EsPrevisionSocial = percepcionConfig?.EsPrevisionSocial ?? false;
            // Concept is what separates refund lines that share one template id. It is empty when
            // the template lacks an entry named after the source concept, as can happen for
            // SUELDO.
            percepcion.Concepto = plantillaPercepcion?.Percepciones_ctPercepcion.Percepcion ?? "";
        }

        /// <summary>
        /// Lines are merged on assignment, template id, refund flag and concept. As a result,
        /// several absence records for the same concept add up to one line, so records of 2 and 3
        /// days yield a single transport line holding both amounts.
        /// </summary>
        private void ActualizarOAgregarPercepcion(Nomina_stNominaTrabajador NominaTrabajador, Nova.Models.Nomina.PercepcionesNominaTrabajador percepcion)
        {
            var percepcionExistente = NominaTrabajador.ListaPercepcionesTrabajadores
                                        .FirstOrDefault(p =>
                                            p.IdConvenioLaboralTrabajadorCategoria == percepcion.IdConvenioLaboralTrabajadorCategoria &&
                                            p.IdPlantillaNominaPercepcion == percepcion.IdPlantillaNominaPercepcion &&
                                            p.EsDevolucionFaltas == percepcion.EsDevolucionFaltas &&
                                            p.Concepto == percepcion.Concepto);

            if (percepcionExistente != null)
            {
                // An existing line takes the amount even when it is zero or negative.
                percepcionExistente.Importe += percepcion.Importe;
            }
            else
            {
                // A new line is created only for a positive amount, so a zero refund leaves no
                // trace.
                if(percepcion.Importe > 0)
                NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion);
            }
        }
    }
}
