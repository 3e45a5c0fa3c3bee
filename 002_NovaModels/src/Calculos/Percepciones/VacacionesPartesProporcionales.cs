/*
 * Computes the proportional vacation perception (VACACIONES) for one worker's contract category in
 * a payroll run, and adds it to that worker's perception list. Calcular acts only under three
 * conditions: the payroll template has a VACACIONES perception marked to calculate, the worker has
 * a proportional-parts adjustment with CalcularVacaciones set, and the worker has a last-contract
 * record. It then uses Dapper to read the worker's closed, payable salary nóminas for the
 * adjustment year. If any exist, days come from aguinaldo periods or unpaid-leave licences and are
 * priced at the latest daily wage; otherwise days come from the contract span or licences and are
 * priced at the current salary divided by 15. In both cases, a per-day factor chosen by labour
 * agreement turns the day count into paid days.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Dapper;
using Nova.Libraries;
using Nova.Models.Calculos;
using Nova.Models.Nomina;
using System.Data.Entity.Core.Objects;

namespace Nova.Models.Calculos.Percepciones
{
    /// <summary>
    /// Strategy for the VACACIONES perception, used through IPercepcionBehavior alongside other
    /// perception calculators.
    /// </summary>
    public class VacacionesPartesProporcionales : IPercepcionBehavior
    {

        /// <summary>
        /// Works only through side effects: it appends at most one PercepcionesNominaTrabajador to
        /// NominaTrabajador.ListaPercepcionesTrabajadores and returns nothing. Each unmet
        /// precondition makes it return silently. The per argument is not read.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            //Busca la percepcion de vacaciones
            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VACACIONES").FirstOrDefault() != null)
            {
                // Fetched again after the null test above. The VACACIONES row is looked up by name
                // several more times below, so template rows must carry the exact text
                // "VACACIONES".
                var percepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VACACIONES").FirstOrDefault();

                // The template's Calcular flag is the switch that enables this perception for the
                // run.
                if (percepcion.Calcular)
                {
                    //Busca a los Ajuste Parte proporcinal
                    var ajuste=NominaTrabajador.Nomina_PartesProporcionales.Where(a=>a.IdTrabajador==ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();

                    // Both lookups match on IdTrabajador from the contract category. A worker with
                    // no adjustment or no last-contract row gets no vacation perception.
                    var ultimoContrato = NominaTrabajador.PartesProporcionalesUltimoContrato.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();


                    // ajuste supplies the year (Año) used in every query, plus the category whose
                    // end date drives the docente schedule.
                    if (ajuste != null && ultimoContrato!=null)
                    {
                        if (ajuste.CalcularVacaciones == true)
                        {

                            // This salary is used only in the branch without earlier nóminas,
                            // where it becomes the base for prorrogas.
                            NominaParaContrato sueldoTrabajador = new NominaParaContrato();

                            CalculadoraSueldo calculadora = new CalculadoraSueldo();

                            //Obtener el sueldo del trabajador
                            if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Convenios_stRelacionConvenioLaboral.Catalogos_ctRelacionLaboral.RelacionLaboral == "ADMINISTRATIVO")
                            {

                                // Administrative staff are priced with zero hours and the salary
                                // in force at the nómina's start date.
                                sueldoTrabajador = calculadora.getSueldoVigente(ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria, 0, NominaTrabajador.Nomina_stNomina.FechaInicio);
                            }
                            else
                            {

                                // Docente hours are loaded as of the adjustment category's end
                                // date, formatted yyyyMMdd. This requires that FechaTermino has a
                                // value.
                                NominaTrabajador.setHorariosDocentes(ajuste.Convenios_stConvenioLaboralTrabajadorCategoria.FechaTermino.Value.ToString("yyyyMMdd"), false, false, false, 0);
                                var horario = NominaTrabajador.getHorarioActualDocente(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex);

                                //Obtener el nuevo sueldo
                                int Nohoras = horario.NominaHorariosDocentesDetalle.Where(q => q.TipoHoras != "HORAS CLUB").Sum(q => q.Horas).Value;
                                // Hours of type "HORAS CLUB" are excluded from the count passed to
                                // the salary lookup. An empty schedule sums to 0.
                                sueldoTrabajador = calculadora.getSueldoVigente(ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria, Nohoras, NominaTrabajador.Nomina_stNomina.FechaInicio);
                            }
                           
                            int idtrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                            // Dapper binds these property names to @Anio and @IdTrabajador in the
                            // queries and licence lookups below. The year comes from the
                            // adjustment, not from the current nómina.
                            var parametros = new { Anio = ajuste.Año, IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador };
                            List<Nomina_stNomina> ListanominasAnteriores = new List<Nomina_stNomina>();
                            // The connection opened here is shared by both nómina queries and the
                            // licence queries, and is closed only at the end of the block.
                            DapperQuery dp = new DapperQuery("bdNovaEntities");
                            // Selects nómina headers that meet all of these conditions: the
                            // template name contains "sueldo", the nómina is closed, it starts in
                            // the adjustment year, the worker's status group is 'PARA PAGO', and
                            // the row belongs to this worker. Rows are ordered newest end date
                            // first.
                            string query =

                            @"select b.* from Nomina_stNominaTrabajador a
inner join Nomina_stNomina b on a.idnomina=b.idnomina
inner join [Nomina_ctPlantillaNomina] c on b.idplantillanomina=c.idplantillanomina
inner join Convenios_stConvenioLaboralTrabajadorCategoria d on d.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria
inner join Convenios_stConvenioLaboralTrabajador w on w.IdConvenioLaboralTrabajador=d.IdConvenioLaboralTrabajador
inner join Plazas_stDistribucionPlazaCategoria f on f.IdDistribucionPlazaCategoria=d.IdDistribucionPlazaCategoria
  inner join Nomina_stNominaTrabajadorEstatus q on q.IdNominaTrabajadorEstatus=a.IdNominaTrabajadorEstatus
inner join Nomina_stNominaTrabajadorEstatusGrupo gn on gn.IdNominaTrabajadorEstatusGrupo=q.IdNominaTrabajadorEstatusGrupo
where EstatusNominaGrupo ='PARA PAGO' and b.EsCerrada=1 and year(b.fechainicio)=@Anio and  c.Plantilla like '%sueldo%' and w.IdTrabajador=@IdTrabajador  order by b.fechatermino desc";



                            ListanominasAnteriores = dp.connection.Query<Nomina_stNomina>(query, parametros).ToList();

                            // Same joins, filters, parameters and ordering as the header query,
                            // but returns the worker's nómina rows. The first element is therefore
                            // the most recently ending payable row.
                            query =
                            @"select a.* from Nomina_stNominaTrabajador a
inner join Nomina_stNomina b on a.idnomina=b.idnomina
inner join [Nomina_ctPlantillaNomina] c on b.idplantillanomina=c.idplantillanomina
inner join Convenios_stConvenioLaboralTrabajadorCategoria d on d.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria
inner join Convenios_stConvenioLaboralTrabajador w on w.IdConvenioLaboralTrabajador=d.IdConvenioLaboralTrabajador
inner join Plazas_stDistribucionPlazaCategoria f on f.IdDistribucionPlazaCategoria=d.IdDistribucionPlazaCategoria
  inner join Nomina_stNominaTrabajadorEstatus q on q.IdNominaTrabajadorEstatus=a.IdNominaTrabajadorEstatus
inner join Nomina_stNominaTrabajadorEstatusGrupo gn on gn.IdNominaTrabajadorEstatusGrupo=q.IdNominaTrabajadorEstatusGrupo
where EstatusNominaGrupo ='PARA PAGO' and b.EsCerrada=1 and year(b.fechainicio)=@Anio and  c.Plantilla like '%sueldo%' and w.IdTrabajador=@IdTrabajador order by b.fechatermino desc";

                            List<Nomina_stNominaTrabajador> ListanominaTrabAnteriores = dp.connection.Query<Nomina_stNominaTrabajador>(query, parametros).ToList();

                            // dias accumulates the day count to be priced. d, d2 and e hold each
                            // period's base days and the two Meses adjustments.
                            short dias = 0;
                            int d = 0;
                            int d2 = 0;
                            double e = 0;
                            // Having earlier payable nóminas selects the aguinaldo or licence path
                            // priced at the historic daily wage. Otherwise the contract-span path
                            // below is used.
                            if (ListanominasAnteriores.Count > 0)
                            {
                                //Obtener los aguinaldos y Calcular dias
                                var aguinaldos = NominaTrabajador.ListaAguinaldoTrabajadores.Where(z => z.IdTrabajador == idtrabajador && z.IdConvenioLaboralTrabajadorCategoria <= ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).OrderBy(a => a.FechaInicio).ToList();
                                var categoria = NominaTrabajador.Plazas_ctCategoria.Where(s => s.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.IdCategoria).FirstOrDefault();


                                //Obtener los dias entre cada periodo ya calculado y provisionado y sumar
                                int ix = 1;
                                // An open-ended contract category ignores aguinaldos entirely and
                                // counts only the earliest-ending unpaid-leave licence of the
                                // year. With no such licence, dias stays 0 and the importe is 0.
                                if (ConvenioLaboralTrabajadorCategoria.FechaTermino == null && ajuste != null)
                                {
                                    // Licences whose Incidencia contains "SIN GOCE DE SUELDO" and
                                    // that start in the adjustment year, earliest end first.
                                    string queryL = @"  select * from vwLicenciasTrabajadores
                                            where idtrabajador=@IdTrabajador
                                            and Incidencia like '%SIN GOCE DE SUELDO%'
                                            AND YEAR(FechaInicioIncidencia)=@Anio order by FechaTerminoIncidencia ";

                                    List<vwLicenciasTrabajadores> incidencias = dp.connection.Query<vwLicenciasTrabajadores>(queryL, parametros).ToList();
                                    if (incidencias.Count > 0)
                                    {
                                        // Only the first licence is used: its start date's days
                                        // within its four-month window become the whole day count.
                                        dias = (short)DiasDelPeriodo(incidencias[0].FechaInicioIncidencia);

                                    }

                                }
                                else
                                {
                                    // Counts each aguinaldo period except the last only if the
                                    // next period starts exactly one day after it ends. A gap or
                                    // overlap drops that period's days. The last period is always
                                    // counted.
                                    for (int i = 0; i < aguinaldos.Count; i++)
                                    {
                                        ix = i + 1;

                                        if (ix < aguinaldos.Count)
                                        {
                                            // Example: a period ending 2023-03-31 followed by one
                                            // starting 2023-04-01 gives TotalDays 1, so the first
                                            // period is counted.
                                            if ((aguinaldos[ix].FechaInicio.Subtract(aguinaldos[i].FechaTermino)).TotalDays == 1)
                                            {
                                                // A period that began before the adjustment year is
                                                // clipped to start on 1 January of that year.
                                                if (aguinaldos[i].FechaInicio.Year < ajuste.Año)
                                                {
                                                    DateTime date = DateTime.Parse(ajuste.Año + "-01-01");
                                                    // Subtracting 31 December of the prior year makes
                                                    // the count include both ends. For Año 2023 and an
                                                    // end of 2023-03-31, d is 90.
                                                    d = (aguinaldos[i].FechaTermino.Subtract(date.AddDays(-1)).Days);
                                                }
                                                else
                                                {
                                                    // Inclusive span. A period from 2023-04-01 to
                                                    // 2023-06-30 gives 91 days.
                                                    d = aguinaldos[i].FechaTermino.AddDays(1).Subtract(aguinaldos[i].FechaInicio).Days;
                                                }


                                                // Only categories that do not pay by calendar days
                                                // get the two Meses adjustments over this period's
                                                // dates. Otherwise d2 and e keep their current
                                                // values.
                                                if (categoria.CalcularNominaDiasCalendario == false)
                                                {
                                                    d2 = Meses.NumeroDeMesesCon31Dias(aguinaldos[i].FechaInicio, aguinaldos[i].FechaTermino);
                                                    e = Meses.SumarDiasSiEsFebreroa30(aguinaldos[i].FechaInicio, aguinaldos[i].FechaTermino);
                                                }
                                                // e is truncated to int before it is added. The cast
                                                // to short in the next step assumes day totals stay
                                                // small.
                                                d = d + d2 + (int)e;

                                                dias += (short)d;
                                            }
                                        }
                                        else
                                        {


                                            // The last period gets the same clipping as the paired
                                            // case, because no successor exists to check against.
                                            if (aguinaldos[i].FechaInicio.Year < ajuste.Año)
                                            {
                                                DateTime date = DateTime.Parse(ajuste.Año + "-01-01");
                                                d = (aguinaldos[i].FechaTermino.Subtract(date.AddDays(-1)).Days);
                                            }
                                            else
                                            {
                                                // Inclusive span, as in the paired case.
                                                d = aguinaldos[i].FechaTermino.AddDays(1).Subtract(aguinaldos[i].FechaInicio).Days;
                                            }


                                            // Same Meses adjustment rule as above, applied to the
                                            // final period.
                                            if (categoria.CalcularNominaDiasCalendario == false)
                                            {
                                                d2 = Meses.NumeroDeMesesCon31Dias(aguinaldos[i].FechaInicio, aguinaldos[i].FechaTermino);
                                                e = Meses.SumarDiasSiEsFebreroa30(aguinaldos[i].FechaInicio, aguinaldos[i].FechaTermino);
                                            }
                                            d = d + d2 + (int)e;

                                            dias += (short)d;
                                        }


                                    }
                                }



                                // The latest payable row's SueldoDiario prices every day counted
                                // above.
                                decimal sueldoDiario = ListanominaTrabAnteriores.FirstOrDefault().SueldoDiario;
                                decimal Umas = NominaTrabajador.ctUMA.Monto;
                                string convenioLaboral = ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral;

                                decimal vacaciones = 0;
                                PercepcionesNominaTrabajador nuevaPercepcion = new PercepcionesNominaTrabajador();
                                bdNovaEntities db = new bdNovaEntities();
                                nuevaPercepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                nuevaPercepcion.IdNomina = NominaTrabajador.IdNomina;
                                // Identity, taxability and prevision-social flags are copied from
                                // the template's VACACIONES row. IdPercepcion and Percepcion are
                                // then resolved through that row's IdPlantillaNominaPercepcion.
                                nuevaPercepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VACACIONES").FirstOrDefault().IdPlantillaNominaPercepcion;
                                nuevaPercepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VACACIONES").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                nuevaPercepcion.IdPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == nuevaPercepcion.IdPlantillaNominaPercepcion).FirstOrDefault().IdPercepcion;
                                nuevaPercepcion.Percepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == nuevaPercepcion.IdPlantillaNominaPercepcion).FirstOrDefault().Percepciones_ctPercepcion.Percepcion;


                                // The labour agreement picks the per-day factor. MANDO MEDIO Y
                                // SUPERIOR, CONFIANZA and CONTRATO share one factor here, and BASE
                                // uses a larger one. Any other agreement leaves Importe at its
                                // default, but the perception is still added.
                                switch (convenioLaboral)
                                {
                                    case "MANDO MEDIO Y SUPERIOR":
                                        vacaciones = 0.0410958904109589041095890411m * dias;
                                        nuevaPercepcion.Importe = sueldoDiario * vacaciones;
                                        break;
                                    case "CONFIANZA":
                                        vacaciones = 0.0410958904109589041095890411m * dias;
                                        nuevaPercepcion.Importe = sueldoDiario * vacaciones;
                                        break;
                                    case "BASE":
                                        // Example: 90 days gives about 8.630137 paid days. At a
                                        // SueldoDiario of 400, Importe is about 3452.05.
                                        vacaciones = 0.0958904109589041095890410959m * dias;
                                        nuevaPercepcion.Importe = sueldoDiario * vacaciones;
                                        break;
                                    case "CONTRATO":
                                        vacaciones = 0.0410958904109589041095890411m * dias;
                                        nuevaPercepcion.Importe = sueldoDiario * vacaciones;
                                        break;
                                }

                                nuevaPercepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VACACIONES").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;

                                // Appended even when dias is 0, so the run shows a zero-value
                                // VACACIONES line.
                                NominaTrabajador.ListaPercepcionesTrabajadores.Add(nuevaPercepcion);
                            }
                            else
                            {
                                //Calcular si no tiene nominas anteriores
                                Plazas_ctCategoria categoria = NominaTrabajador.Plazas_ctCategoria.Where(s => s.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.IdCategoria).FirstOrDefault();

                                // A closed contract category counts its own span, inclusive of
                                // both ends. For example, 2023-01-01 to 2023-01-31 gives 31 days.
                                if (ConvenioLaboralTrabajadorCategoria.FechaTermino.HasValue)
                                {
                                    d = ConvenioLaboralTrabajadorCategoria.FechaTermino.Value.AddDays(1).Subtract(ConvenioLaboralTrabajadorCategoria.FechaInicio).Days;
                                }
                                else
                                {


                                    // Same licence query as the other branch. Here the
                                    // earliest-ending licence sets d, and without one d stays 0.
                                    string queryL = @"  select * from vwLicenciasTrabajadores
                                            where idtrabajador=@IdTrabajador
                                            and Incidencia like '%SIN GOCE DE SUELDO%'
                                            AND YEAR(FechaInicioIncidencia)=@Anio order by FechaTerminoIncidencia ";
                                    List<vwLicenciasTrabajadores> incidencias = dp.connection.Query<vwLicenciasTrabajadores>(queryL, parametros).ToList();
                                    if (incidencias.Count>0)
                                    {
                                        d = DiasDelPeriodo(incidencias[0].FechaInicioIncidencia);
                                        
                                    }

                                }
                                dias += (short)d;
                                // The daily base here is the current salary divided by 15. A
                                // Sueldo of 7500 gives 500.
                                decimal prorrogas = (decimal)sueldoTrabajador.Sueldo / 15;


                                decimal Umas = NominaTrabajador.ctUMA.Monto;
                                string convenioLaboral = ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral;

                                decimal vacaciones = 0;
                                PercepcionesNominaTrabajador nuevaPercepcion = new PercepcionesNominaTrabajador();
                                bdNovaEntities db = new bdNovaEntities();
                                nuevaPercepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                nuevaPercepcion.IdNomina = NominaTrabajador.IdNomina;
                                nuevaPercepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VACACIONES").FirstOrDefault().IdPlantillaNominaPercepcion;
                                nuevaPercepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VACACIONES").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                nuevaPercepcion.IdPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == nuevaPercepcion.IdPlantillaNominaPercepcion).FirstOrDefault().IdPercepcion;
                                nuevaPercepcion.Percepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == nuevaPercepcion.IdPlantillaNominaPercepcion).FirstOrDefault().Percepciones_ctPercepcion.Percepcion;


                                // Same agreement switch as above, but priced on prorrogas.
                                // CONTRATO uses a smaller factor on this path than in the branch
                                // with earlier nóminas.
                                switch (convenioLaboral)
                                {
                                    case "MANDO MEDIO Y SUPERIOR":
                                        vacaciones = 0.0410958904109589041095890411m * dias;
                                        nuevaPercepcion.Importe = prorrogas * vacaciones;
                                        break;
                                    case "CONFIANZA":
                                        vacaciones = 0.0410958904109589041095890411m * dias;
                                        nuevaPercepcion.Importe = prorrogas * vacaciones;
                                        break;
                                    case "BASE":
                                        vacaciones = 0.0958904109589041095890410959m * dias;
                                        nuevaPercepcion.Importe = prorrogas * vacaciones;
                                        break;
                                    case "CONTRATO":
                                        // Example: 31 days give about 1.019178 paid days. At
                                        // prorrogas 500, Importe is about 509.59.
                                        vacaciones = 0.0328767123287671232876712329m * dias;
                                        nuevaPercepcion.Importe = prorrogas * vacaciones;
                                        break;
                                }

                                nuevaPercepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VACACIONES").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;

                                // As in the other branch, the perception is appended whatever the
                                // day count.
                                NominaTrabajador.ListaPercepcionesTrabajadores.Add(nuevaPercepcion);
                            }
                            // Closes the shared connection only after the licence queries of both
                            // branches have run.
                            dp.Close();
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Counts the days from the start of the four-month window holding the date (1 January, 1
        /// May or 1 September of its year) through the date itself, inclusive.
        /// </summary>
        private int DiasDelPeriodo(DateTime inicioincidencia)
        {
            int res = 0;
            int V = inicioincidencia.Year;
            DateTime inidate;
            inidate = new DateTime();
            DateTime final = inicioincidencia;
            // Months 1–4 map to the January window. For example, 2023-03-10 gives 31+28+10 = 69
            // days.
            if (inicioincidencia.Month < 5)
            {
                inidate = DateTime.Parse(V.ToString() + "-01-01");
                var date = (final.AddDays(1).Subtract(inidate));
                res = (int)date.TotalDays;
            }
            else if (inicioincidencia.Month < 9)
            {
                inidate = DateTime.Parse(V.ToString() + "-05-01");
                res = (int)final.AddDays(1).Subtract(inidate).TotalDays;
            }
            else
            {
                // Months 9–12 map to the September window. For example, 2023-09-01 gives 1 day.
                inidate = DateTime.Parse(V.ToString() + "-09-01");
                res = (int)final.AddDays(1).Subtract(inidate).TotalDays;
            }
            return res;
        }


        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
            throw new NotImplementedException();
        }

        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)
        {
            throw new NotImplementedException();
        }
    }
}
