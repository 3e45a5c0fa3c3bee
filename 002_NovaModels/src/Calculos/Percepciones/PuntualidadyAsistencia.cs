/*
 * Computes a worker's punctuality-and-attendance incentive for one pay period and appends it to
 * the worker's perception list when the amount is positive. The percepción template must contain
 * that incentive flagged to calculate, and the worker's contract and category must qualify. The
 * period code must be one of two fixed values, and the worker must pass a seniority check. An
 * entitled quantity is reduced by months lost to punctuality or attendance and by a license-based
 * proportion. It is then multiplied by a daily base built from the category's hourly cost and a
 * share of the quinquennium amount, optionally scaled by a study-support percentage. All inputs
 * are read from collections already loaded on NominaTrabajador, and the result is written only to
 * its ListaPercepcionesTrabajadores.
 */
using System.Linq;
using Nova.Models.Nomina;
using Nova.Libraries;

namespace Nova.Models.Calculos.Percepciones
{
    public class PuntualidadyAsistencia : IPercepcionBehavior
    {
        /// <summary>
        /// Entry point for both interface paths. The explicit implementation below calls it without
        /// per, so per keeps its null default there.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            bool calcular = false;
            // If the template has no entry named exactly like the incentive, the method returns
            // without adding anything, so a renamed catalog entry silently disables the incentive.
            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA").FirstOrDefault() != null)
            {
                var query = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA").FirstOrDefault();
                // The template's Calcular flag acts as a per-template switch; false skips the
                // whole calculation.
                calcular = query.Calcular;
                if (calcular == true)
                {
                    // A single contract-category record, identified by this fixed Id, is excluded
                    // outright.
                    if (ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria != 3464)
                    {
                        bool aplica_incentivo = false;
                        // Eligibility depends on the payroll template's contract type. BASE always
                        // qualifies, CONFIANZA qualifies only under the conditions below, and any
                        // other type never qualifies.
                        if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral == "BASE")
                            aplica_incentivo = true;
                        else if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral == "CONFIANZA")
                        {
                            var ocupacion = NominaTrabajador.Plazas_stDistribucionPlazaCategoria.Where(q => q.IdDistribucionPlazaCategoria == ConvenioLaboralTrabajadorCategoria.IdDistribucionPlazaCategoria).FirstOrDefault();
                            var AreaTrabajo = NominaTrabajador.ConveniosTrabajadoresTodos.Where(a => a.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                            // A CONFIANZA worker qualifies only when their organizational
                            // structure's IdModalidadEstudio is 0 and their category is one of the
                            // four names listed. The lookups match on the category record's own
                            // Ids.
                            if (AreaTrabajo.Catalogos_ctEstructuraOrganica.IdModalidadEstudio == 0)
                            {
                                if (ocupacion.Plazas_ctCategoria.Categoria == "COORDINADOR DE TÉCNICOS ESPECIALIZADOS" ||
                                    ocupacion.Plazas_ctCategoria.Categoria == "SUPERVISOR" ||
                                    ocupacion.Plazas_ctCategoria.Categoria == "SECRETARIA DE DIRECTOR DE ÁREA" ||
                                    ocupacion.Plazas_ctCategoria.Categoria == "INGENIERO EN SISTEMAS")
                                {
                                    aplica_incentivo = true;
                                }
                            }
                        }
                        // The incentive is paid only in the periods whose QuincenaMes code is "14"
                        // or "24"; every other period yields nothing even for eligible workers.
                        if (aplica_incentivo && (NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes == "14" || NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes == "24"))
                        {
                            Antiguedad antiguedadPorTrabajador = NominaTrabajador.TrabajadorAntiguedad.getAntiguedadPorTrabajador(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador);
                            // Any full year of seniority passes. With zero years, the worker needs
                            // more than 5 months and more than 0 days: 0y 6m 1d passes, but 0y 6m
                            // 0d and 0y 5m 20d both fail.
                            if ((antiguedadPorTrabajador.Years > 0) || ((antiguedadPorTrabajador.Years == 0) && (antiguedadPorTrabajador.Months > 5) && (antiguedadPorTrabajador.Days > 0)))
                            {
                                // Optional record of months this worker has lost the incentive;
                                // null means no deduction.
                                var PuntualidadOasistenca = NominaTrabajador.TrabajadoresPuntualidadYAsistenciaPerdidas.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                                // Defaults give an entitlement of 6 × 1.25 = 7.5 after the
                                // multiplication below. The specific year checked next replaces
                                // them, giving 4.5 × 1 = 4.5.
                                decimal Total = 6;
                                decimal Mensual = (decimal)0.75;
                                decimal Dias = (decimal)1.25;
                                if (NominaTrabajador.Nomina_stNomina.Año == 2022)
                                {
                                    Total = (decimal)4.5;
                                    Mensual = (decimal)4.5;
                                    Dias = 1;
                                }
                                Total = Total * Dias;
                                if (PuntualidadOasistenca != null)
                                {
                                    // BASE deducts lost months at the daily rate: with Meses = 2,
                                    // 7.5 − 2 × 1.25 = 5. Other contracts deduct the raw count:
                                    // 7.5 − 2 = 5.5.
                                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral == "BASE")
                                    {
                                        Total = Total - (PuntualidadOasistenca.Meses * Dias);
                                        Mensual = Mensual - (PuntualidadOasistenca.Meses);
                                    }
                                    else
                                    {
                                        Total = Total - PuntualidadOasistenca.Meses;
                                        Mensual = Mensual - PuntualidadOasistenca.Meses;
                                    }

                                   
                                }
                                // Only a positive remaining entitlement continues; losing enough
                                // months ends the calculation with no perception added.
                                if (Total > 0)
                                {
                                    // A study-support record for the worker supplies a percentage
                                    // used below; absent, the percentage stays 0 and no scaling
                                    // happens.
                                    var Apoyo = NominaTrabajador.ListaNominaApoyoEstudios.Where(z => z.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                                    decimal PorporcentajeApoyo = 0;

                                    if (Apoyo != null)
                                        PorporcentajeApoyo = Apoyo.PorcentajeApoyo;
                                    PercepcionesNominaTrabajador PercepcionesNominaTrabajador = new PercepcionesNominaTrabajador();
                                    bdNovaEntities db = new bdNovaEntities();
                                    var PlazaCostoHora = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();
                                    decimal ImportePlazaCostoHora = 0;
                                    var LicenciasTrabajadores = NominaTrabajador.LicenciasTrabajadoresPrimavacacional.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                                    if (LicenciasTrabajadores != null)
                                    {
                                        // Only a license with an end date reduces the entitlement
                                        // further. The proportional days run from the day after
                                        // its end to its start, together with the worker's monthly
                                        // loss records, and are charged at the daily rate.
                                        if (LicenciasTrabajadores.FechaTerminoIncidencia != null)
                                        {
                                            var valor = NominaTrabajador.TrabajadoresPuntualidadYAsistenciaPerdidasPorMes.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).ToList();
                                            decimal ImporteDiario = Dias;
                                            var Dias1 = NominaTrabajador.CalcularDiasProporcionalesPuntualidad(LicenciasTrabajadores.FechaTerminoIncidencia.Value.AddDays(1), LicenciasTrabajadores.FechaInicioIncidencia, valor);
                                            // Example: with Dias = 1.25 and 2 proportional days,
                                            // 2.5 is subtracted. This can push Total to zero or
                                            // below, which the final positive check then filters
                                            // out.
                                            var Total1 = ImporteDiario * (decimal)Dias1;
                                            Total = Total - Total1;
                                        }
                                    }

                                    short quincenaMes = ConvertToInt.ConvertToInt16(NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes);
                                    var perdido = NominaTrabajador.TrabajadoresConPercepcionesCongasto.Where(f => f.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                                    PercepcionesNominaTrabajador = new PercepcionesNominaTrabajador();
                                    VariablesNominaTrabajador Variable = new VariablesNominaTrabajador();
                                    // Daily base from the category's minimum hours times its
                                    // hourly cost, passed through Truncate with 2 places. A
                                    // category with no entry in the current cost table would make
                                    // PlazaCostoHora null here.
                                    ImportePlazaCostoHora = NominaTrabajador.Truncate((decimal)PlazaCostoHora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo * PlazaCostoHora.CostoPorHora, 2);
                                    decimal ImporteQuinquenio = 0;
                                    Quinquenio oQuinquenio = new Quinquenio();
                                    // The worker's quinquennium amount is divided by 15 to get a
                                    // per-day share; e.g. 300 becomes 20.
                                    ImporteQuinquenio = oQuinquenio.ImporteQuinquenioTrabajador(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
                                    ImporteQuinquenio = ImporteQuinquenio / 15;

                                    if (PorporcentajeApoyo > 0)
                                    {
                                        // With study support, both daily components are scaled by
                                        // the percentage here; e.g. 50% yields half the full
                                        // amount.
                                        ImportePlazaCostoHora = (PorporcentajeApoyo * ImportePlazaCostoHora) / 100;
                                        ImporteQuinquenio = (PorporcentajeApoyo * ImporteQuinquenio) / 100;
                                    }
                                    // Example: (365.42 + 20) × 7.5 = 2890.65. A zero or negative
                                    // Total gives a non-positive amount.
                                    decimal ImporteTotal = (ImportePlazaCostoHora + ImporteQuinquenio) * (Total);

                                    PercepcionesNominaTrabajador.Importe = ImporteTotal;
                                    // Only a positive amount is recorded. Taxability and
                                    // social-welfare flags are copied from the same template
                                    // percepción found at the start.
                                    if (ImporteTotal > 0)
                                    {
                                        PercepcionesNominaTrabajador.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                        PercepcionesNominaTrabajador.IdNomina = NominaTrabajador.IdNomina;
                                        PercepcionesNominaTrabajador.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA").FirstOrDefault().IdPlantillaNominaPercepcion;
                                        PercepcionesNominaTrabajador.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                        PercepcionesNominaTrabajador.EsImprimibleRecibo = true;
                                        PercepcionesNominaTrabajador.Tipo = "NORMAL";
                                        PercepcionesNominaTrabajador.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;

                                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(PercepcionesNominaTrabajador);
                                    }
                                }
                                
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The adjustment flag is ignored; both interface overloads run the identical calculation.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste) => Calcular(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
    }
}
