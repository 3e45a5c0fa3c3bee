/*
 * Refunds absences against the payroll template's own earnings. For every absence refund on the
 * worker, it can add up to three earnings: salary, transport aid and efficiency in the work, each
 * only when the template holds that earning. The salary part uses the same
 * minimum-hours-times-hourly-cost formula as DevolucionFaltas. The other two take the template
 * amount divided by 15 for each absent day. No template-name check applies, a missing hourly cost
 * skips only the salary part, and each earning takes its template id and flags from its own
 * template entry.
 */
using Nova.Models.Nomina;
using Seguridad;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nova.Models.Calculos.Percepciones
{
    /// <summary>
    /// Runs through IDeduccionBehavior.Calcular and works only by appending to
    /// NominaTrabajador.ListaPercepcionesTrabajadores.
    /// </summary>
    public class DevolucionFaltasBase : IDeduccionBehavior
    {
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
            // This is the divisor that turns a template amount into a per-day amount for the
            // transport-aid and efficiency refunds.
            int decenasSueldo = 15;
            TimeSpan diferencia;
            int numeroDiasFalta = 0, sumaFaltas = 0;
            List<IncidenciaPermiso_stIncidenciaTrabajador> devoluciones = NominaTrabajador.DevolucionesFaltasTrabajador.ToList();

            // The first cost entry for the agreement's category is used; when none matches, only
            // the salary refund is skipped, while the other two still run.
            var eficienciaPorHora = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria)
                                                              .FirstOrDefault();

            // Each pass builds fresh records, so several absences add separate earnings rather
            // than one summed amount.
            foreach (var devol in devoluciones)
            {

                PercepcionesNominaTrabajador perNomTraSueldo = new PercepcionesNominaTrabajador();
                PercepcionesNominaTrabajador perNomTraViaticos = new PercepcionesNominaTrabajador();
                PercepcionesNominaTrabajador perNomTraEficiencia = new PercepcionesNominaTrabajador();

                diferencia = devol.FechaTermino.Value - devol.FechaInicio;
                // Both end dates count: a single-day absence with equal dates gives 0 + 1 = 1 day.
                numeroDiasFalta = Convert.ToInt32(diferencia.TotalDays) + 1;
                sumaFaltas += numeroDiasFalta;

                //SUELDO
                var perPlanNomSueldo = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO").FirstOrDefault();
                // Both the template's "SUELDO" earning and a cost entry are needed, since the
                // amount uses the cost entry and the id and flags come from the template entry.
                if (perPlanNomSueldo != null && eficienciaPorHora != null)
                {
                    // Example: 8 minimum hours × hourly cost 50 × 2 absent days = 800.
                    perNomTraSueldo.Importe = (decimal)eficienciaPorHora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo * eficienciaPorHora.CostoPorHora * numeroDiasFalta;
                    perNomTraSueldo.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    perNomTraSueldo.IdNomina = NominaTrabajador.IdNomina;
                    perNomTraSueldo.IdPlantillaNominaPercepcion = perPlanNomSueldo.IdPlantillaNominaPercepcion;
                    perNomTraSueldo.EsDevolucionFaltas = true;
                    perNomTraSueldo.Tipo = "NORMAL";
                    perNomTraSueldo.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                    perNomTraSueldo.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                    perNomTraSueldo.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;

                    NominaTrabajador.ListaPercepcionesTrabajadores.Add(perNomTraSueldo);
                }

                //VIATICOS
                var perPlanNomViaticos = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA TRANSPORTE").FirstOrDefault();
                if (perPlanNomViaticos != null)
                {
                    // The per-day transport aid is the template amount over 15; for example, an
                    // amount of 300 gives 20 per day.
                    decimal? ImporteFaltaViaticos = (decimal?)(NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA TRANSPORTE").FirstOrDefault().Importe / decenasSueldo);

                    // .Value requires the template amount to be present, since a null quotient
                    // throws InvalidOperationException; continuing the example, 20 × 3 days = 60.
                    perNomTraViaticos.Importe = ImporteFaltaViaticos.Value * numeroDiasFalta;
                    perNomTraViaticos.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    perNomTraViaticos.IdNomina = NominaTrabajador.IdNomina;
                    perNomTraViaticos.IdPlantillaNominaPercepcion = perPlanNomViaticos.IdPlantillaNominaPercepcion;
                    perNomTraViaticos.EsDevolucionFaltas = true;
                    perNomTraViaticos.Tipo = "NORMAL";
                    perNomTraViaticos.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA TRANSPORTE").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                    perNomTraViaticos.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA TRANSPORTE").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                    perNomTraViaticos.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA TRANSPORTE").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;

                    NominaTrabajador.ListaPercepcionesTrabajadores.Add(perNomTraViaticos);
                }

                //EFICIENCIA EN EL TRABAJO
                var perPlanNomEficiencia = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "EFICIENCIA EN EL TRABAJO").FirstOrDefault();
                if (perPlanNomEficiencia != null)
                {
                    // The efficiency refund is prorated the same way: template amount over 15 per
                    // absent day.
                    decimal? ImporteFaltaEficiencia = (decimal?)(NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "EFICIENCIA EN EL TRABAJO").FirstOrDefault().Importe / decenasSueldo);

                    // Example: a template amount of 450 gives 30 per day, and 2 absent days give
                    // 60.
                    perNomTraEficiencia.Importe = ImporteFaltaEficiencia.Value * numeroDiasFalta;
                    perNomTraEficiencia.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    perNomTraEficiencia.IdNomina = NominaTrabajador.IdNomina;
                    perNomTraEficiencia.IdPlantillaNominaPercepcion = perPlanNomEficiencia.IdPlantillaNominaPercepcion;
                    perNomTraEficiencia.EsDevolucionFaltas = true;
                    perNomTraEficiencia.Tipo = "NORMAL";
                    perNomTraEficiencia.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "EFICIENCIA EN EL TRABAJO").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                    perNomTraEficiencia.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "EFICIENCIA EN EL TRABAJO").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                    perNomTraEficiencia.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "EFICIENCIA EN EL TRABAJO").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;

                    // Within one absence, records are appended in a fixed order: salary, then
                    // transport aid, then efficiency.
                    NominaTrabajador.ListaPercepcionesTrabajadores.Add(perNomTraEficiencia);
                }
            }
        }

    }
}
