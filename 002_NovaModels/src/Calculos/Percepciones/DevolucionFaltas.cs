/*
 * Refunds absences for a worker on a payroll whose template name contains "SUELDO". For every
 * absence refund recorded on the worker, it adds one salary refund earning to the worker's
 * earnings list, and for five listed categories it also adds an efficiency refund earning. Amounts
 * come from the category's current hourly cost entry, its working-day hours and the agreement's
 * DIASLABORADOS variable, with 15 as the proration divisor. Each added earning points at the
 * template's "DEVOLUCIÓN FALTA" entry and copies that entry's taxable, variable and social-welfare
 * flags. Nothing is added when no hourly cost matches the category.
 */
using Nova.Models.Nomina;
using Seguridad;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nova.Models.Calculos.Percepciones
{
    /// <summary>
    /// Runs through IDeduccionBehavior.Calcular once per worker agreement and payroll; it returns
    /// nothing and works only by appending records to
    /// NominaTrabajador.ListaPercepcionesTrabajadores.
    /// </summary>
    public class DevolucionFaltas : IDeduccionBehavior
    {
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
            // The check is a case-sensitive substring test on the template name, so any template
            // named with "SUELDO" in it qualifies; other templates get no refunds from this class.
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("SUELDO"))
            {
                TimeSpan diferencia;
                int numeroDiasFalta = 0, sumaFaltas = 0;

                // Each element is one absence period to refund, and each period produces its own
                // earnings records below.
                List<IncidenciaPermiso_stIncidenciaTrabajador> devoluciones = NominaTrabajador.DevolucionesFaltasTrabajador.ToList();

                // Days worked reported for this agreement; a missing "DIASLABORADOS" variable
                // counts as zero.
                decimal VariableDiasLaborados = NominaTrabajador.ListaVariablesNominaTrabajador
                                                                .Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria
                                                                                                                                                .IdConvenioLaboralTrabajadorCategoria &&
                                                                                s.Concepto == "DIASLABORADOS")
                                                                                .FirstOrDefault()?.Importe ?? 0;

                // When several cost entries share the agreement's category, the first one wins; it
                // supplies both the efficiency cost and the hourly salary cost.
                var eficienciaPorHora = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria)
                                                                          .FirstOrDefault();
                // Without a current hourly cost for the category there is nothing to refund.
                if (eficienciaPorHora == null)
                    return;

                foreach (var devol in devoluciones)
                {
                    PercepcionesNominaTrabajador perNomTra = new PercepcionesNominaTrabajador();
                    PercepcionesNominaTrabajador perNomTra1 = new PercepcionesNominaTrabajador();

                    int decenas = 15;
                    // FechaTermino must have a value, because .Value on an empty nullable throws
                    // InvalidOperationException.
                    diferencia = devol.FechaTermino.Value - devol.FechaInicio;
                    // Both end dates count, so an absence from the 3rd to the 5th gives 2 days of
                    // difference plus 1, which is 3 days.
                    numeroDiasFalta = Convert.ToInt32(diferencia.TotalDays) + 1;
                    sumaFaltas += numeroDiasFalta;


                    // Only these five exact category names, matched with accents and upper case,
                    // earn an efficiency refund on top of the salary refund.
                    if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "SUPERVISOR" || ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "INGENIERO EN SISTEMAS" || ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "SECRETARIA DE DIRECTOR DE ÁREA" || ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "SECRETARIA DE DIRECTOR GENERAL" || ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "COORDINADOR DE TÉCNICOS ESPECIALIZADOS")
                    {
                        Percepciones_stPlantillaNominaPercepciones perPlanNom;
                        // Fewer than 15 days worked means the worker did not cover the full
                        // period, so the refund is prorated by the days actually worked.
                        if (VariableDiasLaborados < (decimal)decenas)
                        {
                            // Example: cost 10, 10 days worked, 8 maximum hours and 2 absent days
                            // gives 10 × 10 × 8 / 15 × 2 ≈ 106.67.
                            perNomTra1.Importe = eficienciaPorHora.CostoEficienciaJornada * VariableDiasLaborados * (decimal)eficienciaPorHora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo / (decimal)decenas * numeroDiasFalta;
                        }
                        else
                        {

                            IncidenciaPermiso_stIncidenciaTrabajador BajaPorRenunciaWithNomina = NominaTrabajador.BajasPorRenunciasEnlaQuincena.Where(a => a.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                            // A resignation in this period for the agreement, an agreement ending
                            // before the payroll ends, or an agreement starting the day after the
                            // payroll starts all keep the prorated formula. Otherwise the 15s
                            // cancel, and cost 10, 8 hours and 2 days gives 10 × 8 × 2 = 160.
                            if (BajaPorRenunciaWithNomina != null || ConvenioLaboralTrabajadorCategoria.FechaTermino < NominaTrabajador.Nomina_stNomina.FechaTermino || NominaTrabajador.Nomina_stNomina.FechaInicio.AddDays(1) == ConvenioLaboralTrabajadorCategoria.FechaInicio)
                                perNomTra1.Importe = eficienciaPorHora.CostoEficienciaJornada * VariableDiasLaborados * (decimal)eficienciaPorHora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo / (decimal)decenas * numeroDiasFalta;
                            else
                                perNomTra1.Importe = eficienciaPorHora.CostoEficienciaJornada * (decimal)decenas * (decimal)eficienciaPorHora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo / (decimal)decenas
                                                                                                   * numeroDiasFalta;
                        }

                        perNomTra1.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        perNomTra1.IdNomina = NominaTrabajador.IdNomina;

                        // This entry only supplies the concept name and decides below whether the
                        // efficiency record is kept.
                        perPlanNom = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "EFICIENCIA EN EL TRABAJO").FirstOrDefault();

                        // The template must contain a "DEVOLUCIÓN FALTA" earning, because
                        // FirstOrDefault returning null would throw NullReferenceException here
                        // and on the flag lines.
                        perNomTra1.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN FALTA").FirstOrDefault().IdPlantillaNominaPercepcion;
                        perNomTra1.Concepto = perPlanNom?.Percepciones_ctPercepcion.Percepcion;
                        perNomTra1.EsDevolucionFaltas = true;
                        perNomTra1.Tipo = "NORMAL";
                        perNomTra1.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN FALTA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                        perNomTra1.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN FALTA").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                        perNomTra1.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN FALTA").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;

                        // Without an efficiency earning in the template there is no efficiency to
                        // refund.
                        if (perPlanNom != null)
                            NominaTrabajador.ListaPercepcionesTrabajadores.Add(perNomTra1);
                    }
                    // The salary refund is paid at minimum hours times hourly cost per absent day;
                    // for example, 8 hours × 50 × 3 days = 1200.
                    perNomTra.Importe = (decimal)eficienciaPorHora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo * eficienciaPorHora.CostoPorHora * numeroDiasFalta;
                    perNomTra.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    perNomTra.IdNomina = NominaTrabajador.IdNomina;

                    // The "SUELDO" earning gives the concept name and is dereferenced without a
                    // check, so the template must contain it.
                    Percepciones_stPlantillaNominaPercepciones perPlanNomQwe = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO").FirstOrDefault();

                    perNomTra.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN FALTA").FirstOrDefault().IdPlantillaNominaPercepcion;
                    perNomTra.Concepto = perPlanNomQwe.Percepciones_ctPercepcion.Percepcion;
                    perNomTra.EsDevolucionFaltas = true;
                    perNomTra.Tipo = "NORMAL";
                    perNomTra.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN FALTA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                    perNomTra.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN FALTA").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                    perNomTra.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN FALTA").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;

                    // The salary refund is added for every absence whatever the category, after
                    // any efficiency record for the same absence.
                    NominaTrabajador.ListaPercepcionesTrabajadores.Add(perNomTra);
                }
            }
        }
    }
}
