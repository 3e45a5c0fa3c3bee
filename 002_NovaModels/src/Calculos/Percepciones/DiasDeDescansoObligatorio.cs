/*
 * Pays mandatory rest days once a year, in pay period "24", to eligible workers.
 * ObtenerDiasDescansoObligatorio counts the days for a year: the two fixed dates, plus at most one
 * listed date that falls on a weekend, leaving out dates inside an optional leave range. Calcular
 * decides eligibility from the payroll's labour agreement, relation, seniority and category, and
 * gets the day count using the worker's leave record. It prices each day as a full day's pay plus
 * one fifteenth of the Quinquenio amount, and appends one line when the total is positive.
 */
using Nova.Models.Nomina;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Percepciones
{
    public class DiasDeDescansoObligatorio : IPercepcionBehavior
    {
        /// <summary>
        /// Returns 0 to 3. Each fixed date counts unless it lies inside the leave range, and the
        /// first listed date, in list order, that falls on a Saturday or Sunday outside the leave
        /// adds one more. Example: with no leave, if 8 March is a weekday but 5 May is a Sunday,
        /// the result is 3.
        /// </summary>
        public int ObtenerDiasDescansoObligatorio(int año, DateTime? fechaInicioLicencia = null, DateTime? fechaFinLicencia = null)
        {
            int diasDescanso = 0;

            // Fechas de descansos obligatorios fijos
            var fechasFijasDescanso = new List<DateTime>
            {
                new DateTime(año, 1, 1), // 1 de enero
                new DateTime(año, 12, 25) // 25 de diciembre
            };

            // Fechas de descansos obligatorios sujetos a regla de calendario
            var fechasSujetasDescanso = new List<DateTime>
            {
                new DateTime(año, 3, 8), // 8 de marzo
                new DateTime(año, 5, 1), // 1 de mayo
                new DateTime(año, 5, 5), // 5 de mayo
                new DateTime(año, 5, 10), // 10 de mayo
                new DateTime(año, 5, 15), // 15 de mayo
                new DateTime(año, 7, 4), // 4 de julio
                new DateTime(año, 9, 16), // 16 de septiembre
                new DateTime(año, 11, 1), // 1 de noviembre
                new DateTime(año, 11, 2), // 2 de noviembre
                new DateTime(año, 11, 19) // 19 de noviembre
            };

            // Contar descansos obligatorios fijos que no están dentro de una licencia
            foreach (var fecha in fechasFijasDescanso)
            {
                bool dentroDeLicencia = false;

                // The range applies only when both bounds are given, and both bounds are
                // inclusive; if either is null, every date counts.
                if (fechaInicioLicencia.HasValue && fechaFinLicencia.HasValue)
                {
                    dentroDeLicencia = fecha >= fechaInicioLicencia.Value
                                        && fecha <= fechaFinLicencia.Value;
                }

                if (!dentroDeLicencia)
                {
                    diasDescanso++;
                }
            }

            // Contar un solo descanso sujeto que caiga en fin de semana y no esté dentro de una licencia
            bool días = false;
            foreach (var fecha in fechasSujetasDescanso)
            {
                bool esFinDeSemana = fecha.DayOfWeek == DayOfWeek.Saturday || fecha.DayOfWeek == DayOfWeek.Sunday;

                // Weekday dates in the second list never add a day.
                if (esFinDeSemana == false)
                {
                    continue;
                }

                bool dentroDeLicencia = false;

                if (fechaInicioLicencia.HasValue && fechaFinLicencia.HasValue)
                {
                    dentroDeLicencia = (fecha >= fechaInicioLicencia.Value && fecha <= fechaFinLicencia.Value);
                }

                if (esFinDeSemana && !dentroDeLicencia && !días)
                {
                    días = true;
                    diasDescanso++;
                    // The break stops at the first qualifying weekend date, so this list adds at
                    // most one day however many of its dates fall on weekends.
                    break;
                }
            }

            return diasDescanso;
        }
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DÍA DE DESCANSO OBLIGATORIO").FirstOrDefault() != null)
            {
                int numeroDias = 0;
                Percepciones_stPlantillaNominaPercepciones plantilla = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DÍA DE DESCANSO OBLIGATORIO").FirstOrDefault();
                // Seniority for the eligibility tests below comes from
                // QuinquenioTrabajadorAntiguedad.SumarUnDia and is read before the period check.
                Antiguedad antiguedad = NominaTrabajador.QuinquenioTrabajadorAntiguedad.SumarUnDia(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador);
                // Only pay period "24" pays; in any other period nothing is added.
                if (NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes == "24")
                {
                    bool aplica = false;
                    // BASE workers whose relation name contains "DEFINITI" need at least six
                    // months' seniority (Years > 0, or Years == 0 with Months >= 6). Other BASE
                    // relations always qualify.
                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral == "BASE")
                    {
                        if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("DEFINITI"))
                        {
                            if (antiguedad.Years > 0 || ((antiguedad.Years == 0) && (antiguedad.Months >= 6)))
                            {
                                aplica = true;
                            }
                        }
                        else
                            aplica = true;
                    }
                    else if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral == "CONFIANZA")
                    {
                        Plazas_stDistribucionPlazaCategoria plaza = NominaTrabajador.Plazas_stDistribucionPlazaCategoria.Where(q => q.IdDistribucionPlazaCategoria == ConvenioLaboralTrabajadorCategoria.IdDistribucionPlazaCategoria).FirstOrDefault();
                        Convenios_stConvenioLaboralTrabajadorCategoria convenioTrabajadores = NominaTrabajador.ConveniosTrabajadoresTodos.Where(a => a.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                        // CONFIANZA workers qualify only with IdModalidadEstudio 0, one of the
                        // four listed categories, and the same six-month seniority. Any other
                        // agreement leaves aplica false.
                        if (convenioTrabajadores.Catalogos_ctEstructuraOrganica.IdModalidadEstudio == 0)
                        {
                            if (plaza.Plazas_ctCategoria.Categoria == "COORDINADOR DE TÉCNICOS ESPECIALIZADOS" || plaza.Plazas_ctCategoria.Categoria == "SUPERVISOR" || plaza.Plazas_ctCategoria.Categoria == "SECRETARIA DE DIRECTOR DE ÁREA" || plaza.Plazas_ctCategoria.Categoria == "INGENIERO EN SISTEMAS")
                            {
                                if (antiguedad.Years > 0 || ((antiguedad.Years == 0) && (antiguedad.Months >= 6)))
                                {
                                    aplica = true;
                                }
                            }
                        }
                    }
                    if (aplica)
                    {


                        // Only the worker's first record in LicenciasTrabajadoresPrimavacacional
                        // is used. When one exists, the day count is recomputed with bounds taken
                        // from that record's dates.
                        vwLicenciasTrabajadores licenciaTrabajadorPrima = NominaTrabajador.LicenciasTrabajadoresPrimavacacional.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                        // The year comes from the payroll's FechaTermino.
                        numeroDias = ObtenerDiasDescansoObligatorio(NominaTrabajador.Nomina_stNomina.FechaTermino.Year);
                        if (licenciaTrabajadorPrima != null)
                            numeroDias = ObtenerDiasDescansoObligatorio(NominaTrabajador.Nomina_stNomina.FechaTermino.Year, (licenciaTrabajadorPrima.FechaTerminoIncidencia.Value).AddDays(1), licenciaTrabajadorPrima.FechaInicioIncidencia);
                        Plazas_ctCostoHoraJornada CostoHoraJornada = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();
                        decimal diaCompleto = 0;

                        // One day's pay is HorasMinimo × CostoPorHora, passed to Truncate with 2
                        // places.
                        diaCompleto = NominaTrabajador.Truncate((decimal)CostoHoraJornada.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo * CostoHoraJornada.CostoPorHora, 2);
                        decimal dcompletos = 0;
                        Quinquenio QuinquenioTrabajador = new Quinquenio();
                        dcompletos = QuinquenioTrabajador.ImporteQuinquenioTrabajador(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
                        // The Quinquenio amount for this category is divided by 15 to give its
                        // per-day share.
                        dcompletos = dcompletos / 15;
                        // Total is (day pay + quinquenio share) × days. For example, 987.64 with
                        // 300 / 15 = 20 over 3 days gives 1007.64 × 3 = 3022.92.
                        decimal percepcionManual = ((diaCompleto + dcompletos) * numeroDias);
                        PercepcionesNominaTrabajador nominaPercepcion = new PercepcionesNominaTrabajador();
                        nominaPercepcion.Importe = percepcionManual;
                        nominaPercepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        nominaPercepcion.IdNomina = NominaTrabajador.IdNomina;
                        nominaPercepcion.IdPlantillaNominaPercepcion = plantilla.IdPlantillaNominaPercepcion;
                        nominaPercepcion.EsGrabable = plantilla.Percepciones_ctPercepcion.EsGravable;
                        nominaPercepcion.EsImprimibleRecibo = true;
                        nominaPercepcion.Tipo = "NORMAL";
                        nominaPercepcion.EsPrevisionSocial = plantilla.Percepciones_ctPercepcion.EsPrevisionSocial;


                        // A zero total adds no line, for instance when no rest day is counted.
                        if (nominaPercepcion.Importe > 0)
                            NominaTrabajador.ListaPercepcionesTrabajadores.Add(nominaPercepcion);
                    }
                }
            }
        }

        /// <summary>
        /// Unsupported overload; only the three-argument string overload computes this earning.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)

        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The adjustment variant is not supported and always throws.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste = false)
        {
            throw new NotSupportedException();
        }
    }
}
