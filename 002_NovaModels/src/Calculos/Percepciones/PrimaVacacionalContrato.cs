/*
 * Works out the vacation bonus (prima vacacional) for one worker's contract category within a
 * payroll run. It records the result as exempt, taxed and administrative-expense perception lines,
 * or as refund deductions, in the lists held by the Nomina_stNominaTrabajador passed in. The
 * working Calcular overload first checks that the template has the exempt bonus enabled and
 * whether the worker's proportional-parts request allows it. It then takes a daily factor from the
 * salary in force and a day count that starts at 12. For settlement templates computed per request
 * it queries closed, paid payroll history through Dapper and reworks the factor and the days.
 * Lines are written only in the bonus fortnights or in settlement payrolls; the other two
 * overloads throw NotSupportedException.
 */
using Dapper;
using Nova.Libraries;
using Nova.Models.Nomina;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Percepciones
{
    /// <summary>
    /// Keeps no state of its own between calls: every input is read from, and every result is
    /// written to, the NominaTrabajador argument, so the three-argument Calcular is the only entry
    /// point that produces anything.
    /// </summary>
    public class PrimaVacacionalContrato : IPercepcionBehavior
    {
        /// <summary>
        /// Returns nothing; its result is the entries appended to
        /// NominaTrabajador.ListaPercepcionesTrabajadores and ListaDeduccionesTrabajadores, added
        /// without checking for earlier entries of the same perception. The per argument is not
        /// read.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            // When the template has no "PRIMA VACACIONAL EXENTA" perception, nothing is done at
            // all. The later lookups of the GRAVADA and GASTO ADMINISTRATIVO perceptions
            // dereference FirstOrDefault directly, so those must also be in the template or a
            // NullReferenceException follows.
            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL EXENTA").FirstOrDefault() != null)
            {
                var IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL EXENTA").FirstOrDefault();
                // The template line's Calcular flag can switch the bonus off for this payroll
                // while the perception stays in the template.
                if (IdPlantillaNominaPercepcion.Calcular)
                {
                    // solicitud is the worker's proportional-parts request, matched by worker
                    // only. partesprop comes from the last contract's proportional parts and must
                    // match both the worker and this contract category. Categoria is the catalogue
                    // row for the category of the position.
                    var solicitud = NominaTrabajador.Nomina_PartesProporcionales.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                    var partesprop = NominaTrabajador.PartesProporcionalesUltimoContrato.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador && s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                    var Categoria = NominaTrabajador.Plazas_ctCategoria.Where(s => s.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.IdCategoria).FirstOrDefault();
                    decimal factor = 0;
                    decimal diasPrima = 0;
                    // With no request the bonus is always computed. With a request, it is skipped
                    // when the request does not ask for the bonus or no last-contract row exists.
                    // A request that asks for vacations turns it back on: CalcularPrimaVacacional
                    // false with CalcularVacaciones true still leaves calcular true.
                    var calcular = true;
                    if (solicitud != null)
                    {
                        if (!solicitud.CalcularPrimaVacacional || partesprop == null)
                            calcular = false;
                        if (solicitud.CalcularVacaciones)
                        {
                            calcular = true;
                        }
                    }
                    if (calcular)
                    {
                        List<Nomina_stNomina> Nomina1 = new List<Nomina_stNomina>();
                        var Quinquenio = NominaTrabajador.QuinquenioTrabajadorAntiguedad.SumarUnDia(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador);
                        // Every worker reaches the calculation.
                        var TrabajadoresPrima = new List<int> { 3313, 3428, 4075 };
                        var aplicaPrima = true;

                        if (aplicaPrima)
                        {
                            // Only the first leave record for this contract category is used; it
                            // can shorten the 12 bonus days below.
                            var licencia = NominaTrabajador.LicenciasTrabajadoresPrimavacacional.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                            // Primavac is the number of bonus days. A leave that ended in this
                            // payroll reduces it, and the settlement branch with salary history
                            // replaces it with a count of whole 15-day periods. It also drives the
                            // administrative-expense amount at the end.
                            var Primavac = Convert.ToDecimal(12.0);

                            // ntc is overwritten by getSueldoVigente in both arms of the following
                            // if, using the payroll start date as the reference date.
                            NominaParaContrato ntc = new NominaParaContrato();
                            CalculadoraSueldo cs = new CalculadoraSueldo();
                            // For the "ADMINISTRATIVO" labour relation the salary is looked up
                            // with 0 hours. Every other relation passes the teaching hours from
                            // the schedule.
                            if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Convenios_stRelacionConvenioLaboral.Catalogos_ctRelacionLaboral.RelacionLaboral == "ADMINISTRATIVO")
                            {
                                ntc = cs.getSueldoVigente(ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria, 0, NominaTrabajador.Nomina_stNomina.FechaInicio); //Cuando es horario administrativo, no se indican horas
                            }
                            else
                            {
                                // For teaching categories the hours come from the schedule in
                                // force on the contract end date, excluding club hours. Without a
                                // request the payroll start date is used.
                                NominaTrabajador.setHorariosDocentes((solicitud != null ? solicitud.Convenios_stConvenioLaboralTrabajadorCategoria.FechaTermino.Value : NominaTrabajador.Nomina_stNomina.FechaInicio).ToString("yyyyMMdd"));

                                HorariosVigenteAnterior HorarioActual = NominaTrabajador.getHorarioActualDocente(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex);
                                // Sums the hours of every detail row except "HORAS CLUB"; an empty
                                // detail list gives 0 hours.
                                var Horas = HorarioActual.NominaHorariosDocentesDetalle.Where(q => q.TipoHoras != "HORAS CLUB").Sum(q => q.Horas).Value;
                                ntc = cs.getSueldoVigente(ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria,Horas, NominaTrabajador.Nomina_stNomina.FechaInicio);
                            }

                            // Daily factor is the salary in force divided by 15: a salary of 4,500
                            // gives 300. The settlement branch may replace it below.
                            factor = ntc.Sueldo / 15;
                            // periodo counts 15-day periods between the contract end and a bonus
                            // cut-off date. A positive value turns the exempt and taxed amounts
                            // into "DESCUENTO POR PAGO INDEBIDO" deductions instead of
                            // perceptions.
                            var periodo = 0;

                            if (licencia != null)
                            {
                                if (licencia.FechaTerminoIncidencia != null)
                                {
                                    // Only a leave that has an end date on or before this
                                    // payroll's end date subtracts DiasdePrima days from the 12.
                                    // An open leave, or one ending later, changes nothing.
                                    if (licencia.FechaTerminoIncidencia <= NominaTrabajador.Nomina_stNomina.FechaTermino)
                                    {
                                        Primavac = Primavac - (decimal)NominaTrabajador.DiasdePrima(ConvenioLaboralTrabajadorCategoria, licencia);
                                    }
                                }
                            }
                            else
                            {
                                // This settlement branch runs only when there is no leave record.
                                // It reads solicitud.Año, so settlement payrolls rely on a request
                                // existing for the worker.
                                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.CalculoPorSolicitud && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("PARTES PROPORCIONALES"))
                                {
                                    bdNovaEntities be = new bdNovaEntities();
                                    // Labour-relation parameters whose period ends in the request
                                    // year. Their Prima1 and Prima2 values are compared below with
                                    // IdQuincenaMes of earlier payrolls.
                                    var ParametrosRelacion = be.Catalogos_ctParametrosRelacionLaboral.Where(a => (int)a.IdRelacionConvenioLaboral == NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.IdRelacionConvenioLaboral && a.FechaFinal.Value.Year == solicitud.Año).FirstOrDefault();
                                    var parametros = new { IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador, Anio = solicitud.Año };
                                    // Each of the three queries opens its own DapperQuery on
                                    // "bdNovaEntities" and closes it right after reading. All
                                    // three use the same parametros: the worker and the request
                                    // year.
                                    var T = new DapperQuery("bdNovaEntities");
                                    // Returns closed payrolls ending in the request year, in a
                                    // "PARA PAGO" status group, that paid this worker a perception
                                    // whose name contains "PRIMA VACACIONAL EXENTA". Rows come
                                    // newest end date first. An empty Nomina1 means no exempt
                                    // bonus was paid that year, which later allows the exempt
                                    // part.
                                    string Consulta2 = "select a.* from \r\nNomina_stNomina a \r\ninner join Nomina_stNominaTrabajador b on a.idnomina=b.IdNomina \r\ninner join Percepciones_stNominaTrabajadorPercepciones ss on ss.IdNominaTrabajador=b.IdNominaTrabajador\r\ninner join Nomina_ctPlantillaNomina c on c.IdPlantillaNomina=a.IdPlantillaNomina \r\ninner join Percepciones_stPlantillaNominaPercepciones pp on pp.IdPlantillaNominaPercepcion=ss.IdPlantillaNominaPercepcion\r\ninner join Percepciones_ctPercepcion per on per.IdPercepcion=pp.IdPercepcion\r\ninner join Nomina_stNominaTrabajadorEstatus d on d.IdNominaTrabajadorEstatus=b.IdNominaTrabajadorEstatus \r\ninner join Convenios_stConvenioLaboralTrabajadorCategoria f on f.IdConvenioLaboralTrabajadorCategoria=b.IdConvenioLaboralTrabajadorCategoria \r\ninner join Convenios_stConvenioLaboralTrabajador g on g.IdConvenioLaboralTrabajador =f.IdConvenioLaboralTrabajador \r\ninner join Nomina_stNominaTrabajadorEstatusGrupo w on w.IdNominaTrabajadorEstatusGrupo=d.IdNominaTrabajadorEstatusGrupo \r\nwhere a.EsCerrada=1 and g.IdTrabajador=@IdTrabajador" +
                                        " and w.EstatusNominaGrupo='PARA PAGO'" +
                                        " AND YEAR(A.FECHATERMINO)=@Anio" +
                                        " and per.Percepcion like '%PRIMA VACACIONAL EXENTA%' order by  a.fechatermino desc"
                                        ;
                                    Nomina1 = T.connection.Query<Nomina_stNomina>(Consulta2, parametros).ToList();
                                    T.Close();
                                    T = new DapperQuery("bdNovaEntities");
                                    // Returns closed, paid payrolls that started in the request
                                    // year and whose template name contains "sueldo", newest
                                    // first. First() is therefore the latest salary payroll and
                                    // LastOrDefault() the earliest one of the year.
                                    string Consulta = "select b.* from Nomina_stNominaTrabajador a\r\ninner join Nomina_stNomina b on a.idnomina=b.idnomina\r\ninner join [Nomina_ctPlantillaNomina] c on b.idplantillanomina=c.idplantillanomina\r\ninner join Convenios_stConvenioLaboralTrabajadorCategoria d on d.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria\r\ninner join Convenios_stConvenioLaboralTrabajador w on w.IdConvenioLaboralTrabajador=d.IdConvenioLaboralTrabajador\r\ninner join Plazas_stDistribucionPlazaCategoria f on f.IdDistribucionPlazaCategoria=d.IdDistribucionPlazaCategoria\r\ninner join Nomina_stNominaTrabajadorEstatus r on r.IdNominaTrabajadorEstatus=a.IdNominaTrabajadorEstatus \r\ninner join Nomina_stNominaTrabajadorEstatusGrupo z on z.IdNominaTrabajadorEstatusGrupo=r.IdNominaTrabajadorEstatusGrupo \r\nwhere z.EstatusNominaGrupo='PARA PAGO'  and b.EsCerrada=1 and year(b.fechainicio)=@Anio and  c.Plantilla like '%sueldo%' and w.IdTrabajador=@IdTrabajador  order by b.fechatermino desc";
                                    var Nomina = T.connection.Query<Nomina_stNomina>(Consulta, parametros).ToList();

                                    T.Close();

                                    T = new DapperQuery("bdNovaEntities");
                                    // Uses the same filters as Consulta but returns the
                                    // worker-payroll rows instead of the payroll headers, so the
                                    // first row carries the SueldoDiario of the latest salary
                                    // payroll.
                                    string Consulta3 = "select a.* from Nomina_stNominaTrabajador a\r\ninner join Nomina_stNomina b on a.idnomina=b.idnomina\r\ninner join [Nomina_ctPlantillaNomina] c on b.idplantillanomina=c.idplantillanomina\r\ninner join Convenios_stConvenioLaboralTrabajadorCategoria d on d.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria\r\ninner join Convenios_stConvenioLaboralTrabajador w on w.IdConvenioLaboralTrabajador=d.IdConvenioLaboralTrabajador\r\ninner join Plazas_stDistribucionPlazaCategoria f on f.IdDistribucionPlazaCategoria=d.IdDistribucionPlazaCategoria\r\n  inner join Nomina_stNominaTrabajadorEstatus q on q.IdNominaTrabajadorEstatus=a.IdNominaTrabajadorEstatus\r\ninner join Nomina_stNominaTrabajadorEstatusGrupo gn on gn.IdNominaTrabajadorEstatusGrupo=q.IdNominaTrabajadorEstatusGrupo\r\nwhere EstatusNominaGrupo ='PARA PAGO' and b.EsCerrada=1 and year(b.fechainicio)=@Anio and  c.Plantilla like '%sueldo%' and w.IdTrabajador=@IdTrabajador order by b.fechatermino desc"; var Nomina2 = T.connection.Query<Nomina_stNominaTrabajador>(Consulta3, parametros).ToList();
                                    T.Close();
                                    // periodo is computed only if the last exempt bonus was paid
                                    // in a Prima1 or Prima2 fortnight and the worker's latest
                                    // salary payroll falls before the matching cut-off fortnight.
                                    if (Nomina1.Count > 0)
                                    {
                                        // Nomina1 is ordered newest first, so this compares
                                        // against the most recent closed, paid payroll that
                                        // carried the exempt bonus. The branch reads
                                        // Nomina.FirstOrDefault() only when Nomina holds at
                                        // least one row.
                                        if (ParametrosRelacion != null && ParametrosRelacion.Prima1 == Nomina1.FirstOrDefault().IdQuincenaMes )
                                        {
                                            // For the Prima1 case the latest salary payroll must
                                            // be before fortnight 9. The cut-off date is April 30
                                            // of the request year.
                                            if (Nomina.Count > 0 && Nomina.FirstOrDefault().IdQuincenaMes < 9)
                                            {
                                                DateTime periodoInicio = DateTime.Parse(solicitud.Año.ToString() + "-04-30");
                                                // Days from contract end to the cut-off,
                                                // integer-divided by 15. A contract ending March 31
                                                // gives 30 days, so periodo is 2. A contract ending
                                                // after the cut-off gives a negative value, which
                                                // later counts as no periods.
                                                periodo =(int) periodoInicio.Subtract(ConvenioLaboralTrabajadorCategoria.FechaTermino.Value).Days / 15;
                                            }
                                        }
                                        if (ParametrosRelacion != null && ParametrosRelacion.Prima2 == Nomina1.FirstOrDefault().IdQuincenaMes )
                                        {
                                            // For the Prima2 case the latest salary payroll must
                                            // be before fortnight 18, and the cut-off date is
                                            // August 30.
                                            if (Nomina.Count > 0 && Nomina.FirstOrDefault().IdQuincenaMes < 18)
                                            {
                                                DateTime periodoInicio = DateTime.Parse(solicitud.Año.ToString() + "-08-30");
                                                // Categories paid by calendar days move the cut-off
                                                // to August 31. For a contract ending July 31 that
                                                // makes 31 days instead of 30, and both
                                                // integer-divide to 2 periods.
                                                if (Categoria.CalcularNominaDiasCalendario)
                                                    periodoInicio = periodoInicio.AddDays(1);
                                                periodo =(int) periodoInicio.Subtract(ConvenioLaboralTrabajadorCategoria.FechaTermino.Value).Days / 15;
                                            }
                                        }
                                    }

                                    // With salary history, the factor becomes the daily salary
                                    // from Consulta3. Nomina2 uses the same filters as Nomina, so
                                    // a non-empty Nomina is expected to mean a non-empty Nomina2.
                                    if (Nomina.Count > 0)
                                    {
                                        factor = Nomina2.FirstOrDefault().SueldoDiario;
                                        double diasPago = 0;
                                        int dias30 = 0;
                                        int DiasFeb = 0;
                                        // Picks the day span in order. A positive periodo is used
                                        // as is. Otherwise it is the days from the last exempt
                                        // bonus payroll's end to the contract end. Without such a
                                        // payroll, it runs from the first salary payroll of the
                                        // year to the day after the contract end, which counts the
                                        // end day.
                                        if (periodo > 0)
                                            diasPago = periodo;
                                        else if (Nomina1.Count > 0)
                                            diasPago = ConvenioLaboralTrabajadorCategoria.FechaTermino.Value.Subtract(Nomina1.FirstOrDefault().FechaTermino).Days;
                                        else
                                            diasPago = ConvenioLaboralTrabajadorCategoria.FechaTermino.Value.AddDays(1).Subtract(Nomina.LastOrDefault().FechaInicio).Days;

                                        // Adds the counts returned by the two Meses helpers over
                                        // the first-salary-payroll-to-contract-end span, then
                                        // truncates to whole 15-day periods. For example 95 + 2 +
                                        // 0 = 97 days gives 97 / 15 = 6.47, truncated to 6.
                                        dias30 = Meses.NumeroDeMesesCon31Dias(Nomina.LastOrDefault().FechaInicio, ConvenioLaboralTrabajadorCategoria.FechaTermino.Value.AddDays(1));
                                        DiasFeb = Meses.SumarDiasSiEsFebreroa30(Nomina.LastOrDefault().FechaInicio, ConvenioLaboralTrabajadorCategoria.FechaTermino.Value.AddDays(1));

                                        diasPago = diasPago + dias30 + DiasFeb;
                                        diasPago = Math.Truncate(diasPago / 15);

                                        // Primavac becomes the period count, replacing 12.
                                        // diasPrima stays 0, so the amount is later taken as 25%
                                        // of these periods.
                                        Primavac = (decimal)diasPago;
                                    }
                                    else
                                    {
                                        // Without any "sueldo" payroll in the year, the factor
                                        // returns to salary / 15. If there is no earlier exempt
                                        // payment, the day span is counted from the contract's own
                                        // start date.
                                        factor = ntc.Sueldo / 15;
                                        decimal diasPago = 0;

                                        // Without salary history no periods are owed, so periodo
                                        // stays 0 and the day count comes from the dates below.
                                        if (TrabajadoresPrima.Contains(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador))
                                            periodo = 0;

                                        if (periodo > 0)
                                            diasPago = periodo;
                                        else if (Nomina1.Count > 0)
                                            diasPago = ConvenioLaboralTrabajadorCategoria.FechaTermino.Value.Subtract(Nomina1.FirstOrDefault().FechaTermino).Days;
                                        else
                                            diasPago = ConvenioLaboralTrabajadorCategoria.FechaTermino.Value.AddDays(1).Subtract(ConvenioLaboralTrabajadorCategoria.FechaInicio).Days;

                                        decimal fac = 0.0328767123287671232876712329m;
                                        Console.WriteLine(string.Format("fac   {0}", fac));

                                        // The bonus days are scaled by fac and by 25%.
                                        diasPrima = diasPago * fac * Convert.ToDecimal(0.25);
                                    }
                                }
                            }
                            // The output block runs only when this payroll's fortnight is Prima1,
                            // Prima2 or Prima3 of the relation parameters, or when the payroll is
                            // a per-request "PARTES PROPORCIONALES" template; && binds before ||,
                            // so those last two tests form one alternative. Otherwise the computed
                            // values are discarded.
                            short QuincenaMes = ConvertToInt.ConvertToInt16(NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes);
                            if (QuincenaMes == NominaTrabajador.ParametrosRelacionLaboral.Prima1 || QuincenaMes == NominaTrabajador.ParametrosRelacionLaboral.Prima3 || QuincenaMes == NominaTrabajador.ParametrosRelacionLaboral.Prima2 || NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.CalculoPorSolicitud && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("PARTES PROPORCIONALES"))
                            {
                                // A study-support record for the worker supplies a percentage that
                                // scales the factor below; no record leaves it at 0 and the factor
                                // unchanged.
                                var ApoyoEstudios = NominaTrabajador.ListaNominaApoyoEstudios.Where(z => z.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                                decimal PorcentajeApoyo = 0;
                                if (ApoyoEstudios != null)
                                    PorcentajeApoyo = ApoyoEstudios.PorcentajeApoyo;

                                decimal Exenta = 0;
                                // A match here enables the administrative-expense bonus at the
                                // end.
                                var PercepcionesGasto = NominaTrabajador.TrabajadoresConPercepcionesCongasto.Where(f => f.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                                PercepcionesNominaTrabajador percepcion = new PercepcionesNominaTrabajador();
                                // Requires a "DIASLABORADOS" variable row for this category,
                                // otherwise the Importe dereference throws.
                                var Dias = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "DIASLABORADOS").FirstOrDefault().Importe;

                                if (PorcentajeApoyo > 0)
                                {
                                    // Scales the daily factor by the support percentage: 50% of
                                    // 300 gives 150.
                                    factor = PorcentajeApoyo * factor / 100;
                                }

                                decimal Percepcion;
                                decimal total;

                                // diasPrima is non-zero only when the settlement branch without
                                // salary history set it.
                                if (diasPrima == 0)
                                {
                                    decimal valor = Primavac * 0.25m;
                                    Console.WriteLine(string.Format("fac   {0}", valor));
                                    // Without a day count from the branch above, the bonus is
                                    // 25% of the Primavac days. For example 12 days give 3.
                                    diasPrima = valor;
                                }

                                // Bonus amount is the daily factor times the bonus days: 300 * 3 =
                                // 900.
                                Percepcion = factor * diasPrima;

                                total = Percepcion;

                                // When the request asks for vacations, total becomes 25% of the
                                // "VACACIONES" line already recorded for this category, for
                                // example 6,000 gives 1,500. It therefore depends on vacations
                                // having been computed earlier in the same run; with no such line,
                                // total stays at Percepcion.
                                if (solicitud != null)
                                {
                                    if (solicitud.CalcularVacaciones)
                                    {
                                        var IdPlantillaNominaPercepcionVacaciones = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VACACIONES").FirstOrDefault().IdPlantillaNominaPercepcion;

                                        var VacTrabajador = NominaTrabajador.ListaPercepcionesTrabajadores.Where(a => a.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && a.IdPlantillaNominaPercepcion == IdPlantillaNominaPercepcionVacaciones).FirstOrDefault();
                                        if (VacTrabajador != null)
                                        {
                                            total = VacTrabajador.Importe * Convert.ToDecimal(0.25);
                                        }
                                    }
                                }

                                // The exempt part exists only in the Prima1 fortnight or a
                                // settlement payroll, and only if Nomina1 found no exempt payment
                                // this year. Outside the settlement branch Nomina1 is always
                                // empty.
                                if (QuincenaMes == NominaTrabajador.ParametrosRelacionLaboral.Prima1 || NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.CalculoPorSolicitud && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("PARTES PROPORCIONALES"))
                                {
                                    if (Nomina1.Count == 0)
                                    {
                                        PercepcionesNominaTrabajador z = new PercepcionesNominaTrabajador();
                                        // Exempt cap is 15 times the UMA amount. With a UMA of 100
                                        // the cap is 1,500: a total of 900 is fully exempt, and a
                                        // total of 2,000 gives 1,500 exempt.
                                        Exenta = NominaTrabajador.ctUMA.Monto * 15;
                                        if (total <= Exenta)
                                            Exenta = total;
                                        // With owed periods the exempt amount is recorded as a
                                        // "DESCUENTO POR PAGO INDEBIDO" deduction. SingleOrDefault
                                        // throws if the template holds more than one deduction of
                                        // that name.
                                        if (periodo > 0)
                                        {
                                            DeduccionesNominaTrabajador nomina = new DeduccionesNominaTrabajador();
                                            nomina.EsImprimibleRecibo = true;
                                            nomina.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                            nomina.IdNomina = NominaTrabajador.Nomina_stNomina.IdNomina;
                                            nomina.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(w => w.Deducciones_ctDeduccion.Deduccion == "DESCUENTO POR PAGO INDEBIDO").SingleOrDefault().IdPlantillaNominaDeduccion;
                                            nomina.Importe = Exenta;
                                            nomina.Concepto = "PRIMA VACACIONAL EXENTA";
                                            NominaTrabajador.ListaDeduccionesTrabajadores.Add(nomina);
                                        }
                                        else
                                        {
                                            // The exempt perception is added even when its amount
                                            // is 0.
                                            z.Importe = Exenta;
                                            z.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                            z.IdNomina = NominaTrabajador.IdNomina;
                                            z.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL EXENTA").FirstOrDefault().IdPlantillaNominaPercepcion;
                                            z.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL EXENTA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                            z.EsImprimibleRecibo = true;
                                            z.Tipo = "NORMAL";
                                            z.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL EXENTA").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;

                                            NominaTrabajador.ListaPercepcionesTrabajadores.Add(z);
                                        }
                                    }

                                }
                                else
                                    if (PorcentajeApoyo > 0 && total != Percepcion)
                                    total = PorcentajeApoyo * total / 100;

                                // Taxed part is total minus the exempt part. Exenta is 0 outside
                                // the exempt block, so there the whole amount is taxed: 2,000 -
                                // 1,500 = 500.
                                percepcion.Importe = total - Exenta;
                                percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                percepcion.IdNomina = NominaTrabajador.IdNomina;
                                percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL GRAVADA").FirstOrDefault().IdPlantillaNominaPercepcion;
                                percepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL GRAVADA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                percepcion.EsImprimibleRecibo = true;
                                percepcion.Tipo = "NORMAL";
                                percepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL GRAVADA").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                                // With owed periods the taxed amount always becomes a deduction,
                                // whatever its sign. Otherwise it is added as a perception only
                                // when positive.
                                if (periodo > 0)
                                {
                                    DeduccionesNominaTrabajador nomina = new DeduccionesNominaTrabajador();
                                    nomina.EsImprimibleRecibo = true;
                                    nomina.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                    nomina.IdNomina = NominaTrabajador.Nomina_stNomina.IdNomina;
                                    nomina.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(z => z.Deducciones_ctDeduccion.Deduccion == "DESCUENTO POR PAGO INDEBIDO").SingleOrDefault().IdPlantillaNominaDeduccion;
                                    nomina.Importe = percepcion.Importe;
                                    nomina.Concepto = "PRIMA VACACIONAL GRAVADA";
                                    NominaTrabajador.ListaDeduccionesTrabajadores.Add(nomina);
                                }
                                else
                                if (percepcion.Importe > 0)


                                    NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion);
                                //Gasto Admin
                                if (PercepcionesGasto != null)
                                {
                                    // Requires a "GASTO ADMINISTRATIVO" perception in the template
                                    // and reads the line already recorded for this category.
                                    var IdPlantillaNominaPercepcion1 = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GASTO ADMINISTRATIVO").FirstOrDefault().IdPlantillaNominaPercepcion;

                                    var Gasto = NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdPlantillaNominaPercepcion == IdPlantillaNominaPercepcion1 && v.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                                    // Converts the 15-day administrative expense into a daily
                                    // amount and multiplies it by Primavac days. For example 300 /
                                    // 15 * 12 = 240. A missing GASTO ADMINISTRATIVO line for this
                                    // category leaves the amount at 0, so nothing is recorded.
                                    var total1 = Gasto != null ? Gasto.Importe / 15 * Primavac : 0;
                                    PercepcionesNominaTrabajador zg = new PercepcionesNominaTrabajador();
                                    zg.Importe = total1;
                                    zg.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                    zg.IdNomina = NominaTrabajador.IdNomina;
                                    zg.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL GASTO ADMINISTRATIVO").FirstOrDefault().IdPlantillaNominaPercepcion;
                                    zg.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL GASTO ADMINISTRATIVO").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                    zg.EsImprimibleRecibo = true;
                                    zg.Tipo = "NORMAL";
                                    zg.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL GASTO ADMINISTRATIVO").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                                    // The "PRIMA VACACIONAL GASTO ADMINISTRATIVO" line is added
                                    // only when positive, so a missing expense line adds nothing.
                                    if (zg.Importe > 0)
                                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(zg);
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// This overload always throws NotSupportedException; callers must use the three-argument
        /// Calcular.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Explicit interface implementation for the adjustment variant. Calls through
        /// IPercepcionBehavior with a bool always throw NotSupportedException.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
            throw new NotSupportedException();
        }
    }
}
