/*
 * Calculates a deduction for the puntualidad y asistencia stimulus, based on the days of the
 * previous year already paid or recorded as lost beyond an allowance, and adds it to the worker's
 * payroll lists. Calcular first checks the template name, two required concepts and a quincena
 * number below 11, then decides eligibility from the labour agreement and the category. It starts
 * from a six-day allowance for the second half of the previous year and lowers it by licence days.
 * The excess days are priced from hourly cost, quinquenio, docente salary and study-support
 * percentage. At most one deduction line is added per call, plus a negative day record when one is
 * added.
 */
using Nova.Controllers;
using Nova.Libraries;
using Nova.Models.Calculos.Percepciones;
using Nova.Models.Nomina;
using Nova.Models.Prenomina;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Deducciones
{
    /// <summary>
    /// Implements IDeduccionBehavior; it keeps no fields, so everything it computes comes from the
    /// two arguments and is written back into NominaTrabajador's lists.
    /// </summary>
    public class DescuentosPuntualidad : IDeduccionBehavior
    {
        /// <summary>
        /// Does nothing unless every gate below passes; it returns nothing and reports its outcome
        /// only by appending to ListaDeduccionesTrabajadores and
        /// Lista_PagosDiasEconomicosyPuntualidad.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
            // All four parts must hold: the template name matches one of the four patterns, the
            // template carries the DESCUENTO POR PAGO INDEBIDO deduction that later supplies
            // IdPlantillaNominaDeduccion, it carries the puntualidad perception whose name becomes
            // the concept, and the converted quincena number is at most 10.
            if ((NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.EndsWith("SUELDO ODES") || NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("CONFIANZA SUELDO") || NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("BASE DEFINITIVO SUELDO") || NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("CCT")) &&
                NominaTrabajador.PlantillaNominaDeducciones.Any(z => z.Deducciones_ctDeduccion.Deduccion == "DESCUENTO POR PAGO INDEBIDO") &&
                NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Any(z => z.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA")
                && Libraries.ConvertToInt.ConvertToInt16(NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes) < 11)
            {
                bool EnviaDescuentoPuntualidad = false;
                // BASE agreements are always eligible; CONFIANZA agreements are eligible only
                // through the category check below, and any other agreement is never eligible.
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral == "BASE")
                    EnviaDescuentoPuntualidad = true;
                else if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral == "CONFIANZA")
                {
                    // The plaza distribution is matched by the category's
                    // IdDistribucionPlazaCategoria, and the category record is looked up again in
                    // ConveniosTrabajadoresTodos to reach its organic structure.
                    Plazas_stDistribucionPlazaCategoria DistribucionPlazaCategoria = NominaTrabajador.Plazas_stDistribucionPlazaCategoria.Where(q => q.IdDistribucionPlazaCategoria == ConvenioLaboralTrabajadorCategoria.IdDistribucionPlazaCategoria).FirstOrDefault();
                    Convenios_stConvenioLaboralTrabajadorCategoria Categoria = NominaTrabajador.ConveniosTrabajadoresTodos
                          .Where(a => a.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria)
                          .FirstOrDefault();
                    // Only structures with IdModalidadEstudio equal to 0 qualify, and then only
                    // for these four exact category names.
                    if (Categoria.Catalogos_ctEstructuraOrganica.IdModalidadEstudio == 0)
                    {
                        if (DistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "COORDINADOR DE TÉCNICOS ESPECIALIZADOS"
                            || DistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "SUPERVISOR"
                            || DistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "SECRETARIA DE DIRECTOR DE ÁREA"
                            || DistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "INGENIERO EN SISTEMAS")
                            EnviaDescuentoPuntualidad = true;
                    }
                }

                if (EnviaDescuentoPuntualidad)
                {
                    // The allowance starts at six days for the half year and is reduced by
                    // licences in the loop below; dias later holds the excess days that are
                    // charged.
                    Int32 DiasMaximos = 6;
                    Int32 dias = 0;
                    // 12 DIVIDIDO ENTRE 2
                    decimal DescuentoPuntualidadYAsistencia = new decimal(6);

                    decimal dineroporPuntualidadOriginal75 = new decimal(7.5);
                    // Multiplier applied to each day; it stays 1.25 except for the docente case
                    // below.
                    decimal dineroporPuntualidad125 = new decimal(1.25);

                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("DOCENTE"))
                    {
                        SalariosDiarioDocentesParaPrima Docente = NominaTrabajador.SalariosDiarioDocentesParaPrima.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador)
                      .FirstOrDefault();
                        // HasContemplaHomologacion
                        if (Docente != null)
                        {
                            // A docente with a salary record whose category is not homologated
                            // uses a multiplier of 1 instead of 1.25.
                            if (!ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                                dineroporPuntualidad125 = 1;

                        }
                    }


                    DescuentoPuntualidadYAsistencia = DiasMaximos * dineroporPuntualidad125;

                    // These are the worker's licences relevant to economic days and puntualidad;
                    // their list order matters for the previous-licence check further down.
                    List<vwLicenciasTrabajadores> vwLicenciasTrabajadoresIds = NominaTrabajador.LicenciasTrabajadoresDiasEconomicosPuntualidad.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador)
                            .ToList();

                    // FechaInicio, FechaFinAnterior and FechaSemestre are January 1, December 31
                    // and July 1 of the year before the payroll year. For a 2025 payroll they are
                    // 2024-01-01, 2024-12-31 and 2024-07-01.
                    DateTime FechaInicio = DateTime.Parse(String.Format("{0}-01-01", NominaTrabajador.Nomina_stNomina.Año - 1));
                    DateTime FechaFinAnterior = DateTime.Parse(String.Format("{0}-12-31", NominaTrabajador.Nomina_stNomina.Año - 1));

                    Int32 IncidenciasExternasRegistradas = 0;
                    DateTime FechaSemestre = DateTime.Parse(String.Format("{0}-07-01", NominaTrabajador.Nomina_stNomina.Año - 1));
                    // Itera las incidencias de las Licencias
                    foreach (var item in vwLicenciasTrabajadoresIds)
                    {
                        // A licence that starts before July 1 of the previous year is clamped to
                        // start on that date. Both branches give the same result, so only the
                        // second half of that year is counted.
                        DateTime FechaInicioIncidencia = item.FechaInicioIncidencia;
                        // si el AÑO DE LA INCIDENCIA ES MENOR
                        if (item.FechaInicioIncidencia.Year < NominaTrabajador.Nomina_stNomina.Año - 1)
                        {
                            // SE ASGINAN LOS SEIS MESES ANTERIORES
                            FechaInicioIncidencia = DateTime.Parse(string.Format("{0}-07-01", NominaTrabajador.Nomina_stNomina.Año - 1));
                        }
                        else if (item.FechaInicioIncidencia < FechaSemestre) FechaInicioIncidencia = FechaSemestre;
                        // These are the worker's recorded monthly losses for the month in which
                        // the clamped licence starts.
                        List<PuntualidadYAsistenciaPerdidas> TrabajadoresPuntualidadYAsistencia = NominaTrabajador.TrabajadoresPuntualidadYAsistenciaPerdidasPorMesAñoAnterior.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador
                        && a.Meses == FechaInicioIncidencia.Month)
                        .ToList();

                        // Licences without an end date, or ending before July 1, are skipped
                        // entirely and are not counted in IncidenciasExternasRegistradas.
                        if (item.FechaTerminoIncidencia != null && item.FechaTerminoIncidencia >= FechaSemestre)
                        {
                            IncidenciasExternasRegistradas++;
                            // The end date is moved one day later to serve as an exclusive bound.
                            // A licence ending on December 31 keeps its own date, so the bound
                            // stays inside the previous year.
                            DateTime FechaAFin = item.FechaTerminoIncidencia.Value.AddDays(1);
                            if (item.FechaTerminoIncidencia.Value.Month == 12 && item.FechaTerminoIncidencia.Value.Day == 31)
                                FechaAFin = item.FechaTerminoIncidencia.Value;
                            // The licence's economic days, as computed by
                            // DiasEconomicosADescontarPorLicencias for the previous year, are
                            // taken off the allowance.
                            DiasMaximos -= NominaTrabajador.DiasEconomicosADescontarPorLicencias(FechaAFin, FechaInicioIncidencia, NominaTrabajador.Nomina_stNomina.Año - 1);
                            // If a loss is already recorded for the start month, one day is given
                            // back so that the month is not reduced twice.
                            if (TrabajadoresPuntualidadYAsistencia.Count > 0)
                                DiasMaximos++;
                            List<PuntualidadYAsistenciaPerdidas> PuntualidadYAsistenciaActual = NominaTrabajador.TrabajadoresPuntualidadYAsistenciaPerdidasPorMesAñoAnterior.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador)
                          .ToList();
                            Decimal NuevoImporte = dineroporPuntualidad125 * NominaTrabajador.CalcularDiasProporcionalesPuntualidad(FechaAFin, FechaInicioIncidencia, PuntualidadYAsistenciaActual, FechaFinAnterior);
                            DescuentoPuntualidadYAsistencia -= NuevoImporte;
                            // Si es el ultimo incidente y el incidente anterior termina en el mismo mes
                            // Agregar un dia económico

                            if (IncidenciasExternasRegistradas > 1 && vwLicenciasTrabajadoresIds.Count <= IncidenciasExternasRegistradas)
                            {
                                // item.FechaTerminoIncidencia Empieza en julio
                                var AnteriorDate = vwLicenciasTrabajadoresIds[IncidenciasExternasRegistradas - 2].FechaTerminoIncidencia.Value;
                                // The entry two places before the count is read as the previous
                                // licence. If it ended in the month where the current one starts,
                                // one day is returned to the allowance.
                                int IncidenciaAnteriorMes = AnteriorDate.Month;

                                if (IncidenciaAnteriorMes == item.FechaInicioIncidencia.Month)
                                {
                                    DiasMaximos++;
                                }
                            }
                        }
                    }

                    // These are the days already registered for the worker for the previous year
                    // under the PUNTUALIDAD Y ASISTENCIA payment type.
                    List<Nomina_PagosDiasEconomicosyPuntualidad> lstTrabajadorDiasEconomicos = NominaTrabajador.Nomina_PagosDiasEconomicosyPuntualidad.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador
                    && a.Año == NominaTrabajador.Nomina_stNomina.Año - 1
                    && a.Catalogos_ctTipoPagoRegistro.TipoPagoRegistro == "PUNTUALIDAD Y ASISTENCIA")
                    .ToList();
                    int Primero = 0;
                    List<PuntualidadYAsistenciaPerdidas> PuntualidadYAsistenciaAñoAnterior = NominaTrabajador.TrabajadoresPuntualidadYAsistenciaPerdidasAñoAnterior.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador)
                    .ToList();
                    // Paid days plus lost months, minus the remaining allowance, gives the excess
                    // days. For example, 6 paid days plus 1 lost month with an allowance reduced
                    // to 4 gives 3 days, and at 1.25 the factor becomes 3.75.
                    int PagosPuntualidad = lstTrabajadorDiasEconomicos.Sum(a => a.TotalDias) + PuntualidadYAsistenciaAñoAnterior.Sum(a => a.Meses);
                    Primero = PagosPuntualidad - DiasMaximos;
                    dias = Primero;

                    decimal PuntualidadRestarQuincena = dineroporPuntualidad125 * Primero;
                    // This replaces any earlier value, so the factor is always the excess days
                    // times the multiplier. If the result is zero or negative, no deduction is
                    // produced.
                    DescuentoPuntualidadYAsistencia = PuntualidadRestarQuincena;
                    // REGISTRAR EL DESCUENTO DE LA PRIMERA Y SEGUNDA QUINCENA //
                    // INICIO //

                    var sueldoDeduccionPlantilla = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "DESCUENTO POR PAGO INDEBIDO").SingleOrDefault().IdPlantillaNominaDeduccion;

                    var PercepcionTrabajador = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA").FirstOrDefault();

                    short QuincenaMes = ConvertToInt.ConvertToInt16(NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes);

                    // This is the worker's granted perception with administrative expense; it is
                    // needed for the gasto administrativo branch.
                    Percepciones_stPercepcionesConcedidas PercepcionGasto = NominaTrabajador.TrabajadoresConPercepcionesCongasto.Where(f => f.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();


                    decimal quincena = new decimal(0);
                    decimal quincenapp = new decimal(0);

                    Plazas_ctCostoHoraJornada Salario = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();

                    decimal ImporteHoraQuincena = new decimal(0);
                    decimal ImportePPMensual = new decimal(0);

                    DeduccionesNominaTrabajador oDeduccionesNominaTrabajador = new DeduccionesNominaTrabajador();

                    VariablesNominaTrabajador oVariablesNominaTrabajador = new VariablesNominaTrabajador();

                    // The quincena base is the category's minimum hours times the cost per hour,
                    // passed to Truncate with 2 decimals. For example, 20 hours at 45.678 gives
                    // 913.56. Salario must exist for the category.
                    ImporteHoraQuincena = NominaTrabajador.Truncate(Salario.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo * Salario.CostoPorHora, 2);

                    #region NEGOCIACIÓN5

                    Quinquenio oQuinquenio = new Quinquenio();
                    // The quinquenio amount for the category is divided by 15 so that it is added
                    // to the base on the same scale.
                    quincenapp = oQuinquenio.ImporteQuinquenioTrabajador(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);

                    // VALIDAD POR NEGOCIACIÓN
                    quincenapp = quincenapp / 15;
                    #endregion

                    if (DescuentoPuntualidadYAsistencia > decimal.Zero)
                    {
                        Nomina_ApoyoEstudios Apoyos = NominaTrabajador.ListaNominaApoyoEstudios.Where(z => z.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();

                        decimal ApoyoEstudio = new decimal(0);

                        if (Apoyos != null)
                            ApoyoEstudio = Apoyos.PorcentajeApoyo;
                        // For DOCENTE relations the base is replaced by the docente record's
                        // Importe if the category is homologated, or by ImporteSinMatQuin if not.
                        // The quinquenio is dropped for every docente, even when no record is
                        // found.
                        if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("DOCENTE"))
                        {
                            SalariosDiarioDocentesParaPrima Docente = NominaTrabajador.SalariosDiarioDocentesParaPrima.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador)
                            .FirstOrDefault();
                            // HasContemplaHomologacion
                            if (Docente != null)
                            {
                                if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                                    ImporteHoraQuincena = NominaTrabajador.SalariosDiarioDocentesParaPrima.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault().Importe;
                                else
                                    ImporteHoraQuincena = NominaTrabajador.SalariosDiarioDocentesParaPrima.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault().ImporteSinMatQuin;
                            }
                            quincenapp = new decimal(0);
                        }


                        // A study-support percentage scales both parts. At 50, a base of 913.56
                        // becomes 456.78.
                        if (ApoyoEstudio > decimal.Zero)
                        {
                            ImporteHoraQuincena = ((ApoyoEstudio * ImporteHoraQuincena) / 100);
                            quincenapp = ((ApoyoEstudio * quincenapp) / 100);
                        }

                        // Continuing the example, a base of 913.56 with no quinquenio and a factor
                        // of 3.75 gives 3425.85.
                        decimal TotalImporte = (ImporteHoraQuincena + quincenapp) * DescuentoPuntualidadYAsistencia;





                        decimal importe = new decimal(0);
                        decimal importePorMes = new decimal(0);
                        // The administrative expense is charged only when the worker has a granted
                        // expense perception and a personalized GASTO ADMINISTRATIVO perception.
                        // Its amount is divided by 15 and multiplied by the same factor.
                        if (PercepcionGasto != null && NominaTrabajador.PercepcionPersonalizada.Any(c => c.Percepciones_ctPercepcion.Percepcion == "GASTO ADMINISTRATIVO"))
                        {
                            Percepciones_stPercepcionesPersonalizadas PercepcionGastoActual = NominaTrabajador.PercepcionPersonalizada.Where(c => c.Percepciones_ctPercepcion.Percepcion == "GASTO ADMINISTRATIVO").FirstOrDefault();

                            // The scaled amount is written back into the personalized perception
                            // object itself, so anything that reads that object later sees the
                            // reduced Importe.
                            if (ApoyoEstudio > decimal.Zero) PercepcionGastoActual.Importe = ((ApoyoEstudio * PercepcionGastoActual.Importe) / 100);
                            importePorMes = PercepcionGastoActual.Importe / 15;
                            importe = importePorMes * DescuentoPuntualidadYAsistencia;
                        }

                        bool registro = false;
                        // CCT templates charge only the administrative-expense amount, and only if
                        // the template has the matching gasto perception. The two branches exclude
                        // each other through the CCT test, so at most one line is added.
                        if (importe > decimal.Zero && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("CCT"))
                        {
                            var PlantillaGasto = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA GASTO ADMINISTRATIVO").FirstOrDefault();

                            if (PlantillaGasto != null)
                            {
                                DeduccionesNominaTrabajador aux = new DeduccionesNominaTrabajador();
                                aux.EsImprimibleRecibo = true;
                                aux.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                aux.IdNomina = NominaTrabajador.Nomina.IdNomina;
                                // The line is booked under the DESCUENTO POR PAGO INDEBIDO
                                // deduction, but its concept text comes from the gasto
                                // perception's name.
                                aux.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "DESCUENTO POR PAGO INDEBIDO").FirstOrDefault().IdPlantillaNominaDeduccion;
                                aux.Concepto = PlantillaGasto.Percepciones_ctPercepcion.Percepcion;
                                aux.Importe = importe;
                                NominaTrabajador.ListaDeduccionesTrabajadores.Add(aux);
                                registro = true;
                            }
                        }


                        // Non-CCT templates charge the hourly and quinquenio amount, using the
                        // puntualidad perception's name as the concept.
                        if (TotalImporte > decimal.Zero && !NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("CCT"))
                        {
                            DeduccionesNominaTrabajador aux = new DeduccionesNominaTrabajador();
                            aux.EsImprimibleRecibo = true;
                            aux.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            aux.IdNomina = NominaTrabajador.Nomina.IdNomina;
                            aux.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "DESCUENTO POR PAGO INDEBIDO").FirstOrDefault().IdPlantillaNominaDeduccion;
                            aux.Concepto = PercepcionTrabajador.Percepciones_ctPercepcion.Percepcion;
                            aux.Importe = TotalImporte;
                            NominaTrabajador.ListaDeduccionesTrabajadores.Add(aux);
                            registro = true;
                        }

                        // The recovered days are logged only when a deduction line was added.
                        if (registro)
                        {
                            // The excess days are stored as a negative TotalDias, for example -3,
                            // with type 2 and for the previous year, so that they net against the
                            // days already registered.
                            Nomina_PagosDiasEconomicosyPuntualidad ppSeisMeses = new Nomina_PagosDiasEconomicosyPuntualidad();
                            ppSeisMeses.IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                            ppSeisMeses.IdQuincenaMes = NominaTrabajador.Nomina_stNomina.IdQuincenaMes;
                            ppSeisMeses.IdTipoPagoRegistro = 2;
                            ppSeisMeses.TotalDias = dias * -1;
                            ppSeisMeses.IdNomina = NominaTrabajador.Nomina_stNomina.IdNomina;
                            ppSeisMeses.Año = NominaTrabajador.Nomina_stNomina.Año - 1;

                            NominaTrabajador.Lista_PagosDiasEconomicosyPuntualidad.Add(ppSeisMeses);
                        }
                    }
                }
            }
        }
    }
}
