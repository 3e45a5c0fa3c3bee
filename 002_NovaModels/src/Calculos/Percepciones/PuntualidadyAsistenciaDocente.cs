/*
 * Computes a teacher's punctuality and attendance incentive for one payroll worker. It adds the
 * result to the worker's percepción list, plus an optional administrative-expense counterpart. The
 * three-argument Calcular does the work. It checks the template line, the fortnight code or a
 * proportional-parts payroll, and the worker's seniority, then derives the days owed. When the
 * payroll pays proportional parts, it prorates those days through DiasPuntualidadSegunFecha. The
 * days are then scaled for homologated categories, reduced by recorded losses, and multiplied by a
 * daily salary taken from one of several lists preloaded on NominaTrabajador. The other two
 * Calcular overloads throw NotSupportedException.
 */
using System;
using System.Linq;


using Nova.Models.Nomina;
using Nova.Libraries;
using Dapper;
using log4net;

namespace Nova.Models.Calculos.Percepciones
{
    /// <summary>
    /// Implements IPercepcionBehavior and holds no fields, so each call works only from its
    /// arguments and the database.
    /// </summary>
    public class PuntualidadyAsistenciaDocente : IPercepcionBehavior
    {
        /// <summary>
        /// Reads the preloaded collections on NominaTrabajador and writes results only by adding to
        /// NominaTrabajador.ListaPercepcionesTrabajadores; the per argument is not read.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
           

            // The template line is matched by its exact catalog name, accent included; the same
            // lookup is repeated further down to fill the new percepción's id and flags.
            Percepciones_stPlantillaNominaPercepciones per8b = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA").FirstOrDefault();

            // A missing template line, or one with Calcular turned off, leaves the payroll
            // unchanged.
            if (per8b is null) return;
            if (!per8b.Calcular) return;


            if (per8b != null)
            {
                // LaborParcial and ultimoContrato must both be found, together with a template
                // name containing PARTES PROPORCIONALES, for the run to count as a
                // proportional-parts payment; that three-part test is repeated at each branch
                // below.
                Nomina_PartesProporcionales LaborParcial = NominaTrabajador.Nomina_PartesProporcionales.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                PartesProporcionalesUltimoContrato ultimoContrato = NominaTrabajador.PartesProporcionalesUltimoContrato.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador && s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                // Proceeds only for fortnight codes "14" or "24", or for a proportional-parts
                // payroll; any other fortnight adds nothing.
                if (NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes == "14" || NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes == "24" || (LaborParcial != null && ultimoContrato != null && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("PARTES PROPORCIONALES")))
                {
                    var antiguedad = NominaTrabajador.TrabajadorAntiguedad.getAntiguedadPorTrabajador(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador);
                    // Seniority gate: any full year passes; with zero years, more than five months
                    // plus at least one extra day are needed, so 0y 6m 1d passes while 0y 6m 0d
                    // and 0y 5m 20d do not.
                    if ((antiguedad.Years > 0) || (antiguedad.Years == 0 && antiguedad.Months > 5 && antiguedad.Days > 0))
                    {


                        PuntualidadYAsistenciaPerdidas perdidapuntualidad = NominaTrabajador.TrabajadoresPuntualidadYAsistenciaPerdidas.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                        // Defaults are 6 base days and a homologated factor of 1.25; payrolls
                        // whose year is 2022 use 3 days and factor 1.
                        decimal derechodias = 6;
                        decimal factorhomologado = 1.25M;
                        if (NominaTrabajador.Nomina_stNomina.Año == 2022)
                        {
                            derechodias = 3;
                            factorhomologado = 1;
                        }

                        // Any loss record zeroes the base days before prorating and scaling, so
                        // both of those steps also yield zero for this worker.
                        if (perdidapuntualidad != null)
                            derechodias = 0;


                        // Proportional-parts payments prorate the base days by how far into the
                        // year the relevant start date falls.
                        if (LaborParcial != null && ultimoContrato != null && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("PARTES PROPORCIONALES"))
                        {
                            DapperQuery _query = new DapperQuery("bdNovaEntities");
                            {
                                // DateTime.Now is the fallback when neither query returns a row,
                                // so the prorate then depends on the current date.
                                var inicioincidencia = DateTime.Now;
                                // An assignment with no FechaTermino uses the start of the
                                // unpaid-leave licence that has the earliest end date in the
                                // proportional-parts year.
                                if (ConvenioLaboralTrabajadorCategoria.FechaTermino == null)
                                {
                                    string sql = @"  select * from vwLicenciasTrabajadores
                                            where idtrabajador=@IdTrabajador
                                            and Incidencia like '%SIN GOCE DE SUELDO%'
                                            AND YEAR(FechaInicioIncidencia)=@Anio order by FechaTerminoIncidencia ";
                                    var licencias = _query.connection.Query<vwLicenciasTrabajadores>(sql, new { IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador, Anio = LaborParcial.Año }).ToList();
                                    if (licencias.Count() > 0)
                                        inicioincidencia = licencias[0].FechaInicioIncidencia;
                                }
                                else
                                {
                                    // An assignment with an end date uses the day after the last
                                    // closed, payable salary payroll of that year for this
                                    // category.
                                    string sql = "select b.* from Nomina_stNominaTrabajador a\r\n" +
                                        "  inner join Nomina_stNominaTrabajadorEstatus q on q.IdNominaTrabajadorEstatus=a.IdNominaTrabajadorEstatus\r\n" +
                                        "inner join Nomina_stNominaTrabajadorEstatusGrupo gn on gn.IdNominaTrabajadorEstatusGrupo=q.IdNominaTrabajadorEstatusGrupo\r\n" +
                                        "inner join Nomina_stNomina b on a.idnomina=b.idnomina\r\n" +
                                        "inner join [Nomina_ctPlantillaNomina] c on b.idplantillanomina=c.idplantillanomina\r\n" +
                                        "inner join Convenios_stConvenioLaboralTrabajadorCategoria d on d.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria\r\n" +
                                        "inner join Convenios_stConvenioLaboralTrabajador w on w.IdConvenioLaboralTrabajador=d.IdConvenioLaboralTrabajador\r\n" +
                                        "inner join Plazas_stDistribucionPlazaCategoria f on f.IdDistribucionPlazaCategoria=d.IdDistribucionPlazaCategoria\r\n" +
                                        "where    EstatusNominaGrupo ='PARA PAGO' and b.EsCerrada=1 and year(b.fechainicio)=@Anio" +
                                        " and  c.Plantilla like '%sueldo%' and a.IdConvenioLaboralTrabajadorCategoria=@IdConvenioLaboralTrabajadorCategoria" +
                                        "  order by b.fechatermino Asc";
                                    var nominasPeriodo = _query.connection.Query<Nomina_stNomina>(sql, new { Anio = LaborParcial.Año, IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria }).ToList();
                                    // The rows are ordered by fechatermino ascending, so the last
                                    // row is the latest payroll; one ending 15 June gives 16 June.
                                    if (nominasPeriodo.Count > 0)
                                        inicioincidencia = nominasPeriodo.LastOrDefault().FechaTermino.AddDays(1);
                                }
                                // Both branches run a single query on this connection, and Close
                                // is called before prorating.
                                _query.Close();
                                DateTime fechaInicioCalculoIncapacidad = ConvenioLaboralTrabajadorCategoria.FechaInicio;
                                if (ConvenioLaboralTrabajadorCategoria.FechaInicio.Year < LaborParcial.Año)
                                {
                                    fechaInicioCalculoIncapacidad = DateTime.Parse(LaborParcial.Año + "-01-01");
                                }
                                // Prorates the base days before the homologated factor is applied;
                                // a start of 16 June with 6 days gives 5 months and 5 days.
                                derechodias = DiasPuntualidadSegunFecha(inicioincidencia, derechodias);
                            }
                        }
                        /////////CALCULOS PARA ESTIMULO DE PUNTUALIDAD PARA DOCENTES
                        if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                        {
                            // Scaling comes after prorating: 5 prorated days become 6.25 with
                            // factor 1.25.
                            derechodias = derechodias * factorhomologado;
                        }

                        // Lost months are subtracted as days, scaled the same way for homologated
                        // categories; Meses 2 removes 2.5 days at factor 1.25.
                        if (perdidapuntualidad != null)
                            if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                                derechodias = derechodias - perdidapuntualidad.Meses * factorhomologado;
                            else
                                derechodias = derechodias - perdidapuntualidad.Meses;


                        // Only a positive balance creates percepciones; zero or negative adds
                        // nothing.
                        if (derechodias > 0)
                        {
                            Models.Nomina.PercepcionesNominaTrabajador PPC = new Models.Nomina.PercepcionesNominaTrabajador();
                            bdNovaEntities dc = new bdNovaEntities();
                            var salcat = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();
                            decimal SalarioDiario;
                            SalarioDiario = 0;
                            vwLicenciasTrabajadores vwlicenciastrabajadoresprim = NominaTrabajador.LicenciasTrabajadoresPrimavacacional.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                            Nomina_ApoyoEstudios ApoyoEstudios = NominaTrabajador.ListaNominaApoyoEstudios.Where(z => z.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                            decimal PorcentajeApoyo = 0;
                            // Without a study-support record PorcentajeApoyo stays 0, which keeps
                            // the full amount below.
                            if (ApoyoEstudios != null)
                                PorcentajeApoyo = ApoyoEstudios.PorcentajeApoyo;
                            // A record for the worker in TrabajadoresConPercepcionesCongasto
                            // enables the extra administrative-expense percepción added at the
                            // end.
                            Percepciones_stPercepcionesConcedidas per90a = NominaTrabajador.TrabajadoresConPercepcionesCongasto.Where(f => f.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                           Models.Nomina.PercepcionesNominaTrabajador PercepcionEGPTrabajadorBase = new Models.Nomina.PercepcionesNominaTrabajador();
                            Models.Nomina.VariablesNominaTrabajador variableNomina = new Models.Nomina.VariablesNominaTrabajador();
                            // Requires a DIASLABORADOS variable for this category; if none exists,
                            // reading Importe from the null result throws.
                            decimal APn = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "DIASLABORADOS").FirstOrDefault().Importe;
                            if (LaborParcial != null && ultimoContrato != null && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("PARTES PROPORCIONALES"))
                            {
                                // Must run before the list below is read, because it fills
                                // SalariosDiarioDocentesParaPartesProporcionales for that year and
                                // worker. The lookup that follows assumes a row for the worker
                                // exists.
                                NominaTrabajador.setSalariosDiariosDocentesPartesProporcionales(LaborParcial.Año, LaborParcial.IdTrabajador);
                                // Homologated categories use Importe and all others use
                                // ImporteSinMatQuin; the same rule applies in every salary branch.
                                if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                                    SalarioDiario = NominaTrabajador.SalariosDiarioDocentesParaPartesProporcionales.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault().Importe;
                                else
                                    SalarioDiario = NominaTrabajador.SalariosDiarioDocentesParaPartesProporcionales.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault().ImporteSinMatQuin;
                            }
                            else
                            {
                                // Outside proportional parts, a template whose name contains HORAS
                                // EXTRAORD reads the overtime-prima salary list, and any other
                                // template reads the prima list. A worker missing from the chosen
                                // list keeps SalarioDiario at 0, so a zero-amount percepción is
                                // still added.
                                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("HORAS EXTRAORD")) {
                                    if (NominaTrabajador.SalariosDiarioDocentesParaPrimaHorasExtras.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault() != null)
                                    { 
                                if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                                    SalarioDiario = NominaTrabajador.SalariosDiarioDocentesParaPrimaHorasExtras.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault().Importe;
                                else
                                    SalarioDiario = NominaTrabajador.SalariosDiarioDocentesParaPrimaHorasExtras.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault().ImporteSinMatQuin;
                                }
                                }else
                                    if (NominaTrabajador.SalariosDiarioDocentesParaPrima.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault() != null) {
                                        if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                                        SalarioDiario = NominaTrabajador.SalariosDiarioDocentesParaPrima.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault().Importe;
                                    else
                                        SalarioDiario = NominaTrabajador.SalariosDiarioDocentesParaPrima.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault().ImporteSinMatQuin;
                                    }
                            }
                            decimal _BdatosBaseCatalogo = 0;
                            decimal MontoDerecho = 0;
                            // Example: a daily salary of 400 times 6.25 days gives 2500.
                            MontoDerecho = SalarioDiario * derechodias;

                            Models.Nomina.PercepcionesNominaTrabajador dpd = new Models.Nomina.PercepcionesNominaTrabajador();
                            // A positive study-support percentage replaces the amount with that
                            // share, so 40 percent of 2500 gives 1000.
                            if (PorcentajeApoyo > 0)
                                MontoDerecho = (PorcentajeApoyo * MontoDerecho) / 100;
                            PPC.Importe = MontoDerecho;
                            
                      
                            PPC.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            PPC.IdNomina = NominaTrabajador.IdNomina;
                            // The id, EsGravable (stored in EsGrabable) and EsPrevisionSocial are
                            // copied from the incentive's template line and its percepción catalog
                            // entry.
                            PPC.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA").FirstOrDefault().IdPlantillaNominaPercepcion;
                            PPC.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                            PPC.EsImprimibleRecibo = true;
                           PPC.Tipo = "NORMAL";

                            PPC.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;

                            // The incentive is added before the expense step, which searches the
                            // same list for a different template id.
                            NominaTrabajador.ListaPercepcionesTrabajadores.Add(PPC);
                            if (per90a != null)
                            {
                                 // Looks up the GASTO ADMINISTRATIVO template line, then finds
                                 // that percepción already in the list for this category. Both
                                 // must exist, so the administrative-expense percepción has to be
                                 // calculated before this one; otherwise a null result throws.
                                 dpd.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GASTO ADMINISTRATIVO").FirstOrDefault().IdPlantillaNominaPercepcion;

                                    var idPlantillaGasto = (int)dpd.IdPlantillaNominaPercepcion;
                                Models.Nomina.PercepcionesNominaTrabajador fcer = NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdPlantillaNominaPercepcion == idPlantillaGasto && v.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                                // Treats the existing expense amount as covering 15 days and pays
                                // derechodias of them: 300 / 15 * 6.25 gives 125. It uses
                                // derechodias, not the support-adjusted amount, so PorcentajeApoyo
                                // does not reduce it.
                                decimal direct = (fcer.Importe / 15) * derechodias;
                                Models.Nomina.PercepcionesNominaTrabajador percepcionGasto = new Models.Nomina.PercepcionesNominaTrabajador();
                                percepcionGasto.Importe = direct;
                                 percepcionGasto.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                percepcionGasto.IdNomina = NominaTrabajador.IdNomina;
                                 // This amount is booked under its own template line, ESTÍMULO POR
                                 // PUNTUALIDAD Y ASISTENCIA GASTO ADMINISTRATIVO, and takes its
                                 // flags from that line rather than from the main incentive.
                                 percepcionGasto.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA GASTO ADMINISTRATIVO").FirstOrDefault().IdPlantillaNominaPercepcion;
                                 percepcionGasto.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA GASTO ADMINISTRATIVO").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                percepcionGasto.EsImprimibleRecibo = true;
                                percepcionGasto.Tipo = "NORMAL";
                                percepcionGasto.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA GASTO ADMINISTRATIVO").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                                NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcionGasto);
                            }                    
                        }
                    }

                }


            }



          
        }

        /// <summary>
        /// Prorates the days owed by the half-year months completed before the incident start.
        /// Starting on 15 March with 6 days: March is not finished, so the month counts as 2,
        /// giving 2 months and 2 * 6 / 6 = 2 days. Starting on 30 September (the last day) keeps month 9,
        /// giving 9 - 6 = 3 months and 3 days.
        /// </summary>
        private decimal DiasPuntualidadSegunFecha(DateTime inicioincidencia, decimal derechodias)
        {
            int nomina = 0;
            // Starts from the calendar month and steps back one unless the date is the month's
            // last day, so only completed months count.
            int mesFechasProrroga = inicioincidencia.Month;
            int mesinicio = inicioincidencia.Month;
            // DaysInMonth accounts for leap years, so 28 February 2023 and 29 February 2024 each
            // count February as complete.
            int diasmesactual = DateTime.DaysInMonth(inicioincidencia.Year, mesFechasProrroga);
            if (inicioincidencia.Day < diasmesactual)
                mesFechasProrroga--;

            // The half-year is chosen from the month before the step back. A start of 15 July
            // therefore gives 6 - 6 = 0 months and no days, while 31 December gives 6 months and
            // the full base.
            if (mesinicio >= 7)
            {
                 mesFechasProrroga = mesFechasProrroga - 6;
            }
            // Decimal division keeps fractions: 5 months with a base of 3 days gives 2.5.
            var derechodiasyp = mesFechasProrroga * derechodias / 6;
            return derechodiasyp;
        }

        /// <summary>
        /// The explicit interface member taking a bool Ajuste always throws, so callers using that
        /// signature through IPercepcionBehavior get NotSupportedException.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The four-argument overload also always throws; of the overloads shown, only the
        /// three-argument Calcular computes anything.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto=null)
        {
            throw new NotSupportedException();
        }
    }
}
