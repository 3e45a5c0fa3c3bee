/*
 * Computes the "DÍAS ECONOMICOS NO DISFRUTADOS" (unused economic days) perception for one worker
 * contract in a payroll run and appends it to NominaTrabajador.ListaPercepcionesTrabajadores. The
 * main Calcular first decides eligibility from the agreement type: BASE always qualifies, and
 * CONFIANZA qualifies only for four named categories. It then sets the day count, either a default
 * of 12 or a month-based count from DiasEconomicosSegunFecha on proportional-parts templates, and
 * subtracts days already enjoyed and leave days. The daily rate comes from the hourly cost plus a
 * quinquenio share, or from teacher salary lists. Almost all inputs are collections preloaded on
 * NominaTrabajador; only the proportional-parts path queries the database through Dapper.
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
    /// Implements IPercepcionBehavior; of the three Calcular members, only the overload with the
    /// string per parameter has a body, and it holds the whole calculation.
    /// </summary>
    public class DiasEconomicos : IPercepcionBehavior
    {
        /// <summary>
        /// Does nothing unless the payroll template lists the "DÍAS ECONOMICOS NO DISFRUTADOS"
        /// perception, and its current entry in the labour-relation list has Calcular set. The
        /// result is at most one added PercepcionesNominaTrabajador, never a return value.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {

            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DÍAS ECONOMICOS NO DISFRUTADOS").FirstOrDefault() != null)
            {
                Percepciones_stPlantillaNominaPercepciones percps = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => (x.Percepciones_ctPercepcion.EsVigente == true)
                                                                        && x.Percepciones_ctPercepcion.Percepcion == "DÍAS ECONOMICOS NO DISFRUTADOS").FirstOrDefault();
                // Setting Calcular to false on the template entry switches this perception off for
                // the worker without touching the rest of the template.
                if (percps.Calcular == true)
                {
                    // pp is matched by worker only, while partesUltimoContrato is matched by both
                    // worker and this contract category. Both must exist for the
                    // proportional-parts path and for the second eligibility clause further down.
                    Nomina_PartesProporcionales pp = NominaTrabajador.Nomina_PartesProporcionales.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                    PartesProporcionalesUltimoContrato partesUltimoContrato = NominaTrabajador.PartesProporcionalesUltimoContrato.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador && s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                    bool EsConvenioBaseOConfianza = false;
                    // Twelve days is the full-year default and stays in force whenever the
                    // proportional-parts block below does not run, for example on the QuincenaMes
                    // "24" path.
                    decimal diasAPagar = 12;
                    decimal diaspago = 12;
                    // EsConvenioBaseOConfianza becomes true for every BASE agreement. For
                    // CONFIANZA it becomes true only through the nested checks below, and any
                    // other agreement leaves it false, so no amount is produced.
                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral == "BASE")
                        EsConvenioBaseOConfianza = true;
                    else
                        if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral == "CONFIANZA")
                    {
                        // Both lookups use this contract's own ids; dispventalab supplies the
                        // category name and ultimocontrato supplies the organic-structure record
                        // checked next.
                        Plazas_stDistribucionPlazaCategoria dispventalab = NominaTrabajador.Plazas_stDistribucionPlazaCategoria.Where(q => q.IdDistribucionPlazaCategoria == ConvenioLaboralTrabajadorCategoria.IdDistribucionPlazaCategoria).FirstOrDefault();
                        Convenios_stConvenioLaboralTrabajadorCategoria ultimocontrato = NominaTrabajador.ConveniosTrabajadoresTodos.Where(a => a.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                        if (ultimocontrato.Catalogos_ctEstructuraOrganica.IdModalidadEstudio == 0) //si esta en promocion docente y coordinacion académica
                        {
                            if (
                                 dispventalab.Plazas_ctCategoria.Categoria == "COORDINADOR DE TÉCNICOS ESPECIALIZADOS" ||
                                 dispventalab.Plazas_ctCategoria.Categoria == "SUPERVISOR" ||
                                 dispventalab.Plazas_ctCategoria.Categoria == "SECRETARIA DE DIRECTOR DE ÁREA" ||
                                 dispventalab.Plazas_ctCategoria.Categoria == "INGENIERO EN SISTEMAS"
                                )
                            {
                                EsConvenioBaseOConfianza = true;
                            }
                        }
                    }
                    decimal salariodiarios = 0;
                    decimal compensacion = 0;

                    // Each record counts as one enjoyed day, because only the list's Count is
                    // subtracted later.
                    List<DiasEconomicosDisfrutados> diasDisfrutados = NominaTrabajador.diasdifrutados.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).ToList();
                    bool disfrutadosDescontados = false;
                    // The proportional-parts block also requires the template name to contain
                    // "PARTES PROPORCIONALES". Without it, the day count stays at 12 and
                    // salariodiarios stays at 0 even when pp and partesUltimoContrato exist.
                    if (EsConvenioBaseOConfianza && pp != null && partesUltimoContrato != null && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("PARTES PROPORCIONALES"))
                    {
                        // DateTime.Now is the fallback cutoff, used when the contract has no
                        // FechaTermino and no unpaid leave started in pp.Año. The day count then
                        // follows the current month.
                        DateTime FechaResta = DateTime.Now;
                        var dapper = new DapperQuery("bdNovaEntities");

                        //asignando la fecha en que termina el contrato
                        if (ConvenioLaboralTrabajadorCategoria.FechaTermino == null)
                        {
                            // Looks up unpaid-leave incidents ("SIN GOCE DE SUELDO") that began in
                            // the proportional-parts year, ordered by end date. The start date of
                            // the first row becomes the cutoff.
                            string query = @"  select * from vwLicenciasTrabajadores
                                            where idtrabajador=@IdTrabajador
                                            and Incidencia like '%SIN GOCE DE SUELDO%'
                                            AND YEAR(FechaInicioIncidencia)=@Anio order by FechaTerminoIncidencia ";

                            List<vwLicenciasTrabajadores> Li = dapper.connection.Query<vwLicenciasTrabajadores>(query, new { IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador, Anio = pp.Año }).ToList();

                            if (Li.Count() > 0)
                                FechaResta = Li[0].FechaInicioIncidencia;
                        }
                        else
                        {
                            FechaResta = (DateTime)ConvenioLaboralTrabajadorCategoria.FechaTermino;
                        }

                        // Selects the worker's closed payroll sheets from pp.Año whose template
                        // name contains "sueldo" and whose status group is 'PARA PAGO', newest end
                        // date first.
                        string nominasAConsider = @"select a.* from Nomina_stNominaTrabajador a
inner join Nomina_stNomina b on a.idnomina=b.idnomina
inner join [Nomina_ctPlantillaNomina] c on b.idplantillanomina=c.idplantillanomina
inner join Convenios_stConvenioLaboralTrabajadorCategoria d on d.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria
inner join Convenios_stConvenioLaboralTrabajador w on w.IdConvenioLaboralTrabajador=d.IdConvenioLaboralTrabajador
inner join Plazas_stDistribucionPlazaCategoria f on f.IdDistribucionPlazaCategoria=d.IdDistribucionPlazaCategoria
  inner join Nomina_stNominaTrabajadorEstatus q on q.IdNominaTrabajadorEstatus=a.IdNominaTrabajadorEstatus
inner join Nomina_stNominaTrabajadorEstatusGrupo gn on gn.IdNominaTrabajadorEstatusGrupo=q.IdNominaTrabajadorEstatusGrupo
where EstatusNominaGrupo ='PARA PAGO' and b.EsCerrada=1 and year(b.fechainicio)=@Anio and " +
                                               @" c.Plantilla like '%sueldo%' and w.IdTrabajador=@IdTrabajador order by b.fechatermino desc";

                        List<Nomina_stNominaTrabajador> lo = dapper.connection.Query<Nomina_stNominaTrabajador>(nominasAConsider, new { Anio = pp.Año, IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador }).ToList();

                        // The same connection serves both queries and is closed here, before the
                        // in-memory work that follows.
                        dapper.Close();

                        // Example: a cutoff of 15 June gives 5 days, while 30 June gives 6,
                        // because DiasEconomicosSegunFecha counts completed months.
                        diasAPagar = DiasEconomicosSegunFecha(FechaResta);
                        diaspago = diasAPagar;

                        //Si a los días para pagrar les resta los días económicos ya disfrutados
                        if (diasDisfrutados.Count > 0)
                        {
                            // Both counters are reduced here, and the later deduction of the same
                            // count is skipped on the proportional-parts path.
                            diasAPagar = diasAPagar - diasDisfrutados.Count;
                            diaspago = diaspago - diasDisfrutados.Count;
                            disfrutadosDescontados = true;
                        }
                        // The docent daily-salary list read on the next lines is filled by this
                        // call, so the call has to come first.
                        NominaTrabajador.setSalariosDiariosDocentesPartesProporcionales(pp.Año, pp.IdTrabajador); /// agregado para no requerir calcular prima vacacional para este seteo
                        if (NominaTrabajador.SalariosDiarioDocentesParaPartesProporcionales.Count > 0)
                        {
                            // Homologated categories take Importe, and all others take
                            // ImporteSinMatQuin. The lookup is filtered by worker, and the Count
                            // check only ensures that the list as a whole is not empty.
                            if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                                salariodiarios = NominaTrabajador.SalariosDiarioDocentesParaPartesProporcionales.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault().Importe;
                            else
                                salariodiarios = NominaTrabajador.SalariosDiarioDocentesParaPartesProporcionales.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault().ImporteSinMatQuin;
                        }
                    }

                    // The calculation continues for an eligible agreement either when the
                    // payroll's QuincenaMes is "24" or when both proportional-parts records exist.
                    if ((EsConvenioBaseOConfianza && NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes == "24") ||

                        (EsConvenioBaseOConfianza && pp != null && partesUltimoContrato != null)
                        )
                    {
                        Antiguedad antiguedad = NominaTrabajador.TrabajadorAntiguedad.getAntiguedadPorTrabajador(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador);
                        // Requires at least six months of seniority. Example: 0 years and 5 months
                        // is rejected, while 0 years and 6 months, or 1 year and 0 months, pass.
                        if (antiguedad.Years > 0 || (antiguedad.Years == 0 && antiguedad.Months >= 6))
                        {
                            PuntualidadYAsistenciaPerdidas perdidasPAsis = NominaTrabajador.TrabajadoresPuntualidadYAsistenciaPerdidas.Where(a => a.IdTrabajador ==
                                      ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();


                            // This check uses the count before the leave and enjoyed-day
                            // deductions below, so it can still reach zero or go negative
                            // afterwards. That case is stopped by the imp > 0 check.
                            if (diasAPagar > 0)
                            {
                                var trabajadorApoyo = NominaTrabajador.ListaNominaApoyoEstudios.Where(z => z.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                                decimal porcentajeApoyo = 0;
                                // A worker without an entry keeps porcentajeApoyo at 0, so the
                                // rates are used unscaled.
                                if (trabajadorApoyo != null)
                                    porcentajeApoyo = trabajadorApoyo.PorcentajeApoyo;

                                PercepcionesNominaTrabajador insert = new PercepcionesNominaTrabajador();
                                bdNovaEntities bd = new bdNovaEntities();
                                var cph = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria)
                                    .FirstOrDefault();

                                var licenciaTrabajadorPrimaVacacional = NominaTrabajador.LicenciasTrabajadoresPrimavacacional.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                                // Leave only reduces days when it has an end date. If the leave
                                // ends by the payroll's FechaTermino, the days from the day after
                                // the end back to the start are counted by
                                // DiasEconomicosADescontarPorLicencias. Otherwise
                                // DiasdePrimaPorbaja supplies the count.
                                if (licenciaTrabajadorPrimaVacacional != null)
                                {
                                    if (licenciaTrabajadorPrimaVacacional.FechaTerminoIncidencia != null)
                                    {
                                        if (licenciaTrabajadorPrimaVacacional.FechaTerminoIncidencia <= NominaTrabajador.Nomina_stNomina.FechaTermino)
                                            diasAPagar -= NominaTrabajador.DiasEconomicosADescontarPorLicencias(((DateTime)licenciaTrabajadorPrimaVacacional.FechaTerminoIncidencia).AddDays(1), licenciaTrabajadorPrimaVacacional.FechaInicioIncidencia);
                                        else
                                            diasAPagar -= NominaTrabajador.DiasdePrimaPorbaja(ConvenioLaboralTrabajadorCategoria);

                                    }
                                }
                                // On the QuincenaMes "24" path, this is where enjoyed days reduce
                                // the default: 12 days with 3 enjoyed leaves 9.
                                if (diasDisfrutados.Count > 0 && !disfrutadosDescontados)
                                {
                                    diasAPagar -= diasDisfrutados.Count;
                                }
                                short Qna = Libraries.ConvertToInt.ConvertToInt16(NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes);
                                /* INGRESO DE LA PERCEPCION DE COMPENSACION*/
                                Percepciones_stPercepcionesConcedidas percepcionescongasto = NominaTrabajador.TrabajadoresConPercepcionesCongasto.Where(f => f.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador)
                                                                                                                .FirstOrDefault();
                                PercepcionesNominaTrabajador compensacionpercepcion = new PercepcionesNominaTrabajador();
                                VariablesNominaTrabajador variables = new VariablesNominaTrabajador();

                                // Runs whenever the contract is not on proportional-parts inputs.
                                // In that case the daily rate is rebuilt from the category's cost
                                // per hour, and any value from the proportional-parts block is
                                // replaced.
                                if (!(EsConvenioBaseOConfianza && pp != null) || partesUltimoContrato == null)
                                {
                                    // Example: 8 minimum hours × 52.375 per hour = 419.00,
                                    // truncated with precision 2 through
                                    // NominaTrabajador.Truncate.
                                    salariodiarios = NominaTrabajador.Truncate(cph.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo * cph.CostoPorHora, 2);
                                    Quinquenio quinq = new Quinquenio();
                                    compensacion = quinq.ImporteQuinquenioTrabajador(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
                                    // The quinquenio amount is divided by 15 and treated as a
                                    // per-day share, because it is added to the daily salary
                                    // before multiplying by days. Example: 300 / 15 = 20.
                                    compensacion = compensacion / 15;
                                    //Calculo de sueldo para docentes que debe tener un proceso diferente.
                                }
                                // For teacher relations, a matching entry in
                                // SalariosDiarioDocentesParaPrima replaces only the salary. The
                                // compensation worked out above is kept.
                                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("DOCENTE"))
                                {
                                    if (NominaTrabajador.SalariosDiarioDocentesParaPrima.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault() != null)
                                    {
                                        if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                                            salariodiarios = NominaTrabajador.SalariosDiarioDocentesParaPrima.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault().Importe;
                                        else
                                            salariodiarios = NominaTrabajador.SalariosDiarioDocentesParaPrima.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault().ImporteSinMatQuin;
                                    }
                                }

                                // The support percentage is applied to both rates here. Example:
                                // 50% with rates 400 + 20 and 10 days gives 210 × 10 = 2100.
                                if (porcentajeApoyo > 0)
                                {
                                    salariodiarios = (porcentajeApoyo * salariodiarios) / 100;
                                    compensacion = (porcentajeApoyo * compensacion) / 100;
                                }
                                // Example: (419 + 20) × 9 days = 3951. With rates of zero, or zero
                                // or negative days, the result is not above zero and nothing is
                                // added.
                                decimal imp = (salariodiarios + compensacion) * diasAPagar;
                                compensacionpercepcion.Importe = imp;
                                if (imp > 0)
                                {
                                    compensacionpercepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                    compensacionpercepcion.IdNomina = NominaTrabajador.IdNomina;
                                    // The perception id, the taxable flag (EsGravable copied into
                                    // EsGrabable) and the social-welfare flag all come from the
                                    // template's "DÍAS ECONOMICOS NO DISFRUTADOS" entry.
                                    compensacionpercepcion.IdPlantillaNominaPercepcion =
                                                                NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DÍAS ECONOMICOS NO DISFRUTADOS")
                                                                .FirstOrDefault().IdPlantillaNominaPercepcion;
                                    compensacionpercepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DÍAS ECONOMICOS NO DISFRUTADOS")
                                                                .FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                    compensacionpercepcion.EsImprimibleRecibo = true;
                                    compensacionpercepcion.Tipo = "NORMAL";
                                    compensacionpercepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DÍAS ECONOMICOS NO DISFRUTADOS")
                                                               .FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                                    // Adding the entry to this in-memory list is the only output
                                    // of the calculation; nothing is written to the database here.
                                    NominaTrabajador.ListaPercepcionesTrabajadores.Add(compensacionpercepcion);

                                }
                            }
                        }


                    }
                }
            }
        }

        private int DiasEconomicosSegunFecha(DateTime inicioincidencia)
        {
            var diasadescontar = 0;
            // Starts from the month number, so the result ranges from 0 to 12.
            var dayvacajusted = inicioincidencia.Month;

            int daysInMonth = DateTime.DaysInMonth(inicioincidencia.Year, dayvacajusted);
            // A date that is not the last day of its month counts only the months already
            // completed. Example: 15 March gives 3 − 1 = 2, 31 March gives 3, and 31 December
            // gives the full 12.
            if (inicioincidencia.Day < daysInMonth)
                dayvacajusted--;

            // The month-based count is returned as the number of economic days; diasadescontar
            // does not take part in the result.
            return dayvacajusted;
        }

        //IMPLEMENTACIÓN DEL ROL
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
        }

        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)
        {
        }
    }
}
