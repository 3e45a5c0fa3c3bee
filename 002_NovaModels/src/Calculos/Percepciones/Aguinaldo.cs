/*
 * Computes the year-end bonus for one worker category in the payroll period marked "24" and
 * appends it to the worker's perception list. The amount is summed over the worker's period
 * records. Each record contributes its daily pay times the days counted, scaled by the agreement's
 * bonus days over the length of the payroll's end year. Outside administrative-expense payrolls
 * the amount is split into a taxable line and an exempt line, and a variable holding the
 * worked-day total is always recorded. All inputs come from the NominaTrabajador object:
 * templates, labor-relation parameters, the UMA amount and the period record lists.
 */
using Nova.Models.Nomina;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Nova.Models.Calculos.Percepciones
{
    public class Aguinaldo : IPercepcionBehavior
    {
        /// <summary>
        /// Runs only when at least one template perception is not calculated on request, an
        /// AGUINALDO template entry exists with Calcular set, and the payroll's QuincenaMes is
        /// "24". Otherwise it returns without changing the worker's lists.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Nomina_ctPlantillaNomina.CalculoPorSolicitud == false).FirstOrDefault() != null)
            {
                if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AGUINALDO").FirstOrDefault() != null)
                {
                    try
                    {
                        Percepciones_stPlantillaNominaPercepciones percepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AGUINALDO").FirstOrDefault();
                        if (percepcion.Calcular == true)
                        {
                            // The worker id selects this worker's rows from the bonus record lists
                            // and from the summary below.
                            int idtrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                            if (NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes == "24" )
                            {
                                decimal sueldodiario = NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).Sum(f => f.Importe);
                                Percepciones_stPlantillaNominaPercepciones idquinqueniopercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO").FirstOrDefault();
                                if (idquinqueniopercepcion != null)
                                    sueldodiario += NominaTrabajador.ListaPercepcionesTrabajadores.Where(g => g.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && (idquinqueniopercepcion.IdPlantillaNominaPercepcion == g.IdPlantillaNominaPercepcion)).Sum(r => r.Importe);
                                
                                // This is the taxable bonus line. Its Importe accumulates across
                                // the period records in the loop and is later reduced by the
                                // exempt amount.
                                Nova.Models.Nomina.PercepcionesNominaTrabajador PercepcionTrabajador = new Nova.Models.Nomina.PercepcionesNominaTrabajador();

                                bdNovaEntities _db = new bdNovaEntities();
                                PercepcionTrabajador.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                PercepcionTrabajador.IdNomina = NominaTrabajador.IdNomina;

                                // The template id set here is the key for the IdPercepcion and
                                // Percepcion lookups that follow, so it must be assigned first.
                                PercepcionTrabajador.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AGUINALDO").FirstOrDefault().IdPlantillaNominaPercepcion;

                                PercepcionTrabajador.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AGUINALDO").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                PercepcionTrabajador.IdPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == PercepcionTrabajador.IdPlantillaNominaPercepcion).FirstOrDefault().IdPercepcion;
                                PercepcionTrabajador.Percepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == PercepcionTrabajador.IdPlantillaNominaPercepcion).FirstOrDefault().Percepciones_ctPercepcion.Percepcion;
                                // The length of the payroll's end year divides the agreement's
                                // bonus days. For example, 40 bonus days in a 366-day year counts
                                // 40/366 of each record's pay.
                                int diavalor = 365;
                                if (DateTime.IsLeapYear(NominaTrabajador.Nomina_stNomina.FechaTermino.Year))
                                    diavalor = 366;
                                int diasaguinaldo = 0;
                                List<TrabajadorNominaParaAguinaldo> tnpa = new List<TrabajadorNominaParaAguinaldo>();
                                // On administrative-expense payrolls the amounts come from the
                                // GastoAdmivo records, while the worked-day total still comes from
                                // the regular records passed through ObtenerResumenQuincenal.
                                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("GASTO ADMINISTRATIVO"))
                                {
                                    tnpa = NominaTrabajador.TrabajadorNominaParaAguinaldoGastoAdmivo.Where(z => z.IdTrabajador == idtrabajador).ToList();
                                    List<TrabajadorNominaParaAguinaldo> listaquincenaanios = NominaTrabajador.TrabajadorNominaParaAguinaldo.Where(z => z.IdTrabajador == idtrabajador).ToList();
                                    List<ResumenNominaQuincenal> resumen = NominaTrabajador.ObtenerResumenQuincenal(listaquincenaanios);
                                    diasaguinaldo = resumen.Where(r => r.IdTrabajador == idtrabajador).Sum(r => r.DiasTrabajados);
                                }
                                else
                                {
                                    tnpa = NominaTrabajador.TrabajadorNominaParaAguinaldo.Where(z => z.IdTrabajador == idtrabajador).ToList();
                                    List<ResumenNominaQuincenal> resumen = NominaTrabajador.ObtenerResumenQuincenal(tnpa);
                                    diasaguinaldo = resumen.Where(r => r.IdTrabajador == idtrabajador).Sum(r => r.DiasTrabajados);
                                }

                                decimal sueldodiarioaguinaldo = 0;
                                int diasefectivos = 0;
                                // Each record adds (Importe / effective days) × days counted ×
                                // bonus days / year days. For example, Importe 1500 over 15
                                // effective days, a 15-day span, 40 bonus days and a 365-day year
                                // gives 100 × 15 × 40 / 365 ≈ 164.38.
                                foreach (TrabajadorNominaParaAguinaldo trabajadorparaaguinaldo in tnpa)
                                {
                                    string relacionlaboral = trabajadorparaaguinaldo.RelacionConvenioLaboral;
                                    // A record whose labor relation has no parameter row stops the
                                    // whole calculation with an exception, so no bonus line is
                                    // added for the worker.
                                    Catalogos_ctParametrosRelacionLaboral parametrorelacionlaboral = NominaTrabajador.ParametrosRelacionesLaborales.Where(a => a.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral == relacionlaboral).FirstOrDefault();
                                    int diasconvenio = 0;
                                    if (parametrorelacionlaboral != null)
                                        diasconvenio = parametrorelacionlaboral.DiasAguinaldo;
                                    else
                                        throw new ApplicationException("No existe configurado para este año los dias de aguinaldo para el convenio laboral : " + relacionlaboral);
                                    decimal porcentajerelacionlaboral = (decimal)diasconvenio / (decimal)diavalor;
                                    // A record with zero effective days adds nothing.
                                    if (trabajadorparaaguinaldo.DiasEfectivosLaborados == 0)
                                        continue;
                                    decimal sueldobaseporrelacionlaboral = trabajadorparaaguinaldo.Importe / trabajadorparaaguinaldo.DiasEfectivosLaborados;
                                    diasefectivos = diasefectivos + trabajadorparaaguinaldo.DiasEfectivosLaborados;

                                    // The inclusive calendar span is the default count, so a
                                    // record from the 1st to the 15th counts 15 days.
                                    int diastrabajados = (trabajadorparaaguinaldo.FechaTermino - trabajadorparaaguinaldo.FechaInicio).Days + 1;
                                    // Records with fewer than 15 effective days count those days
                                    // instead, except records ending in February with 13 or 14
                                    // effective days, which keep the span. For example, 16 to 28
                                    // February with 13 effective days counts the 13-day span,
                                    // while 1 to 15 March with 10 effective days counts 10.
                                    if (trabajadorparaaguinaldo.DiasEfectivosLaborados < 15)
                                    {
                                        if (trabajadorparaaguinaldo.FechaTermino.Month == 2)
                                        {
                                            if (trabajadorparaaguinaldo.DiasEfectivosLaborados < 13)
                                            {
                                                diastrabajados = trabajadorparaaguinaldo.DiasEfectivosLaborados;
                                            }
                                        }
                                        else
                                        {
                                            diastrabajados = trabajadorparaaguinaldo.DiasEfectivosLaborados;
                                        }
                                    }

                                    PercepcionTrabajador.Importe = PercepcionTrabajador.Importe + (sueldobaseporrelacionlaboral * diastrabajados) * porcentajerelacionlaboral;
                                }

                                // The worked-day total is recorded as a variable whether or not
                                // any bonus line ends up being added.
                                var variable = new Nova.Models.Nomina.VariablesNominaTrabajador();
                                variable.Concepto = "DIAS AGUINALDO TRABAJADOS";
                                variable.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                variable.Importe = (decimal)diasaguinaldo;
                                NominaTrabajador.ListaVariablesNominaTrabajador.Add(variable);

                                // The exempt part, 30 times the UMA amount, is taken off the
                                // taxable bonus, except on administrative-expense payrolls, which
                                // add no exempt line. The taxable line is added only when a
                                // positive amount remains.
                                if (!NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("GASTO ADMINISTRATIVO"))
                                    PercepcionTrabajador.Importe = PercepcionTrabajador.Importe - (30 * NominaTrabajador.ctUMA.Monto);
                                PercepcionTrabajador.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AGUINALDO").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                                if (PercepcionTrabajador.Importe > 0)
                                    NominaTrabajador.ListaPercepcionesTrabajadores.Add(PercepcionTrabajador);


                                // The exempt line is added only for payrolls that are not
                                // administrative expense. It is 30 times the UMA amount, or the
                                // whole bonus when that is smaller.
                                if (!NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("GASTO ADMINISTRATIVO"))
                                {
                                    // This requires an AGUINALDO EXENTO template entry. Without
                                    // one, the lookup yields null, the member access throws, and
                                    // the catch rethrows the error.
                                    Nova.Models.Nomina.PercepcionesNominaTrabajador percepcionexento = new Nova.Models.Nomina.PercepcionesNominaTrabajador();

                                    percepcionexento.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                    percepcionexento.IdNomina = NominaTrabajador.IdNomina;

                                    percepcionexento.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AGUINALDO EXENTO").FirstOrDefault().IdPlantillaNominaPercepcion;
                                    percepcionexento.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AGUINALDO EXENTO").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                    // Adding the negative taxable remainder caps the exempt amount
                                    // at the bonus. For example, with a 2000 bonus and 30 × UMA of
                                    // 3000, the remainder is -1000, no taxable line is added, and
                                    // the exempt line is 3000 - 1000 = 2000.
                                    percepcionexento.Importe = 30 * NominaTrabajador.ctUMA.Monto + Math.Min(PercepcionTrabajador.Importe, 0m);
                                    percepcionexento.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AGUINALDO EXENTO").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                                    if (percepcionexento.Importe > 0)
                                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcionexento);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {

                        // Any failure, including the missing-parameter ApplicationException,
                        // reaches the caller as a plain Exception that carries only the original
                        // message.
                        throw new Exception(e.Message);
                    }
                }
            }
        }

        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)
        {
            throw new NotImplementedException();
        }

        public void Grabar(Nomina_stNominaTrabajador NominaTrabajador)
        {
            throw new NotImplementedException();
        }

        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
            throw new NotImplementedException();
        }
    }
}
