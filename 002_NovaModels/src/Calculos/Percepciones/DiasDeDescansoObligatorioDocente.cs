/*
 * Computes the mandatory rest day percepción for one worker category in a payroll run. Calcular
 * acts only when the payroll's QuincenaMes is "24". It first decides eligibility from the labour
 * agreement: BASE, with a seniority test for SPD relations, or CONFIANZA, limited to certain
 * categories. It then asks ObtenerDiasDescansoObligatorio for a day count for the year of the
 * payroll's end date, recounted with a licence range when the worker has a licence. The count is
 * multiplied by a daily amount taken from one of two salary lists, and the record is added to
 * ListaPercepcionesTrabajadores only when the amount is positive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nova.Models.Nomina;

namespace Nova.Models.Calculos.Percepciones
{
    public class DiasDeDescansoObligatorioDocente : IPercepcionBehavior
    {
        /// <summary>
        /// Counts rest days in a year. Each of the two fixed dates counts unless it falls inside
        /// the licence range. At most one more day is added, for the first listed variable date
        /// that lands on a Saturday or Sunday outside the range. With no licence, a year where
        /// exactly one variable date lands on a weekend gives 2 + 1 = 3, and a year where none does
        /// gives 2. The range applies only when both bounds are given, and both bounds are
        /// inclusive.
        /// </summary>
        public int ObtenerDiasDescansoObligatorio(
            int año,
            DateTime? fechaInicioLicencia = null,
            DateTime? fechaFinLicencia = null)
        {
            int dias = 0;

            var diasFijos = new List<DateTime>
            {
                new DateTime(año, 1, 1),   // Año Nuevo
                new DateTime(año, 12, 25)  // Navidad
            };

            // Variable dates only matter when they fall on a weekend; a weekday occurrence adds
            // nothing.
            var diasVariables = new List<DateTime>
            {
                new DateTime(año, 3, 8),   // 8 de marzo
                new DateTime(año, 5, 1),   // 1 de Mayo
                new DateTime(año, 5, 5),   // 5 de Mayo
                new DateTime(año, 5, 10),  // 10 de Mayo
                new DateTime(año, 5, 15),  // 15 de Mayo
                new DateTime(año, 7, 4),   // 4 de Julio
                new DateTime(año, 9, 16),  // 16 de Septiembre
                new DateTime(año, 11, 1),  // 1 de Noviembre
                new DateTime(año, 11, 2),  // 2 de Noviembre
                new DateTime(año, 11, 19)  // 19 de Noviembre
            };

            // Fijos
            foreach (var f in diasFijos)
            {
                bool ent = false;
                // If either bound is null, ent stays false and the date always counts.
                if (fechaInicioLicencia.HasValue && fechaFinLicencia.HasValue)
                    ent = f >= fechaInicioLicencia.Value && f <= fechaFinLicencia.Value;
                if (!ent)
                    dias++;
            }

            bool diaAgregado = false;
            foreach (var v in diasVariables)
            {
                // The weekday test runs before the licence check, so weekday dates are skipped
                // without looking at the range.
                bool cae = v.DayOfWeek == DayOfWeek.Saturday || v.DayOfWeek == DayOfWeek.Sunday;
                if (!cae) continue;

                bool ent = false;
                if (fechaInicioLicencia.HasValue && fechaFinLicencia.HasValue)
                    ent = v >= fechaInicioLicencia.Value && v <= fechaFinLicencia.Value;

                // The break ends the loop at the first qualifying date, so the variable list adds
                // at most one day however many dates land on weekends.
                if (cae && !ent && !diaAgregado)
                {
                    diaAgregado = true;
                    dias++;
                    break;
                }
            }

            return dias;
        }

        /// <summary>
        /// Builds and adds the mandatory rest day record for one worker category. The plantilla
        /// entry is matched by its exact percepción name. All eligibility and pricing run only when
        /// QuincenaMes is "24"; in any other period nothing is added.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            int totalDiasDescansoObligatorio = 0;


            var ppn = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DÍA DE DESCANSO OBLIGATORIO"); 
            // Percepción: DÍA DE DESCANSO OBLIGATORIO
            Percepciones_stPlantillaNominaPercepciones PlantillaNominaPercepcionDescanso = ppn.FirstOrDefault();

            if (NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes == "24")
            {

                // Eligibility flag; it stays false for any agreement other than BASE or CONFIANZA.
                bool dchoQuinquenios = false;
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral == "BASE")
                {
                    // Under BASE, a relation whose name contains "SPD" needs at least six months
                    // of seniority; any other BASE relation is eligible outright.
                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("SPD"))
                    {
                        Antiguedad antiguedadANII = NominaTrabajador.QuinquenioTrabajadorAntiguedad.SumarUnDia(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador);
                        // Any whole year passes, as does 0 years with 6 or more months; 0 years
                        // and 5 months fails.
                        if (antiguedadANII.Years > 0 || (antiguedadANII.Years == 0 && antiguedadANII.Months >= 6))
                        {
                            dchoQuinquenios = true;
                        }
                    }
                    else
                        dchoQuinquenios = true;
                }
                else
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral == "CONFIANZA")
                {
                    // Under CONFIANZA, the worker's plaza distribution and full agreement record
                    // are found by id. The checks below read both without a null test, so they
                    // must exist in those lists.
                    Plazas_stDistribucionPlazaCategoria PlazasStDistribucionPlazaCategoriaConfianza = null;
                    foreach (var item in NominaTrabajador.Plazas_stDistribucionPlazaCategoria)
                        if (item.IdDistribucionPlazaCategoria == ConvenioLaboralTrabajadorCategoria.IdDistribucionPlazaCategoria)
                            { PlazasStDistribucionPlazaCategoriaConfianza = item; break; }

                    Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria1 = null;
                    foreach (var item in NominaTrabajador.ConveniosTrabajadoresTodos)
                        if (item.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria)
                            { ConvenioLaboralTrabajadorCategoria1 = item; break; }


                    // Only entries with IdModalidadEstudio 0 can qualify, and then only the four
                    // category names below, matched exactly.
                    if (ConvenioLaboralTrabajadorCategoria1.Catalogos_ctEstructuraOrganica.IdModalidadEstudio == 0) // Tecnico especializado o Servicios integrales sí tiene derecho
                    {
                        if (PlazasStDistribucionPlazaCategoriaConfianza.Plazas_ctCategoria.Categoria == "COORDINADOR DE TÉCNICOS ESPECIALIZADOS" ||
                            PlazasStDistribucionPlazaCategoriaConfianza.Plazas_ctCategoria.Categoria == "SUPERVISOR" ||
                            PlazasStDistribucionPlazaCategoriaConfianza.Plazas_ctCategoria.Categoria == "SECRETARIA DE DIRECTOR DE ÁREA" ||
                            PlazasStDistribucionPlazaCategoriaConfianza.Plazas_ctCategoria.Categoria == "INGENIERO EN SISTEMAS")
                            dchoQuinquenios = true;
                    }
                }

                if (dchoQuinquenios)
                {
                    // Para obtener días de descanso en las licencias
                    vwLicenciasTrabajadores licenciasTrabajadoresPrimavacacional = NominaTrabajador.LicenciasTrabajadoresPrimavacacional
                        .Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();


                    // The count is first taken with no licence. It is recomputed if the worker has
                    // a record in LicenciasTrabajadoresPrimavacacional, where the first match by
                    // IdTrabajador is used.
                    totalDiasDescansoObligatorio = ObtenerDiasDescansoObligatorio(NominaTrabajador.Nomina_stNomina.FechaTermino.Year);
                    if (licenciasTrabajadoresPrimavacacional != null)
                    {
                        // The first bound passed is the day after the licence's
                        // FechaTerminoIncidencia, and the second is its FechaInicioIncidencia.
                        // FechaTerminoIncidencia is read with .Value, so it must be set.
                        totalDiasDescansoObligatorio = ObtenerDiasDescansoObligatorio(
                            NominaTrabajador.Nomina_stNomina.FechaTermino.Year,
                            licenciasTrabajadoresPrimavacacional.FechaTerminoIncidencia.Value.AddDays(1),
                            licenciasTrabajadoresPrimavacacional.FechaInicioIncidencia);
                    }
                    

                    // Costo-hora-horas para calcular el DESCANSO OBLIGATORIO del trabajador. Se toma la que corresponde a su categoría
                    Plazas_ctCostoHoraJornada costHoraActualTrabajador = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();

                    // Obtengo el costo unitario de HORAS EXTRAORDINARIAS que corresponde a la categoría del trabajador
                    decimal costoPorHora = 0;

                    // Nueva intervención 11-ABR-2019
                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("HORAS EXTRAORD"))
                    {
                        // When the plantilla name contains "HORAS EXTRAORD", the daily amount
                        // comes from the overtime salary list; otherwise it comes from the regular
                        // list. In both cases the first record for the worker's IdTrabajador is
                        // used.
                        if (NominaTrabajador.SalariosDiarioDocentesParaPrimaHorasExtras.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault() != null)
                        {
                            // Homologated categories take Importe; all others take
                            // ImporteSinMatQuin.
                            if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                                costoPorHora = NominaTrabajador.SalariosDiarioDocentesParaPrimaHorasExtras.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault().Importe;
                            else
                                costoPorHora = NominaTrabajador.SalariosDiarioDocentesParaPrimaHorasExtras.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault().ImporteSinMatQuin;
                        }
                    }
                    else
                    {
                        // If the worker has no record in the chosen list, costoPorHora stays 0.
                        if (NominaTrabajador.SalariosDiarioDocentesParaPrima.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault() != null)
                        {
                            if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                                costoPorHora = NominaTrabajador.SalariosDiarioDocentesParaPrima.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault().Importe;
                            else
                                costoPorHora = NominaTrabajador.SalariosDiarioDocentesParaPrima.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault().ImporteSinMatQuin;

                        }
                    }

                    // Importe is the daily amount times the day count, e.g. 350 × 3 = 1050.
                    // PlantillaNominaPercepcionDescanso is dereferenced here, so the plantilla
                    // must carry this percepción.
                    Nova.Models.Nomina.PercepcionesNominaTrabajador percepcionesNominaTrabajador = new PercepcionesNominaTrabajador
                    {
                        Importe = costoPorHora * totalDiasDescansoObligatorio,
                        IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria,
                        IdNomina = NominaTrabajador.IdNomina,
                        IdPlantillaNominaPercepcion = PlantillaNominaPercepcionDescanso.IdPlantillaNominaPercepcion,
                        EsGrabable = PlantillaNominaPercepcionDescanso.Percepciones_ctPercepcion.EsGravable,
                        EsImprimibleRecibo = true,
                        Tipo = "NORMAL",
                        EsPrevisionSocial = PlantillaNominaPercepcionDescanso.Percepciones_ctPercepcion.EsPrevisionSocial
                    };
                    // A zero amount, from no salary record or no days, is not added.
                    if (percepcionesNominaTrabajador.Importe > 0) NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcionesNominaTrabajador);
                }
            }
            
        }

        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)
        {
            throw new NotImplementedException();
        }

        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste = false)
        {
            throw new NotImplementedException();
        }
    }
}
