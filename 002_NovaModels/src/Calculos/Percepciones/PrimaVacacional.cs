/*
 * Computes the vacation premium for one worker's category in the current payroll and appends the
 * results to the payroll's perception or deduction lists. It runs only when the template carries
 * an enabled PRIMA VACACIONAL EXENTA concept. Eligibility comes from seniority and recent unpaid
 * leave. The premium day count starts at 8 and can change for leave or for a proportional-parts
 * settlement, which uses Dapper and Entity Framework queries over earlier closed payrolls. The
 * amount is daily base times days: the part up to 15 UMA is exempt, the rest is taxable, and both
 * become deductions instead when there are overpaid days to recover. A share of any GASTO
 * ADMINISTRATIVO already in the list is also added, so that concept must be calculated before this
 * one.
 */
using Dapper;
using Nova.Libraries;
using Nova.Models.Nomina;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Percepciones
{
    /// <summary>
    /// Perception strategy for the vacation premium; only the two-argument-plus-string overload of
    /// Calcular does any work.
    /// </summary>
    public class PrimaVacacional : IPercepcionBehavior
    {
        /// <summary>
        /// Reads the preloaded lookup lists on NominaTrabajador and writes only to its
        /// ListaPercepcionesTrabajadores and ListaDeduccionesTrabajadores. The template must define
        /// the PRIMA VACACIONAL GRAVADA and PRIMA VACACIONAL GASTO ADMINISTRATIVO concepts, and
        /// DESCUENTO POR PAGO INDEBIDO once, because their lookups dereference FirstOrDefault or
        /// SingleOrDefault directly.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {

            // The exempt concept is the gate for the whole premium; if the template lacks it,
            // nothing is calculated, not even the taxable part.
            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL EXENTA")
                .FirstOrDefault() != null)
            {
                // The template's Calcular flag on the exempt concept switches the premium off for
                // this payroll without removing the concept.
                if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL EXENTA")
                        .FirstOrDefault().Calcular)


                {
                    // Proportional-parts request for this worker. It may be null, and later
                    // branches that need it re-check for null.
                    var solicitud = NominaTrabajador.Nomina_PartesProporcionales
                        .Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                    // Stays true when there is no request, so ordinary payrolls always continue to
                    // the seniority and leave checks.
                    bool CalcularBanderita = true;
                    // Matches the last-contract record on both worker and category, so a request
                    // for another category of the same worker does not count.
                    var PartesProporcionalesUltimoContrato = NominaTrabajador.PartesProporcionalesUltimoContrato
                        .Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador && s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                    // Category row used for the calendar-days rules. It is dereferenced without a
                    // null check in both the quinquenio and the deadline branches.
                    var Categoria = NominaTrabajador.Plazas_ctCategoria.Where(s => s.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.IdCategoria).FirstOrDefault();
                    // With a request present, the premium is skipped if the request turns it off
                    // or if no last-contract record exists for this category.
                    if (solicitud != null)
                        if (solicitud.CalcularPrimaVacacional == false || PartesProporcionalesUltimoContrato == null)
                        {
                            CalcularBanderita = false;
                        }
                    if (CalcularBanderita)
                    {
                        List<Nomina_stNomina> NominasPago = new List<Nomina_stNomina>();
                        // Opens its own Dapper connection and closes it right after the leave
                        // query, before the later queries open a second one.
                        var conexion = new DapperQuery("bdNovaEntities");
                        //Se revisa que si dentro de las dos nominas que aplican hay alguna licencia registrada para checarlo  
                        var query = @"  select * from vwLicenciasTrabajadores where IdTrabajador =@IdTrabajador 
    and FechaTerminoIncidencia <=@FechaTermino AND   year(FechaTerminoIncidencia) =@Anio
and Incidencia in('LICENCIA SIN GOCE DE SUELDO PARA ATENDER SITUACIONES PERSONALES','LICENCIA SIN GOCE DE SUELDO PARA OCUPAR PUESTO DE ELECCIÓN POPULAR')";
                        // Returns unpaid personal-leave or elected-office leaves of this worker
                        // that ended on or before the payroll end date and in the same year.
                        List<vwLicenciasTrabajadores> licencias = conexion.connection.Query<vwLicenciasTrabajadores>(query, new
                        {
                            IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador,
                            FechaTermino = NominaTrabajador.Nomina_stNomina.FechaTermino.Date,
                            Anio = NominaTrabajador.Nomina_stNomina.FechaTermino.Year
                        }).ToList();
                        // Set only when a qualifying leave ended less than 180 days before the
                        // payroll period ends.
                        bool LicenciaSinGoce = false;
                        if (licencias.Count() > 0)
                        {
                            // Measures from the day after the payroll end to the end of the first
                            // row returned. For example, a leave that ended 100 days before that
                            // day gives resta.Days = 100, so the flag is set; 200 days leaves it
                            // false.
                            TimeSpan resta = NominaTrabajador.Nomina_stNomina.FechaTermino.AddDays(1) - licencias.FirstOrDefault().FechaTerminoIncidencia.Value;
                             if (resta.Days < 180)
                                LicenciaSinGoce = true;
                        }
                        conexion.Close();
                        //Validamos los años y los meses de los quinquenios
                      var antiguedad = NominaTrabajador.QuinquenioTrabajadorAntiguedad.
                          getAntiguedadPorTrabajador(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador);

                        // For request-driven PARTES PROPORCIONALES templates, six months or more
                        // of seniority forces the premium even if a recent unpaid leave was found.
                        bool ModificarFecha2 = false;
                        if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.CalculoPorSolicitud && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("PARTES PROPORCIONALES"))
                        {
                            if (antiguedad.Years > 0 || antiguedad.Years == 0 && antiguedad.Months >= 6)
                                ModificarFecha2 = true;
                        }
                        // Because && binds before ||, this reads as (no leave and at least one
                        // year) or (zero years and six months or more) or the forced flag. A
                        // worker with 0 years and 7 months therefore passes even with
                        // LicenciaSinGoce set, while one with 2 years and a recent leave does not.
                        if (!LicenciaSinGoce && antiguedad.Years > 0 || antiguedad.Years == 0 && antiguedad.Months >= 6 || ModificarFecha2)
                        {
                            PercepcionesNominaTrabajador PrimaVacacionalExenta = new PercepcionesNominaTrabajador();
                            // Hourly cost entry for the worker's category. It is dereferenced at
                            // the daily base line below, so the category must have a current
                            // cost-per-hour row.
                            Plazas_ctCostoHoraJornada CostoHora = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();
                            // Preloaded unpaid-leave record specific to the premium, matched by
                            // category. It decides which of the two day-adjustment branches below
                            // runs.
                            var LicenciaSinGocePrimaVacacional = NominaTrabajador.LicenciasTrabajadoresPrimavacacional.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();

                            // Premium days. It starts at 8 and becomes the multiplier of the daily
                            // base and the divisor-weighted gasto share further down.
                            decimal Formula = 8.0M;
                            // Daily quinquenio amount added to the base. It stays 0 for every
                            // category outside the five listed below.
                            decimal quin = 0;
                            //aqui inicia validacion de quinquenio
                            if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "SUPERVISOR"
                                || ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "INGENIERO EN SISTEMAS"
                                || ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "SECRETARIA DE DIRECTOR DE AREA"
                                || ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "SECRETARIA DE DIRECTOR GENERAL"
                                || ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "COORDINADOR DE TÉCNICOS ESPECIALIZADOS")
                            {


                                // Calendar-day categories divide by the calendar day count of the
                                // payroll, and the rest by the payroll's working day count.
                                int dias = 0;
                                if (Categoria.CalcularNominaDiasCalendario)
                                    dias = NominaTrabajador.DiasNominaCalendario;
                                else
                                    dias = NominaTrabajador.DiasNomina;



                                decimal QUinquenio = NominaTrabajador.ImporteQuinquenioTrabajadorHomologados(ConvenioLaboralTrabajadorCategoria);
                                if (QUinquenio != 0)
                                {
                                    // Converts the period quinquenio to a daily figure. For
                                    // example, 300 over 15 days gives 20. A nonzero quinquenio
                                    // with a zero day count would throw DivideByZeroException.
                                    quin = QUinquenio / dias;
                                }
                            }
                            // Daily base: the category's minimum hours times the hourly cost,
                            // truncated to two decimals. For example, 8 h × 55.555 = 444.44. The
                            // settlement branch may later replace it with the stored daily salary.
                            decimal IncluidoHorasExtras = NominaTrabajador.Truncate(CostoHora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo * CostoHora.CostoPorHora, 2);
                            // Number of 15-day blocks to recover when a premium was already paid
                            // past the worker's contract end. Any positive value turns the premium
                            // lines into deductions.
                            var DiasaQuitar = 0;



                            // A premium-specific unpaid leave that has already ended by this
                            // payroll's end reduces the 8 days by the amount DiasdePrima returns.
                            // A leave with no end date, or one ending later, leaves Formula at 8.
                            if (LicenciaSinGocePrimaVacacional != null)
                            {
                                if (LicenciaSinGocePrimaVacacional.FechaTerminoIncidencia.HasValue)
                                    if (LicenciaSinGocePrimaVacacional.FechaTerminoIncidencia <= NominaTrabajador.Nomina_stNomina.FechaTermino)
                                    {

                                        Formula = Formula - NominaTrabajador.DiasdePrima(ConvenioLaboralTrabajadorCategoria, LicenciaSinGocePrimaVacacional);
                                    }
                            }
                            else
                            {
                                // Reached only when there is no premium-specific leave. This is
                                // the proportional-parts settlement, which works out premium days
                                // from what was already paid this year.
                                if (solicitud != null && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.CalculoPorSolicitud && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("PARTES PROPORCIONALES"))
                                {
                                    bdNovaEntities conexionq = new bdNovaEntities();
                                    // Entity Framework lookup of the labour-relation parameters
                                    // whose final date falls in the request year. Its Prima1 and
                                    // Prima2 are the fortnight numbers in which premiums are paid,
                                    // and it is dereferenced without a null check when NominasPago
                                    // is non-empty.
                                    var parametroq = conexionq.Catalogos_ctParametrosRelacionLaboral.Where(a => a.IdRelacionConvenioLaboral == NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.IdRelacionConvenioLaboral
                                          && a.FechaFinal.Value.Year == solicitud.Año).FirstOrDefault();
                                    var conexionq2 = new DapperQuery("bdNovaEntities");
                                    var parametrosConsulta = new
                                    {
                                        IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador,
                                        Anio = solicitud.Año
                                    };
                                    // Closed payrolls with PARA PAGO status in the request year
                                    // where this worker received the exempt premium, newest first.
                                    // A non-empty result means an exempt premium was already paid,
                                    // and this also blocks a second exempt amount later.
                                    var query2 = "select a.* from \r\n" +
                                        "Nomina_stNomina a \r\n" +
                                        "inner join Nomina_stNominaTrabajador b on a.idnomina=b.IdNomina \r\n" +
                                        "inner join Percepciones_stNominaTrabajadorPercepciones ss on ss.IdNominaTrabajador=b.IdNominaTrabajador\r\n" +
                                        "inner join Nomina_ctPlantillaNomina c on c.IdPlantillaNomina=a.IdPlantillaNomina \r\n" +
                                        "inner join Percepciones_stPlantillaNominaPercepciones pp on pp.IdPlantillaNominaPercepcion=ss.IdPlantillaNominaPercepcion\r\n" +
                                        "inner join Percepciones_ctPercepcion per on per.IdPercepcion=pp.IdPercepcion\r\n" +
                                        "inner join Nomina_stNominaTrabajadorEstatus d on d.IdNominaTrabajadorEstatus=b.IdNominaTrabajadorEstatus \r\n" +
                                        "inner join Convenios_stConvenioLaboralTrabajadorCategoria f on f.IdConvenioLaboralTrabajadorCategoria=b.IdConvenioLaboralTrabajadorCategoria \r\n" +
                                        "inner join Convenios_stConvenioLaboralTrabajador g on g.IdConvenioLaboralTrabajador =f.IdConvenioLaboralTrabajador \r\n" +
                                        "inner join Nomina_stNominaTrabajadorEstatusGrupo w on w.IdNominaTrabajadorEstatusGrupo=d.IdNominaTrabajadorEstatusGrupo \r\n" +
                                        "where a.EsCerrada=1 and g.IdTrabajador=@IdTrabajador"
                                        + " and w.EstatusNominaGrupo='PARA PAGO' AND YEAR(A.FECHATERMINO)=@Anio and per.Percepcion like '%PRIMA VACACIONAL EXENTA%' order by  a.fechatermino desc";

                                    NominasPago = conexionq2.connection.Query<Nomina_stNomina>(query2, parametrosConsulta).ToList();
                                    // Closed, payable salary payroll headers that start in the
                                    // request year, newest first. FirstOrDefault is the latest one
                                    // and LastOrDefault is the earliest.
                                    var query4 = "select b.* from Nomina_stNominaTrabajador a\r\n" +
                                                "inner join Nomina_stNomina b on a.idnomina=b.idnomina\r\n" +
                                                "inner join [Nomina_ctPlantillaNomina] c on b.idplantillanomina=c.idplantillanomina\r\n" +
                                                "inner join Convenios_stConvenioLaboralTrabajadorCategoria d on d.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria\r\n" +
                                                "inner join Convenios_stConvenioLaboralTrabajador w on w.IdConvenioLaboralTrabajador=d.IdConvenioLaboralTrabajador\r\n" +
                                                "inner join Plazas_stDistribucionPlazaCategoria f on f.IdDistribucionPlazaCategoria=d.IdDistribucionPlazaCategoria\r\n" +
                                                "inner join Nomina_stNominaTrabajadorEstatus r on r.IdNominaTrabajadorEstatus=a.IdNominaTrabajadorEstatus \r\n" +
                                                "inner join Nomina_stNominaTrabajadorEstatusGrupo z on z.IdNominaTrabajadorEstatusGrupo=r.IdNominaTrabajadorEstatusGrupo \r\n" +
                                                "where z.EstatusNominaGrupo='PARA PAGO'  and b.EsCerrada=1 and year(b.fechainicio)=@Anio and  c.Plantilla like '%sueldo%' and w.IdTrabajador=@IdTrabajador"
                                       + "  order by b.fechatermino desc";
                                    var MiAguinaldo = conexionq2.connection.Query<Nomina_stNomina>(query4, parametrosConsulta).ToList();
                                  
                                    // Same filter as the salary query but returning the worker
                                    // rows, so the latest row's SueldoDiario can serve as the
                                    // daily base.
                                    var query5 = " select a.* from Nomina_stNominaTrabajador a\r\n" +
                                  "inner join Nomina_stNomina b on a.idnomina=b.idnomina\r\n" +
                                  "inner join [Nomina_ctPlantillaNomina] c on b.idplantillanomina=c.idplantillanomina\r\n" +
                                  "inner join Convenios_stConvenioLaboralTrabajadorCategoria d on d.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria\r\n" +
                                  "inner join Convenios_stConvenioLaboralTrabajador w on w.IdConvenioLaboralTrabajador=d.IdConvenioLaboralTrabajador\r\n" +
                                  "inner join Plazas_stDistribucionPlazaCategoria f on f.IdDistribucionPlazaCategoria=d.IdDistribucionPlazaCategoria\r\n" +
                                  "  inner join Nomina_stNominaTrabajadorEstatus q on q.IdNominaTrabajadorEstatus=a.IdNominaTrabajadorEstatus\r\n" +
                                  "inner join Nomina_stNominaTrabajadorEstatusGrupo gn on gn.IdNominaTrabajadorEstatusGrupo=q.IdNominaTrabajadorEstatusGrupo\r\n" +
                                  "where EstatusNominaGrupo ='PARA PAGO' and b.EsCerrada=1 and year(b.fechainicio)=@Anio and  c.Plantilla like '%sueldo%' and w.IdTrabajador=@IdTrabajador"
                                  + " order by b.fechatermino desc";
                                    var MiSBD = conexionq2.connection.Query<Nomina_stNominaTrabajador>(query5, parametrosConsulta).ToList();
                                    conexionq2.Close();


                                    bool aplica = false;
                                    if (NominasPago.Count > 0)
                                    {
                                        // If the last exempt premium was paid in the Prima1
                                        // fortnight and the latest salary payroll is before
                                        // fortnight 9, the overpaid blocks are counted from the
                                        // contract end to the April limit built from the request
                                        // year.
                                        if ((int?)parametroq.Prima1 == NominasPago.FirstOrDefault().IdQuincenaMes)
                                        {
                                            if (MiAguinaldo.FirstOrDefault().IdQuincenaMes >= 9)
                                                aplica = true;
                                            else
                                            {
                                                DateTime LimiteDePago1 = DateTime.Parse(solicitud.Año + "-04-30");
                                                // Integer division into 15-day blocks. For example,
                                                // a contract ending 45 days before the limit gives
                                                // 3, and 44 days gives 2.
                                                DiasaQuitar = LimiteDePago1.Subtract(ConvenioLaboralTrabajadorCategoria.FechaTermino.Value).Days / 15;
                                            }
                                        }
                                        // Same rule for the Prima2 fortnight, with threshold 18
                                        // and the August limit. This is checked after Prima1, so
                                        // if both match it overwrites DiasaQuitar.
                                        if ((int?)parametroq.Prima2 == NominasPago.FirstOrDefault().IdQuincenaMes)
                                        {
                                            if (MiAguinaldo.FirstOrDefault().IdQuincenaMes >= 18)
                                                aplica = true;
                                            else
                                            {
                                                DateTime LimiteDePago2 = DateTime.Parse(solicitud.Año + "-08-30");
                                                // Calendar-day categories push the August limit one
                                                // day later, which adds one day to the span before
                                                // dividing by 15.
                                                if (Categoria.CalcularNominaDiasCalendario)
                                                    LimiteDePago2 = LimiteDePago2.AddDays(1);
                                                DiasaQuitar = LimiteDePago2.Subtract(ConvenioLaboralTrabajadorCategoria.FechaTermino.Value).Days / 15;
                                            }
                                        }

                                    }


                                    // Without any salary payroll this year, Formula and the daily
                                    // base keep their earlier values.
                                    if (MiAguinaldo.Count > 0)
                                    {
                                        // Settlement pays on the stored daily salary of the latest
                                        // salary row in place of hours × cost.
                                        IncluidoHorasExtras = MiSBD.FirstOrDefault().SueldoDiario;
                                        double DiasaColocar = 0;
                                        int Aguinaldo = 0;
                                        int Septimo = 0;
                                        // The starting count is the blocks to recover if any.
                                        // Otherwise it is the days from the last exempt-premium
                                        // payroll end to the contract end, or, with none paid, the
                                        // days from the earliest salary payroll start to the day
                                        // after the contract end.
                                        if (DiasaQuitar > 0)
                                            DiasaColocar = DiasaQuitar;
                                        else
                                        {
                                            if (NominasPago.Count > 0)

                                                DiasaColocar = ConvenioLaboralTrabajadorCategoria.FechaTermino.Value.Subtract(NominasPago.FirstOrDefault().FechaTermino).Days;
                                            else DiasaColocar = ConvenioLaboralTrabajadorCategoria.FechaTermino.Value.AddDays(1).Subtract(MiAguinaldo.LastOrDefault().FechaInicio).Days;

                                        }
                                        // Both Meses helper results are taken over the span from
                                        // the earliest salary payroll start to the day after the
                                        // contract end, and are added to the day count before it
                                        // is converted.
                                        Aguinaldo = Meses.NumeroDeMesesCon31Dias(MiAguinaldo.LastOrDefault().FechaInicio, ConvenioLaboralTrabajadorCategoria.FechaTermino.Value.AddDays(1));
                                        Septimo = Meses.SumarDiasSiEsFebreroa30(MiAguinaldo.LastOrDefault().FechaInicio, ConvenioLaboralTrabajadorCategoria.FechaTermino.Value.AddDays(1));
                                        DiasaColocar = DiasaColocar + Aguinaldo + Septimo;
                                        // One premium day per full 15 days. For example, 165 + 0 +
                                        // 0 gives 11, and 170 also gives 11 after truncation. The
                                        // result replaces the default 8.
                                        DiasaColocar = Math.Truncate(DiasaColocar / 15);
                                        Formula = (decimal)DiasaColocar;

                                    }
                                }
                                else if (LicenciaSinGocePrimaVacacional != null)
                                {
                                    Formula = Formula - NominaTrabajador.DiasdePrimaPorbaja(ConvenioLaboralTrabajadorCategoria);

                                }
                            }


                            // Current payroll fortnight number, compared against the three premium
                            // fortnights in the loaded parameters.
                            short qna = ConvertToInt.ConvertToInt16(NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes);
                            // The amount is only produced in a premium fortnight or in a
                            // request-driven proportional-parts payroll. Otherwise every step
                            // above only prepared values.
                            if (qna == NominaTrabajador.ParametrosRelacionLaboral.Prima1
                                || qna == NominaTrabajador.ParametrosRelacionLaboral.Prima3
                                || qna == NominaTrabajador.ParametrosRelacionLaboral.Prima2
                                || (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.CalculoPorSolicitud && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("PARTES PROPORCIONALES")))
                            {
                                // Study-support percentage for the worker. It stays 0 when there
                                // is no record and is applied only in the non-Prima1 branch below.
                                var BTA = NominaTrabajador.ListaNominaApoyoEstudios.Where(z => z.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                                decimal estudios = 0;
                                if (BTA != null)
                                    estudios = BTA.PorcentajeApoyo;



                                // Exempt amount. It stays 0 unless the Prima1 or settlement branch
                                // sets it, which makes the whole premium taxable.
                                decimal Tope = 0;
                                var gasto = NominaTrabajador.TrabajadoresConPercepcionesCongasto.Where(f => f.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();

                                PercepcionesNominaTrabajador PrimaVacacionalGravada = new PercepcionesNominaTrabajador();
                                // Requires a DIASLABORADOS variable for this category. Without
                                // one, FirstOrDefault yields null and reading Importe throws.
                                decimal BasePercepciones = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "DIASLABORADOS").FirstOrDefault().Importe;


                                    decimal MultiplicacionPercepciones = 0;
                                // Total premium = (daily base + daily quinquenio) × premium days.
                                // For example, (444.44 + 20) × 8 = 3715.52.
                                MultiplicacionPercepciones = (IncluidoHorasExtras + quin) * Formula;
                                var prima = NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.CalculoPorSolicitud && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("PARTES PROPORCIONALES");


                                // The exempt split happens only in the Prima1 fortnight or in a
                                // settlement, and only if no exempt premium was paid earlier this
                                // year. NominasPago is filled only in the settlement branch, so it
                                // is always empty in a regular payroll.
                                if (qna == NominaTrabajador.ParametrosRelacionLaboral.Prima1
                                    || prima == true)
                                {
                                    if (NominasPago.Count == 0)
                                    {
                                        // Exemption cap of 15 UMA, lowered to the total if
                                        // smaller. With UMA 100 the cap is 1500, so a total of
                                        // 3715.52 gives an exempt 1500 and a taxable 2215.52,
                                        // while a total of 900 is fully exempt.
                                        Tope = NominaTrabajador.ctUMA.Monto * 15;
                                        if (MultiplicacionPercepciones <= Tope)
                                            Tope = MultiplicacionPercepciones;

                                        // When blocks must be recovered, the exempt amount is
                                        // booked as an undue-payment deduction, labelled with the
                                        // exempt concept, instead of being paid. SingleOrDefault
                                        // throws if the template defines that deduction more than
                                        // once.
                                        if (DiasaQuitar > 0)
                                        {
                                            DeduccionesNominaTrabajador primavacacionalindebida = new DeduccionesNominaTrabajador();
                                            primavacacionalindebida.EsImprimibleRecibo = true;
                                            primavacacionalindebida.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                            primavacacionalindebida.IdNomina = NominaTrabajador.Nomina_stNomina.IdNomina;
                                            primavacacionalindebida.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(z => z.Deducciones_ctDeduccion.Deduccion == "DESCUENTO POR PAGO INDEBIDO").SingleOrDefault().IdPlantillaNominaDeduccion;
                                            primavacacionalindebida.Importe = Tope;
                                            primavacacionalindebida.Concepto = "PRIMA VACACIONAL EXENTA";
                                            if (Tope > 0)
                                                NominaTrabajador.ListaDeduccionesTrabajadores.Add(primavacacionalindebida);
                                        }
                                        else
                                        {

                                            // The percepcion fields are copied from the template's
                                            // exempt concept, which was already proven to exist at
                                            // the top of the method.
                                            PrimaVacacionalExenta.Importe = Tope;
                                            PrimaVacacionalExenta.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                            PrimaVacacionalExenta.IdNomina = NominaTrabajador.IdNomina;
                                            PrimaVacacionalExenta.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion
                                            == "PRIMA VACACIONAL EXENTA").FirstOrDefault().IdPlantillaNominaPercepcion;

                                            PrimaVacacionalExenta.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion
                                             == "PRIMA VACACIONAL EXENTA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                            PrimaVacacionalExenta.IdPercepcion =
                                            NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == PrimaVacacionalExenta.IdPlantillaNominaPercepcion).FirstOrDefault().IdPercepcion;
                                            PrimaVacacionalExenta.Percepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == PrimaVacacionalExenta.IdPlantillaNominaPercepcion).FirstOrDefault().Percepciones_ctPercepcion.Percepcion;
                                            PrimaVacacionalExenta.EsImprimibleRecibo = true;
                                            PrimaVacacionalExenta.Tipo = "NORMAL";
                                            PrimaVacacionalExenta.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL EXENTA").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                                      NominaTrabajador.ListaPercepcionesTrabajadores.Add(PrimaVacacionalExenta);
                                        }




                                    }
                                }
                                else
                                {
                                    // Outside Prima1 and settlements, study support scales the
                                    // total. For example, 50 turns 3715.52 into 1857.76. Tope is
                                    // still 0 here, so all of it is taxable.
                                    if (estudios > 0)
                                        MultiplicacionPercepciones = (estudios * MultiplicacionPercepciones) / 100;
                                }
                                // Taxable part = total − exempt. It is zero when the total is
                                // below the cap and the whole total when no exempt split happened.
                                PrimaVacacionalGravada.Importe = (MultiplicacionPercepciones) - Tope;

                                PrimaVacacionalGravada.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                PrimaVacacionalGravada.IdNomina = NominaTrabajador.IdNomina;
                                PrimaVacacionalGravada.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion
                                == "PRIMA VACACIONAL GRAVADA").FirstOrDefault().IdPlantillaNominaPercepcion;
                                PrimaVacacionalGravada.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion
                                 == "PRIMA VACACIONAL GRAVADA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                PrimaVacacionalGravada.EsImprimibleRecibo = true;
                                PrimaVacacionalGravada.Tipo = "NORMAL";
                                PrimaVacacionalGravada.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL GRAVADA").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;

                                // Overpaid blocks turn the taxable part into a deduction as well,
                                // so in that case nothing is added as a perception.
                                if (DiasaQuitar > 0)
                                {
                                    DeduccionesNominaTrabajador primavacacionalindebida = new DeduccionesNominaTrabajador();

                                    primavacacionalindebida.EsImprimibleRecibo = true;
                                    primavacacionalindebida.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                    primavacacionalindebida.IdNomina = NominaTrabajador.Nomina_stNomina.IdNomina;
                                    primavacacionalindebida.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(z => z.Deducciones_ctDeduccion.Deduccion == "DESCUENTO POR PAGO INDEBIDO").SingleOrDefault().IdPlantillaNominaDeduccion;


                                    primavacacionalindebida.Importe = PrimaVacacionalGravada.Importe;

                                    primavacacionalindebida.Concepto = "PRIMA VACACIONAL GRAVADA";
                                    if (PrimaVacacionalGravada.Importe > 0)
                                        NominaTrabajador.ListaDeduccionesTrabajadores.Add(primavacacionalindebida);
                                }
                                else
                                {
                                    // Zero or negative taxable amounts are not recorded.
                                    if (PrimaVacacionalGravada.Importe > 0)
                                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(PrimaVacacionalGravada);


                                }
                                // Workers with an administrative fee get a share of the GASTO
                                // ADMINISTRATIVO already in this payroll's perceptions; without it
                                // nothing is added.
                                if (gasto != null)
                                {

                                    // Finds this category's GASTO ADMINISTRATIVO line in the
                                    // perceptions already added for the current payroll.
                                    short IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GASTO ADMINISTRATIVO").FirstOrDefault().IdPlantillaNominaPercepcion;
                                    var PrimaGasto = NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdPlantillaNominaPercepcion == IdPlantillaNominaPercepcion && v.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                                    // Scales the period gasto to premium days. For example, 600 /
                                    // 15 × 8 = 320. If the gasto line is absent, the amount is 0
                                    // and the check below adds nothing.
                                    decimal Gasto = PrimaGasto != null ? ((PrimaGasto.Importe / 15) * Formula) : 0;
                                    PercepcionesNominaTrabajador PrimaVacacionalGastoAdministativo = new PercepcionesNominaTrabajador();
                                    PrimaVacacionalGastoAdministativo.Importe = Gasto;
                                    PrimaVacacionalGastoAdministativo.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                    PrimaVacacionalGastoAdministativo.IdNomina = NominaTrabajador.IdNomina;
                                    PrimaVacacionalGastoAdministativo.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion
                                    == "PRIMA VACACIONAL GASTO ADMINISTRATIVO").FirstOrDefault().IdPlantillaNominaPercepcion;
                                    PrimaVacacionalGastoAdministativo.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion
                                     == "PRIMA VACACIONAL GASTO ADMINISTRATIVO").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                    PrimaVacacionalGastoAdministativo.EsImprimibleRecibo = true;
                                    PrimaVacacionalGastoAdministativo.IdPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == PrimaVacacionalGastoAdministativo.IdPlantillaNominaPercepcion).FirstOrDefault().IdPercepcion;
                                    PrimaVacacionalGastoAdministativo.Percepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == PrimaVacacionalGastoAdministativo.IdPlantillaNominaPercepcion).FirstOrDefault().Percepciones_ctPercepcion.Percepcion;
                                    PrimaVacacionalGastoAdministativo.Tipo = "NORMAL";
                                    PrimaVacacionalGastoAdministativo.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL GASTO ADMINISTRATIVO").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                                    if (PrimaVacacionalGastoAdministativo.Importe > 0)
                                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(PrimaVacacionalGastoAdministativo);

                                }
                            }
                        }
                    }


                }
            }

        }


        /// <summary>
        /// Overload with an extra concept argument. It has an empty body, so calls through it add
        /// nothing.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)
        {
        }

        /// <summary>
        /// Explicit interface member taking an adjustment flag. It is empty, so calls through an
        /// IPercepcionBehavior reference with this signature produce no premium.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
        }
    }
}
