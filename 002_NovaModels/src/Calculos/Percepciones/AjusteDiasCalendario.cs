/*
 * Computes the "AJUSTE DIAS DE CALENDARIO" perception for one worker's agreement category in a
 * payroll run, and adds it, or a matching deduction, to the lists on the Nomina_stNominaTrabajador
 * passed in. It first uses the payroll template, the proportional-parts list and the worker's
 * category to decide whether the worker qualifies and which year to read. It then queries closed,
 * paid salary payrolls through Dapper and sums the daily wage times a day count from the Meses
 * helpers. A per-worker "diasfebreroAjuste" variable in the shared variable list records that
 * February days were already subtracted, and earlier entries of the same perception are folded
 * into the new total.
 */
using Nova.Libraries;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using Dapper;
using Nova.Models.Calculos.Deducciones;
using Nova.Models.Nomina;

namespace Nova.Models.Calculos.Percepciones
{
    /// <summary>
    /// Percepción behavior whose only working entry point is the three-argument Calcular; the other
    /// two overloads do nothing.
    /// </summary>
    public class AjusteDiasCalendario : IPercepcionBehavior
    {
        /// <summary>
        /// Works only by mutating NominaTrabajador: it may add one perception, one deduction and
        /// one "diasfebreroAjuste" variable, and it may remove earlier adjustment perceptions. The
        /// per argument is not read.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            int meses = 0;
            bool esConfianza = false;
           
            // Template line for this perception; if the template has none, or its Calcular flag is
            // off, nothing at all is computed further down.
            var per1 = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AJUSTE DIAS DE CALENDARIO").FirstOrDefault();

            // Stays 0 unless the payroll is quincena "24" or the proportional-parts branch below
            // overrides it, and it is then passed to the query as @Anio exactly as it stands.
            int añoajuste = 0;

            if (NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes == "24")
            {
                añoajuste = NominaTrabajador.Nomina_stNomina.Año;
            }

            // The three branches decide esConfianza. It stays false only in two cases: the
            // proportional-parts case where the relation name contains "CONFIANZA", and the
            // "CONFIANZA" agreement whose category or study modality does not match. Every other
            // agreement falls to the final else and qualifies.
            if (NominaTrabajador.Nomina_PartesProporcionales.Where(s=>s.IdTrabajador ==ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault() != null && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.CalculoPorSolicitud)
            {
                var partes = NominaTrabajador.Nomina_PartesProporcionales.Where(a=>a.IdTrabajador==ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();

                // Two unbraced ifs nest here, so both the null check and the "CONFIANZA" text test
                // must pass. Only then is the year taken from the proportional-parts record.
                if (partes != null)
                if(!NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("CONFIANZA"))
                {
                    esConfianza = true;
                    añoajuste = partes.Año;
                }
            }
            else if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral == "CONFIANZA")
            {
                // Both lookups are dereferenced without a null check, so the category and the
                // agreement row must exist in the loaded lists.
                var pla = NominaTrabajador.Plazas_stDistribucionPlazaCategoria.Where(q => q.IdDistribucionPlazaCategoria == ConvenioLaboralTrabajadorCategoria.IdDistribucionPlazaCategoria).FirstOrDefault();
                var conve = NominaTrabajador.ConveniosTrabajadoresTodos.Where(a => a.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();

                // Unbraced nesting: the modality must be 0 and the category must be one of the
                // four exact names, accents included, for the worker to qualify.
                if (conve.Catalogos_ctEstructuraOrganica.IdModalidadEstudio == 0)
                if (pla.Plazas_ctCategoria.Categoria == "COORDINADOR DE TÉCNICOS ESPECIALIZADOS" || pla.Plazas_ctCategoria.Categoria == "SUPERVISOR" || pla.Plazas_ctCategoria.Categoria == "SECRETARIA DE DIRECTOR DE ÁREA" || pla.Plazas_ctCategoria.Categoria =="INGENIERO EN SISTEMAS")
                    esConfianza = true;

            }
            else
            {
                esConfianza = true;
            }

            // Used later to match perceptions and to stamp the new entry.
            var idtrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
            if (esConfianza)
            {
                if (per1!=null)
                if (per1.Calcular)
                {
                    // The same DapperQuery object is used again in the proportional branch below.
                    DapperQuery dapper = new DapperQuery("bdNovaEntities");

                    // Returns one row per worker and category pair, limited to closed payrolls
                    // that are in a "PARA PAGO" status group, whose template name contains
                    // "sueldo" and whose end date falls in @Anio. Each row carries the earliest
                    // start, the latest end and the highest daily wage.
                    string consulta = " select g.IdTrabajador,b.IdConvenioLaboralTrabajadorCategoria ,\r\n                      min(a.FechaInicio)FechaInicio,MAX(a.FechaTermino)as FechaTermino,\r\n                      max(SueldoDiario) SueldoDiario\r\n                      from Nomina_stNomina a\r\n                    inner join Nomina_stNominaTrabajador b on a.idnomina=b.IdNomina\r\n                    inner join Nomina_ctPlantillaNomina c on c.IdPlantillaNomina=a.IdPlantillaNomina\r\n                    inner join Nomina_stNominaTrabajadorEstatus d on d.IdNominaTrabajadorEstatus=b.IdNominaTrabajadorEstatus\r\n                    inner join Convenios_stConvenioLaboralTrabajadorCategoria f on f.IdConvenioLaboralTrabajadorCategoria=b.IdConvenioLaboralTrabajadorCategoria\r\n                    inner join Convenios_stConvenioLaboralTrabajador g on g.IdConvenioLaboralTrabajador =f.IdConvenioLaboralTrabajador\r\n                    inner join Nomina_stNominaTrabajadorEstatusGrupo w on w.IdNominaTrabajadorEstatusGrupo=d.IdNominaTrabajadorEstatusGrupo\r\n                    where a.EsCerrada=1 and   b.IdConvenioLaboralTrabajadorCategoria=@IdConvenioLaboralTrabajadorCategoria and c.Plantilla like '%sueldo%'\r\n                    and w.EstatusNominaGrupo='PARA PAGO' AND YEAR(A.FECHATERMINO)=@Anio\r\n                    group by  g.IdTrabajador,b.IdConvenioLaboralTrabajadorCategoria order by g.IdTrabajador,b.IdConvenioLaboralTrabajadorCategoria ";
                    var ajustes = dapper.connection.Query<AjustesDiasCalendarioTrabajador>(consulta, new { IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria, Anio = añoajuste }).ToList();
                    decimal percepcionaajustar = 0;
                    dapper.Close();
                    int diasfebrero = 0;

                    // Seniority decides the whole calculation. For example, 1 year or more passes,
                    // 0 years 6 months 1 day passes, and 0 years 6 months 0 days or 0 years 5
                    // months 20 days skip everything below, including the deduction and the merge.
                    var antiguedad = NominaTrabajador.TrabajadorAntiguedad.getAntiguedadPorTrabajador(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador);

                    decimal quinquenio = 0;

                    if (antiguedad.Years>0 || (antiguedad.Years == 0 && antiguedad.Months > 5 && antiguedad.Days > 0))
                    {

                    // Each query row adds SueldoDiario times a day count, and meses keeps the
                    // value from the last row processed, which the deduction check after the loop
                    // reads.
                    foreach (var ajuste in ajustes)
                    {

                            Quinquenio quin = new Quinquenio();

                            quinquenio = quin.ImporteQuinquenioTrabajador(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);

                            // The quinquenio amount is divided by 15 and added to the daily wage
                            // per counted day, but only the non-proportional branch at the end of
                            // the loop uses it.
                            quinquenio = quinquenio / 15M;
                        // Proportional-parts runs count from the agreement dates, not from the
                        // query row's dates, and they leave quinquenio out of the sum.
                        if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.CalculoPorSolicitud && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("PARTES PROPORCIONALES"))
                        {

                            if (ConvenioLaboralTrabajadorCategoria.FechaTermino != null)
                            {
                                    // A start in an earlier year is moved to January 1 of
                                    // añoajuste, so only days inside the adjustment year are
                                    // counted.
                                    var fecha = ConvenioLaboralTrabajadorCategoria.FechaInicio;
                                    if (ConvenioLaboralTrabajadorCategoria.FechaInicio.Year < añoajuste)
                                        fecha = DateTime.Parse(añoajuste.ToString() + "-01-01");

                                    meses = Meses.NumeroDeMesesCon31Dias(fecha, (DateTime)ConvenioLaboralTrabajadorCategoria.FechaTermino);
                                // The variable is looked up by worker, so a worker who already has
                                // "diasfebreroAjuste" from an earlier call keeps meses without the
                                // February subtraction. Within one call, every row still
                                // subtracts, because the variable is added only after the loop.
                                var ajustedias = NominaTrabajador.ListaVariablesNominaTrabajador.Where(a => a.Concepto == "diasfebreroAjuste" && a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                                if (ajustedias == null)
                                {
                                        diasfebrero = diasfebrero + Meses.SumarDiasSiEsFebreroa30(fecha, (DateTime)ConvenioLaboralTrabajadorCategoria.FechaTermino);

                                        var sumardias = Meses.SumarDiasSiEsFebreroa30(fecha, (DateTime)ConvenioLaboralTrabajadorCategoria.FechaTermino);

                                        // Only this branch guards the subtraction. With meses 3
                                        // and sumardias 2, meses becomes 1, and 500 daily gives
                                        // 500. With sumardias 4, meses stays 3, which gives 1500.
                                        if (meses > sumardias)
                                            meses = meses - sumardias;
                                }

                                    percepcionaajustar = percepcionaajustar + (ajuste.SueldoDiario * meses);
                            }
                            else
                            {
                               

                                // Needs a proportional-parts record for the worker, because its
                                // Año is dereferenced in the next query.
                                var partesproporcional = NominaTrabajador.Nomina_PartesProporcionales.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();

                                // This query filters on the year of the start date and orders by
                                // end date ascending, so LastOrDefault below gives the payroll
                                // that ends latest. It expects at least one match.
                                var nomina = dapper.connection.Query<Nomina_stNomina>("select b.* from Nomina_stNominaTrabajador a\r\n  inner join Nomina_stNominaTrabajadorEstatus q on q.IdNominaTrabajadorEstatus=a.IdNominaTrabajadorEstatus\r\ninner join Nomina_stNominaTrabajadorEstatusGrupo gn on gn.IdNominaTrabajadorEstatusGrupo=q.IdNominaTrabajadorEstatusGrupo\r\ninner join Nomina_stNomina b on a.idnomina=b.idnomina\r\ninner join [Nomina_ctPlantillaNomina] c on b.idplantillanomina=c.idplantillanomina\r\ninner join Convenios_stConvenioLaboralTrabajadorCategoria d on d.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria\r\ninner join Convenios_stConvenioLaboralTrabajador w on w.IdConvenioLaboralTrabajador=d.IdConvenioLaboralTrabajador\r\ninner join Plazas_stDistribucionPlazaCategoria f on f.IdDistribucionPlazaCategoria=d.IdDistribucionPlazaCategoria\r\nwhere    EstatusNominaGrupo ='PARA PAGO' and b.EsCerrada=1 and year(b.fechainicio)=@Anio and  c.Plantilla like '%sueldo%' and a.IdConvenioLaboralTrabajadorCategoria=@IdConvenioLaboralTrabajadorCategoria  order by b.fechatermino Asc", new { Anio = partesproporcional.Año, IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria }).ToList();
                                dapper.Close();

                                var fechamenorinicio = ConvenioLaboralTrabajadorCategoria.FechaInicio;
                                if (ConvenioLaboralTrabajadorCategoria.FechaInicio.Year < añoajuste)
                                    fechamenorinicio = DateTime.Parse(añoajuste.ToString() + "-01-01");

                                    // The period ends at the latest paid payroll rather than at an
                                    // agreement end date, which this branch does not have.
                                    meses = Meses.NumeroDeMesesCon31Dias(fechamenorinicio, nomina.LastOrDefault().FechaTermino);

                                    var ajustedias = NominaTrabajador.ListaVariablesNominaTrabajador.Where(a => a.Concepto == "diasfebreroAjuste" && a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                                    if (ajustedias == null)
                                    {
                                        diasfebrero = diasfebrero + Meses.SumarDiasSiEsFebreroa30(fechamenorinicio, nomina.LastOrDefault().FechaTermino);

                                        // This subtraction has no guard, so meses can turn
                                        // negative, and that feeds the deduction path after the
                                        // loop.
                                        meses = meses - Meses.SumarDiasSiEsFebreroa30(fechamenorinicio, nomina.LastOrDefault().FechaTermino);
                                    }

                                    percepcionaajustar = percepcionaajustar + (ajuste.SueldoDiario * meses);
                                
                            }
                        }
                        else
                        {
                                // Regular runs use the earliest start and latest end of the paid
                                // payrolls from the query row.
                                meses = Meses.NumeroDeMesesCon31Dias(ajuste.FechaInicio, ajuste.FechaTermino);

                                var ajustedias = NominaTrabajador.ListaVariablesNominaTrabajador.Where(a => a.Concepto == "diasfebreroAjuste" && a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                                if (ajustedias == null)
                                {
                                        diasfebrero = diasfebrero + Meses.SumarDiasSiEsFebreroa30(ajuste.FechaInicio, ajuste.FechaTermino);

                                    meses = meses - Meses.SumarDiasSiEsFebreroa30(ajuste.FechaInicio, ajuste.FechaTermino);
                                }

                                // For example, a daily wage of 500 plus a quinquenio of 300/15 =
                                // 20, over 2 days, adds (500 + 20) × 2 = 1040.
                                percepcionaajustar = percepcionaajustar + (ajuste.SueldoDiario + quinquenio) * meses;
                        }
                    }



                    // Recording the subtracted February days lets later calls for the same worker
                    // in this payroll skip the subtraction.
                    if (diasfebrero>0)
                        {

                            Nova.Models.Nomina.VariablesNominaTrabajador variable = new VariablesNominaTrabajador();
                            variable.Concepto = "diasfebreroAjuste";
                            variable.IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                            variable.Importe = diasfebrero;
                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(variable);
                        }

                    decimal aguinaldoditario = 0;

                        // Outside "CONTRATO" relations, existing perceptions whose name contains
                        // the adjustment text are summed into the new total and removed. With 200
                        // already there and 300 computed now, one entry of 500 remains.
                        if (!NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("CONTRATO"))
                        {

                            var idspercepcionesaguinaldo = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion.Contains("AJUSTE DIAS DE CALENDARIO")).Select(q => q.IdPlantillaNominaPercepcion).ToArray();

                            // ToList takes a separate copy, so removing items from
                            // ListaPercepcionesTrabajadores inside the loop does not disturb the
                            // iteration.
                            var percepcionesaguinaldos = NominaTrabajador.ListaPercepcionesTrabajadores.Where(a => a.IdTrabajador == idtrabajador && idspercepcionesaguinaldo.Contains(a.IdPlantillaNominaPercepcion)).ToList();

                            foreach (var aguinaldodiario in percepcionesaguinaldos)
                            {
                                aguinaldoditario += aguinaldodiario.Importe;
                                NominaTrabajador.ListaPercepcionesTrabajadores.Remove(aguinaldodiario);
                            }

                            percepcionaajustar = percepcionaajustar + aguinaldoditario;
                        }

                        // Entries removed by the merge reappear only inside this combined
                        // perception, so when the total is not positive they are simply gone.
                        if (percepcionaajustar>0)
                        {
                            Nova.Models.Nomina.PercepcionesNominaTrabajador percepcion = new PercepcionesNominaTrabajador();

                            percepcion.Importe = percepcionaajustar;
                            percepcion.IdTrabajador = idtrabajador;
                            percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            percepcion.IdNomina = NominaTrabajador.IdNomina;

                            // Flags and identifiers are copied from the template line, so the new
                            // entry carries the catalog's taxable, printable and social-welfare
                            // settings.
                            percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AJUSTE DIAS DE CALENDARIO").FirstOrDefault().IdPlantillaNominaPercepcion;
                            percepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AJUSTE DIAS DE CALENDARIO").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                            percepcion.EsImprimibleRecibo = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AJUSTE DIAS DE CALENDARIO").FirstOrDefault().Percepciones_ctPercepcion.EsImprimible;



                            percepcion.Tipo = "NORMAL";
                            percepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AJUSTE DIAS DE CALENDARIO").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                            percepcion.IdPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == percepcion.IdPlantillaNominaPercepcion).FirstOrDefault().IdPercepcion;
                            percepcion.Percepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == percepcion.IdPlantillaNominaPercepcion).FirstOrDefault().Percepciones_ctPercepcion.Percepcion;


                            NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion);
                        }
                        else if (meses < 0)
                        {
                            Nova.Models.Nomina.DeduccionesNominaTrabajador deduccion = new DeduccionesNominaTrabajador();
                            deduccion.EsImprimibleRecibo = true;
                            deduccion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            deduccion.IdNomina = NominaTrabajador.Nomina.IdNomina;
                            deduccion.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(z => z.Deducciones_ctDeduccion.Deduccion == "DESCUENTO POR PAGO INDEBIDO").SingleOrDefault().IdPlantillaNominaDeduccion;
                            deduccion.Importe = percepcionaajustar * -1;
                            deduccion.Concepto = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AJUSTE DIAS DE CALENDARIO").FirstOrDefault().Percepciones_ctPercepcion.Percepcion;
                            NominaTrabajador.ListaDeduccionesTrabajadores.Add(deduccion);
                        }

                    }

                   

                }
            }

        }

        /// <summary>
        /// Does nothing; calls that pass a concept leave the payroll unchanged.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)
        {
        }

        /// <summary>
        /// Does nothing; calls through the interface with the Ajuste flag leave the payroll
        /// unchanged.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
        }
    }
}
