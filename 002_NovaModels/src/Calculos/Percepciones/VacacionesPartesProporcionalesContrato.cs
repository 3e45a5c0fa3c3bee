/*
 * Computes proportional vacation pay for a worker on a contract and appends it to the worker's
 * payroll as a VACACIONES perception. Calcular first checks the template entry and the worker's
 * proportional-parts and last-contract records. It then reads the closed, payable salary payrolls
 * of the record's year through one Dapper connection. Days come from the first unpaid leave, via
 * DiasDelPeriodo, when the current assignment has no end date, and from the worker's earlier
 * assignments otherwise. For CONTRATO conventions the day count times 12/365 times the latest
 * daily salary gives the amount.
 */
using System;
using System.Linq;
using Nova.Libraries;
using Nova.Models.Nomina;
using System.Web.UI;
using System.Collections.Generic;
using Dapper;

namespace Nova.Models.Calculos.Percepciones
{
    public class VacacionesPartesProporcionalesContrato : IPercepcionBehavior
    {
        /// <summary>
        /// Runs only when the payroll template has a VACACIONES entry marked to calculate, the
        /// worker has both a proportional-parts and a last-contract record, and the
        /// proportional-parts record has CalcularVacaciones set; otherwise it returns without
        /// adding anything. The per parameter is not read.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador,string per = null)
        {
            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VACACIONES").FirstOrDefault() != null)
            {
                var Calcular = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VACACIONES").FirstOrDefault();
                if (Calcular.Calcular)
                {
                    // Both records are matched by the worker id of the current
                    // convention-category, and the first match wins if several exist.
                    Nomina_PartesProporcionales parteproporcional = NominaTrabajador.Nomina_PartesProporcionales.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                    PartesProporcionalesUltimoContrato listadecontratosanteriores = NominaTrabajador.PartesProporcionalesUltimoContrato.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();

                    if ((parteproporcional != null) && (listadecontratosanteriores != null))
                    {


                        if (parteproporcional.CalcularVacaciones)
                        {
                            int idtrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                            // The connection opened here is closed only at the end of the
                            // CalcularVacaciones branch, after both payroll queries and the
                            // optional leave query have run.
                            Nova.Libraries.DapperQuery dapper = new Nova.Libraries.DapperQuery("bdNovaEntities");

                            String sql = @"select b.* from Nomina_stNominaTrabajador a
inner join Nomina_stNomina b on a.idnomina=b.idnomina
inner join [Nomina_ctPlantillaNomina] c on b.idplantillanomina=c.idplantillanomina
inner join Convenios_stConvenioLaboralTrabajadorCategoria d on d.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria
inner join Convenios_stConvenioLaboralTrabajador w on w.IdConvenioLaboralTrabajador=d.IdConvenioLaboralTrabajador
inner join Plazas_stDistribucionPlazaCategoria f on f.IdDistribucionPlazaCategoria=d.IdDistribucionPlazaCategoria
  inner join Nomina_stNominaTrabajadorEstatus q on q.IdNominaTrabajadorEstatus=a.IdNominaTrabajadorEstatus
inner join Nomina_stNominaTrabajadorEstatusGrupo gn on gn.IdNominaTrabajadorEstatusGrupo=q.IdNominaTrabajadorEstatusGrupo
where EstatusNominaGrupo ='PARA PAGO' and b.EsCerrada=1 and year(b.fechainicio)=@Anio and  c.Plantilla like '%sueldo%' and w.IdTrabajador=@IdTrabajador  order by b.fechatermino desc";

                            // Selects payroll headers for the worker in the proportional-parts
                            // year that are closed, in the 'PARA PAGO' status group and on a
                            // template whose name contains 'sueldo', newest end date first. Below,
                            // this list only serves as the non-empty check.
                            List<Nomina_stNomina> nomina = dapper.connection.Query<Nomina_stNomina>(sql, new { Anio = parteproporcional.Año, IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador }).ToList();


                            sql = @"select a.* from Nomina_stNominaTrabajador a
inner join Nomina_stNomina b on a.idnomina=b.idnomina
inner join [Nomina_ctPlantillaNomina] c on b.idplantillanomina=c.idplantillanomina
inner join Convenios_stConvenioLaboralTrabajadorCategoria d on d.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria
inner join Convenios_stConvenioLaboralTrabajador w on w.IdConvenioLaboralTrabajador=d.IdConvenioLaboralTrabajador
inner join Plazas_stDistribucionPlazaCategoria f on f.IdDistribucionPlazaCategoria=d.IdDistribucionPlazaCategoria
  inner join Nomina_stNominaTrabajadorEstatus q on q.IdNominaTrabajadorEstatus=a.IdNominaTrabajadorEstatus
inner join Nomina_stNominaTrabajadorEstatusGrupo gn on gn.IdNominaTrabajadorEstatusGrupo=q.IdNominaTrabajadorEstatusGrupo
where EstatusNominaGrupo ='PARA PAGO' and b.EsCerrada=1 and year(b.fechainicio)=@Anio and  c.Plantilla like '%sueldo%' and w.IdTrabajador=@IdTrabajador"
+" order by b.fechatermino desc";
                            // Uses the same filters and order as the previous query but returns
                            // the worker's payroll rows, so the first row belongs to the most
                            // recent period and supplies the daily salary.
                            List<Nomina_stNominaTrabajador> nominaTrabajador = dapper.connection.Query<Nomina_stNominaTrabajador>(sql, new { Anio = parteproporcional.Año, IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador }).ToList();
                         
                            // dias accumulates counted days as a short, and each step's total is
                            // truncated by a cast before it is added; totd holds the current step
                            // and bisiesto and bisiesto2 hold the Meses adjustments.
                            short dias = 0;
                            int bisiesto = 0;
                            int bisiesto2 = 0;
                            double totd=0;

                            DateTime inicio =DateTime.Now;
                            DateTime fin =DateTime.Now;


                            // With no matching closed payroll in the year nothing is added, and
                            // the connection is still closed below.
                            if (nomina.Count > 0)
                            {

                                // Takes this worker's assignments whose convention-category id is
                                // not above the current one, oldest start first, so the loop below
                                // walks them in date order.
                                List<AguinaldoTrabajadores> parteproporcionalesListaAsist = NominaTrabajador.ListaAguinaldoTrabajadores.Where(z => (z.IdTrabajador == idtrabajador) && (z.IdConvenioLaboralTrabajadorCategoria <= ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria)).OrderBy(a => a.FechaInicio).ToList();


                                Plazas_ctCategoria plazacategoria = NominaTrabajador.Plazas_ctCategoria.Where(s => s.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.IdCategoria).FirstOrDefault();
                                bool flag = false;

                                int j = 1;
                                

                                // A current assignment with no end date takes the unpaid-leave
                                // path; an assignment with an end date is counted from the
                                // assignment list instead.
                                if (ConvenioLaboralTrabajadorCategoria.FechaTermino==null && parteproporcional!=null)
                                {
                                    var sqlq = @"  select * from vwLicenciasTrabajadores
                                            where idtrabajador=@IdTrabajador
                                            and Incidencia like '%SIN GOCE DE SUELDO%'
                                            AND YEAR(FechaInicioIncidencia)=@Anio order by FechaTerminoIncidencia ";
                                    // Selects unpaid leaves that start in the record's year,
                                    // ordered by end date, and only the first is used. With no
                                    // such leave dias stays 0.
                                    List<vwLicenciasTrabajadores> licenciasTrabajadores = dapper.connection.Query<vwLicenciasTrabajadores>(sqlq, new { IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador, Anio = parteproporcional.Año }).ToList();
                                    if(licenciasTrabajadores.Count>0)
                                    {
                                        // Counts the days from the start of the leave's four-month
                                        // block through the leave's start date.
                                        totd = DiasDelPeriodo(licenciasTrabajadores[0].FechaInicioIncidencia);
                                        dias += (short)totd;
                                    }


                                }
                                else
                                    {
                                        // Each assignment except the last is counted only when the
                                        // next one starts exactly the day after it ends; the last
                                        // assignment is always counted.
                                        for (int k = 0; k < parteproporcionalesListaAsist.Count; k++)
                                        {
                                            // j points to the assignment that follows k.
                                            j = k + 1;

                                            if (j < parteproporcionalesListaAsist.Count)
                                            {
                                                // A gap or overlap between assignment k and the next
                                                // one makes this difference something other than one
                                                // day, and k then adds nothing.
                                                if (parteproporcionalesListaAsist[j].FechaInicio.Subtract(parteproporcionalesListaAsist[k].FechaTermino).TotalDays == 1)
                                                {
                                                    if (parteproporcionalesListaAsist[k].FechaInicio.Year < parteproporcional.Año)
                                                    {
                                                        DateTime finicio = Convert.ToDateTime(parteproporcional.Año + "-01-01");
                                                        // An assignment that starts in an earlier year is
                                                        // clipped to 1 January of the target year.
                                                        // Subtracting 31 December of the prior year counts
                                                        // both ends, so an end of 31 March 2023 gives 90.
                                                        totd = (int)parteproporcionalesListaAsist[k].FechaTermino.Subtract(finicio.AddDays(-1)).Days;
                                                    }
                                                    else
                                                    {
                                                        // Inclusive length of assignment k, from its start
                                                        // through its end.
                                                        DateTime inicios = parteproporcionalesListaAsist[k].FechaTermino.AddDays(1);
                                                        TimeSpan diferencia = inicios.Subtract(parteproporcionalesListaAsist[k].FechaInicio);
                                                        totd = diferencia.Days;
                                                    }

                                                    // When the category does not calculate on calendar
                                                    // days, the results of the two Meses helpers for the
                                                    // assignment's own dates are added to the count.
                                                    if (plazacategoria.CalcularNominaDiasCalendario == false)
                                                    {
                                                        bisiesto = Nova.Libraries.Meses.NumeroDeMesesCon31Dias(parteproporcionalesListaAsist[k].FechaInicio, parteproporcionalesListaAsist[k].FechaTermino);
                                                        bisiesto2 = Nova.Libraries.Meses.SumarDiasSiEsFebreroa30(parteproporcionalesListaAsist[k].FechaInicio, parteproporcionalesListaAsist[k].FechaTermino);
                                                    }

                                                    totd = totd + bisiesto + bisiesto2;
                                                    dias += (short)totd;
                                                }
                                            }
                                            else
                                            {
                                                // The last assignment uses the same clipping to 1
                                                // January as the contiguous case above.
                                                if (parteproporcionalesListaAsist[k].FechaInicio.Year < parteproporcional.Año)
                                                {
                                                    DateTime inicios = Convert.ToDateTime(parteproporcional.Año + "-01-01");
                                                    totd = (int)parteproporcionalesListaAsist[k].FechaTermino.Subtract(inicios.AddDays(-1)).Days;
                                                }
                                                else
                                                {
                                                    // Counts inclusively as the end plus one day minus
                                                    // the start, so 1 to 30 June gives 30.
                                                    DateTime terminaenesteaño = parteproporcionalesListaAsist[k].FechaTermino.AddDays(1);
                                                    totd = (int)terminaenesteaño.Subtract(parteproporcionalesListaAsist[k].FechaInicio).Days;
                                                }

                                                if (plazacategoria.CalcularNominaDiasCalendario == false)
                                                {
                                                    bisiesto = Nova.Libraries.Meses.NumeroDeMesesCon31Dias(parteproporcionalesListaAsist[k].FechaInicio, parteproporcionalesListaAsist[k].FechaTermino);
                                                    bisiesto2 = Nova.Libraries.Meses.SumarDiasSiEsFebreroa30(parteproporcionalesListaAsist[k].FechaInicio, parteproporcionalesListaAsist[k].FechaTermino);
                                                }

                                                totd = totd + bisiesto + bisiesto2;
                                                dias += (short)totd;
                                            }
                                        }
                                }


                              
                                // Takes the daily salary of the most recent payable period,
                                // because the rows are ordered by end date descending.
                                decimal SD = nominaTrabajador.FirstOrDefault().SueldoDiario;
                                decimal UMA = NominaTrabajador.ctUMA.Monto;
                                // The convention type name, read through the category, picks the
                                // formula in the switch below.
                                string tipoConvenioLaboral = ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral;
                                decimal cuota = 0;
                                PercepcionesNominaTrabajador percepcion = new PercepcionesNominaTrabajador();

                                bdNovaEntities db = new bdNovaEntities();


                                percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                percepcion.IdNomina = NominaTrabajador.IdNomina;
                                // The template id, taxable flag and social-welfare flag all come
                                // from the same VACACIONES template entry checked at the top.
                                percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VACACIONES").FirstOrDefault().IdPlantillaNominaPercepcion;

                                percepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VACACIONES").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                               
                                // Only CONTRATO sets Importe; for any other type Importe keeps its
                                // default and the perception is still appended.
                                switch (tipoConvenioLaboral)
                                {
                                    case "CONTRATO":
                                        cuota = 12m / 365m;

                                        // Applies a rate of 12 days per 365. For example, 146 days
                                        // with a daily salary of 500 gives 146 × 12 / 365 × 500 =
                                        // 2400.
                                        percepcion.Importe = dias * cuota * SD;
                                        break;

                                    
                                }
                                
                            
                                percepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VACACIONES").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                                // The result reaches the caller only through this list on the
                                // worker payroll object.
                                NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion);
                            }
                           
                            dapper.Close();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Returns the inclusive number of days from the first day of the date's four-month block
        /// (1 January, 1 May or 1 September of its own year) through the date itself.
        /// </summary>
        private int DiasDelPeriodo(DateTime inicioincidencia)
        {
            int dias = 0;

            int añodeinicioanomina = inicioincidencia.Year;
            DateTime inicioNomina = new DateTime();
            DateTime finNomina = inicioincidencia;

            #region ENero-Abril
            // Months 1 to 4 count from 1 January, months 5 to 8 from 1 May, and months 9 to 12
            // from 1 September.
            if (inicioincidencia.Month < 5)
            {
                inicioNomina = Convert.ToDateTime(añodeinicioanomina + "-01-01");
                // Adding one day before subtracting counts both ends, so 10 March gives 69 in a
                // non-leap year and 70 in a leap year.
                TimeSpan diferenciaInicioTermino = finNomina.AddDays(1) - inicioNomina;
                dias = (int)diferenciaInicioTermino.TotalDays;
            }
            #endregion
            #region Mayo-Agosto
            else if (inicioincidencia.Month < 9)
            {
                inicioNomina = Convert.ToDateTime(añodeinicioanomina + "-05-01");
                // For example, 15 May gives 15.
                dias = (int)finNomina.AddDays(1).Subtract(inicioNomina).TotalDays;

            }
            #endregion
            #region Septiembre-Diciembre
            else
            {
                inicioNomina = Convert.ToDateTime(añodeinicioanomina + "-09-01");
                dias = (int)finNomina.AddDays(1).Subtract(inicioNomina).TotalDays;
            }
            #endregion

            return dias;
        }
        /// <summary>
        /// Left empty, so calls through the interface overload that takes an adjustment flag add no
        /// perception.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
        }

        /// <summary>
        /// Left empty; the vacation computation happens only in the first Calcular.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)
        {
        }
    }
}
