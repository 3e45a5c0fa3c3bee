/*
 * Computes the SUELDO (salary) perception for one worker-category assignment in a payroll run, and
 * also holds a private routine that derives credit withholdings from that worker's net pay.
 * Calcular reads the template, the hour-cost table, the DIASLABORADOS variable and any
 * study-support record. It writes cost fields, DiasPagados, two variables and one perception row
 * into the Nomina_stNominaTrabajador it receives. CalcularDiferenciasCreditos reads the perception
 * and deduction rows already in that same object to find what is left after ISR and IMSS. It then
 * walks the worker's credits, adds withholding rows and possibly a DEVOLUCIÓN perception, and
 * relies on DiasPagados having been set first.
 */
using FastMember;
using Nova.Controllers;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Percepciones
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of workers; every result is written into
    /// the NominaTrabajador passed to each call.
    /// </summary>
    public class Sueldo : IPercepcionBehavior
    {
        /// <summary>
        /// Does nothing unless the payroll template has AplicaCalculoCreditos set. It first finds
        /// RestanteImpuesto, the net left for withholdings. It then computes an amount c for each
        /// credit by credit type, and keeps a withholding row only while the running net stays
        /// positive.
        /// </summary>
        private void CalcularDiferenciasCreditos(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            decimal Monto = 0, ImporteSaldo1, importeSaldo2, importeSaldo3;
            // Splits a monthly fixed fee over two fortnights. For example, a CuotaFija of 1000.01
            // gives 500.00 in an odd fortnight, and 1000.01 - 500.00 = 500.01 in an even one, so
            // the two halves add up to the fee.
            int Multiplo = 2;

            if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.AplicaCalculoCreditos)
            {
                ImporteSaldo1 = 0;
                importeSaldo2 = 0;
                importeSaldo3 = 0;
                decimal RestanteImpuesto;
                RestanteImpuesto = 0;
                // mes is the fortnight number as text and is later parsed with Convert.ToInt16, so
                // it must be numeric; its parity picks the second half of a split fee.
                string mes = NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes;
                // The net amount available for withholdings is only computed when no "SUELDO
                // REMANENTE PENSION" variable exists. Otherwise that variable's amount is used, as
                // in Credito.
                Nova.Models.Nomina.VariablesNominaTrabajador variable = NominaTrabajador.ListaVariablesNominaTrabajador.Where(c => c.Concepto == "SUELDO REMANENTE PENSION" && c.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                if (variable == null)
                {
                    // revisar si existe el calculo de IMSS

                    short iddeduccionisr = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "ISR").FirstOrDefault().IdPlantillaNominaDeduccion;
                    short iddeduccionsubsidio = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUBSIDIO PARA EL EMPLEO ENTREGADO").FirstOrDefault().IdPlantillaNominaPercepcion;

                    var deduccionespor = NominaTrabajador.ListaDeduccionesTrabajadores.Where(z => z.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && z.IdPlantillaNominaDeduccion == iddeduccionisr).FirstOrDefault();

                    // With no ISR row for this assignment, the subsidy perception's Importe is put
                    // into a new deduction object and subtracted in its place. If neither row
                    // exists, deduccionespor stays null and the net stays 0.
                    if (deduccionespor == null)
                    {
                        var percepcion = NominaTrabajador.ListaPercepcionesTrabajadores.Where(z => z.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && z.IdPlantillaNominaPercepcion == iddeduccionsubsidio).FirstOrDefault();

                        Nova.Models.Nomina.DeduccionesNominaTrabajador dtxn = new Nova.Models.Nomina.DeduccionesNominaTrabajador();
                        if (percepcion != null)
                        {
                            dtxn.Importe = percepcion.Importe;
                            deduccionespor = dtxn;
                        }
                            
                        
                    }

                    Nova.Models.Nomina.DeduccionesNominaTrabajador deduccionespor2;
                    // si existe deduccion de imss 
                    if (NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "IMSS").FirstOrDefault() != null)
                         deduccionespor2 = NominaTrabajador.ListaDeduccionesTrabajadores.Where(z => z.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && z.IdPlantillaNominaDeduccion == NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "IMSS").FirstOrDefault().IdPlantillaNominaDeduccion).FirstOrDefault();
                    else
                        deduccionespor2=null;

                    decimal restanteD;


                    restanteD = 0;

                    // Net is all this assignment's perceptions minus ISR and IMSS; for example,
                    // 8000 - 700 - 200 = 7100. With no ISR figure the net stays 0, so no credit
                    // can pass the positive-net check below.
                    if(deduccionespor != null)
                    {
                        if (deduccionespor2 != null)
                            restanteD =  NominaTrabajador.ListaPercepcionesTrabajadores.Where(z => z.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).Sum(x => x.Importe) - deduccionespor.Importe - deduccionespor2.Importe;
                        else
                            restanteD = NominaTrabajador.ListaPercepcionesTrabajadores.Where(z => z.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).Sum(x => x.Importe) - deduccionespor.Importe;
                    }

                   
                    
                    
                    RestanteImpuesto = restanteD;
                }
                else
                    RestanteImpuesto = variable.Importe;

                // Credits are selected by worker, not by assignment, so every credit the worker
                // holds is weighed against this one assignment's net.
                List<Creditos_stCreditoTrabajador> creditos = NominaTrabajador.CreditosTrabajador.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).ToList();
                foreach (Creditos_stCreditoTrabajador item in creditos)
                {
                    decimal c = 0;
                    Nova.Models.Nomina.CreditosTrabajador deduccion = new Nova.Models.Nomina.CreditosTrabajador();
                    deduccion.IdCreditoTrabajador = item.IdCreditoTrabajador;
                    deduccion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;

                    #region calculos
                    if (item.Catalogos_ctTipoCredito.TipoCredito == "CRÉDITO FONACOT")
                    {
                        // Saldo is nullable: a null balance passes this check, fails the Saldo <
                        // Monto test and falls to the parity split, and leaves deduccion.Saldo
                        // unset.
                        if (item.Saldo != 0)
                        {
                            Monto = Math.Round((decimal)item.CuotaFija / (decimal)Multiplo, 2);
                            // A balance smaller than half the fee is taken whole instead; this
                            // takes precedence over the even-fortnight remainder.
                            if (item.Saldo < Monto)
                            {
                                Monto = (decimal)item.Saldo;
                            }
                            else
                            if (Convert.ToInt16(mes) % 2 == 0)
                            {
                                Monto = (decimal)item.CuotaFija - Monto;
                            }
                            if(item.Saldo != null)
                            {
                                deduccion.Saldo = (decimal)item.Saldo - Monto;
                            }

                            c = Monto;
                            deduccion.Importe = c;
                        }
                    }
                    else if (item.Catalogos_ctTipoCredito.TipoCredito == "INFONAVIT")
                    {
                        // The first non-null of VecesSalarioMinimo, CuotaFija and Porcentaje
                        // selects the INFONAVIT formula below; if all three are null the whole
                        // calculation stops with an exception naming the selected assignment.
                        if (item.VecesSalarioMinimo != null)
                            ImporteSaldo1 = Convert.ToDecimal(item.VecesSalarioMinimo);
                        else if (item.CuotaFija != null)
                            importeSaldo2 = Convert.ToDecimal(item.CuotaFija);
                        else if (item.Porcentaje != null)
                            importeSaldo3 = Convert.ToDecimal(item.Porcentaje);
                        else
                            throw new Exception("Error con el cálculo del crédito infonavit del trabajador: " + NominaTrabajador.TrabajadorSelccionado.IdConvenioLaboralTrabajadorCategoria);

                        if (ImporteSaldo1 != 0)
                        {
                            if (item.Creditos_ctCreditoTipoDescuento.CreditoTipoDescuento == "MENSUAL")
                            {
                                // Factor of UMI: for MENSUAL, half of Monto times the factor, plus
                                // 3.75. For example, Monto 100 and factor 3 give 153.75; any other
                                // discount type gives the full 303.75.
                                c = ((NominaTrabajador.ctUMI.Monto * ImporteSaldo1) / 2) + new decimal(3.75);
                            }
                            else
                            {
                                c = (NominaTrabajador.ctUMI.Monto * ImporteSaldo1) + new decimal(3.75);
                            }
                        }
                        else if (importeSaldo2 != 0)
                        {
                            if (item.Creditos_ctCreditoTipoDescuento.CreditoTipoDescuento == "MENSUAL")
                            {
                                // A monthly fixed fee is halved without rounding, the even
                                // fortnight takes the fee minus that half, and 3.75 is added to
                                // either half; a non-monthly fee is taken whole plus 3.75.
                                c = importeSaldo2 / 2;
                                if (Convert.ToInt16(mes) % 2 == 0)
                                {
                                    c = (decimal)item.CuotaFija - c;
                                }

                                c += new decimal(3.75);
                            }
                            else
                                c = importeSaldo2 + new decimal(3.75);
                        }
                        else
                        {
                            try
                            {
                                // Percentage of SALARIO DIARIO INTEGRADO, with Porcentaje as a
                                // whole number; for example, 500 at 20 gives 100, and QUINCENAL
                                // halves it to 50. A missing or duplicated variable throws inside
                                // the try, and c stays at 0.
                                c = (NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.Concepto == "SALARIO DIARIO INTEGRADO" && v.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).SingleOrDefault().Importe) * (importeSaldo3 / 100);
                            }
                            catch (Exception ex)
                            {

                            }
                            
                            if (item.Creditos_ctCreditoTipoDescuento.CreditoTipoDescuento == "QUINCENAL")
                            {
                                c /= 2;
                            }
                        }
                    }
                    else
                    {
                        // Other credits apply while a balance remains, except "SEGURO DE VIDA",
                        // which always applies. A Porcentaje is stored as a whole number and
                        // divided by 100, as in Credito.
                        if (item.Saldo != 0 || item.Catalogos_ctTipoCredito.Deducciones_ctDeduccion.Deduccion == "SEGURO DE VIDA")
                        {
                            // c is built from the first non-null of factor times
                            // SalarioMinimoDF.Monto, fixed fee, or percentage of SueldoBruto, and
                            // MENSUAL credits are then halved.
                            if (item.VecesSalarioMinimo != null)
                                c += (decimal)item.VecesSalarioMinimo * NominaTrabajador.SalarioMinimoDF.Monto;
                            else if (item.CuotaFija != null)
                                c += (decimal)item.CuotaFija;
                            else if (item.Porcentaje != null)
                                c += (decimal)item.Porcentaje / 100 * NominaTrabajador.SueldoBruto;

                            if (item.Creditos_ctCreditoTipoDescuento.CreditoTipoDescuento == "MENSUAL")
                            {
                                c /= 2;
                            }
                            if (item.Saldo != null)
                            {
                                deduccion.Saldo = (decimal)item.Saldo - c;
                            }
                        }
                    }
                    #endregion

                    // Importe is reset here, so the value set in the FONACOT branch is replaced
                    // and only this check decides the withholding. The net is reduced by c even
                    // when the credit does not fit, so list order matters. For example, with a net
                    // of 1000, credits of 600 and 300 both fit; a first credit of 1200 fails and
                    // leaves -200, so the 300 fails too.
                    deduccion.Importe = 0;
                    if (NominaTrabajador.DiasPagados > 0)
                    {
                        if (RestanteImpuesto - c > 0)
                            deduccion.Importe = c;

                        RestanteImpuesto -= c;
                    }
                    // El descuento y su saldo van a la lista de créditos, como en Credito; los de devolución no se descuentan
                    if (deduccion.Importe > 0 && !item.EsParaDevolucion)
                        NominaTrabajador.ListaCreditosTrabajador.Add(deduccion);

                    // The return branch depends only on c being positive, not on whether the
                    // withholding fit the net.
                    if(c > 0)
                    {
                        if (c > 0)
                        {
                            if (item.EsParaDevolucion && !item.EsYaDevuelto)
                            {
                                // Days from the credit's FechaTermino to the payroll start; the
                                // cast throws if FechaTermino is null. Only a positive gap
                                // produces a return.
                                double DiasDevueltos = (NominaTrabajador.Nomina.FechaInicio - (DateTime)item.FechaTermino).TotalDays;
                                decimal Retorno = 0;
                                if (DiasDevueltos > 0)
                                {
                                    // The return is c per 15 days, rounded to two decimals; for
                                    // example, c 200 over 30 days gives 400.00.
                                    Retorno = Math.Round((c * (decimal)DiasDevueltos) / 15, 2);


                                    Nova.Models.Nomina.PercepcionesNominaTrabajador percepcion = new Nova.Models.Nomina.PercepcionesNominaTrabajador();

                                    percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                    percepcion.IdNomina = NominaTrabajador.IdNomina;
                                    // The template must contain a DEVOLUCIÓN perception, and its
                                    // EsVariable must have a value, or these lookups throw.
                                    // Concepto carries the credit type name so the row can be
                                    // traced to its credit.
                                    percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN").FirstOrDefault().IdPlantillaNominaPercepcion;
                                    percepcion.Importe = Retorno;
                                    percepcion.Tipo = "NORMAL";
                                    percepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                    percepcion.Concepto = item.Catalogos_ctTipoCredito.TipoCredito;
                                    percepcion.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                                    percepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;

                                    NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion);
                                }
                            }


                        }
                    }

                }
            }

        }

        /// <summary>
        /// Only acts when the template has a SUELDO perception flagged Calcular and the template
        /// name does not contain PROPORCIONALES; otherwise nothing is written. per is not read.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO").FirstOrDefault() != null)
            {
                var percepcionBD = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO").FirstOrDefault();
                if (percepcionBD.Calcular && !percepcionBD.Nomina_ctPlantillaNomina.Plantilla.Contains("PROPORCIONALES"))
                {
                    // Only the worker's first study-support record is used; with none,
                    // porcentajeApoyo stays 0 and the salary is not scaled.
                    var apoyo = NominaTrabajador.ListaNominaApoyoEstudios.Where(z => z.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                    decimal porcentajeApoyo = 0;
                    if (apoyo != null)
                        porcentajeApoyo = apoyo.PorcentajeApoyo;

                    Plazas_ctCostoHoraJornada costosConvenioPlaza = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();

                    // Every category must have a current hour cost; otherwise an
                    // ApplicationException names the category.
                    if (costosConvenioPlaza == null)
                        throw new ApplicationException("No existe costo-hora-jornada para la categoría: " + ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria);

                    NominaTrabajador.CostoPorHora = costosConvenioPlaza.CostoPorHora;
                    NominaTrabajador.CostoPorHoraExcedente = costosConvenioPlaza.CostoPorHoraExcedente;
                    // The interim-hours cost is reset to zero on each run for this worker object.
                    NominaTrabajador.CostoPorHorasInterinas = 0.00m;


                    decimal difDias = 0;

                    //Variable Dias Pagados
                    try
                    {
                        // A missing DIASLABORADOS variable makes FirstOrDefault return null; the
                        // resulting exception is replaced by one that carries only the assignment
                        // id.
                        difDias = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "DIASLABORADOS").FirstOrDefault().Importe;


                    }
                    catch (Exception)
                    {

                        throw new Exception(string.Format("error en el convenio al culcular sueldo {0}", ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria));
                    }

                    // The cast to short drops the fraction, so 14.5 days pays 14. difDias keeps
                    // the fraction for the comparison with DiasNomina further down.
                    NominaTrabajador.DiasPagados = (short)difDias;
                    

                    #region Percepción

                    Nova.Models.Nomina.PercepcionesNominaTrabajador percepcion = new Nova.Models.Nomina.PercepcionesNominaTrabajador();
                    Nova.Models.Nomina.VariablesNominaTrabajador Vdp = new Nova.Models.Nomina.VariablesNominaTrabajador();
                    // Stores the truncated paid days as a DiasPagados variable for this
                    // assignment, next to the worker's other variables.
                    Vdp.Concepto = "DiasPagados";
                    Vdp.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    Vdp.Importe = NominaTrabajador.DiasPagados;
                    NominaTrabajador.ListaVariablesNominaTrabajador.Add(Vdp);

                    // The workday is matched by the category's IdJornadaLaboral; if none matches,
                    // reading HorasMaximo throws.
                    Catalogos_ctJornadaLaboral Jornada = NominaTrabajador.JornadasLaborales.Where(s => s.IdJornadaLaboral == costosConvenioPlaza.Plazas_ctCategoria.IdJornadaLaboral).FirstOrDefault();
                    // DiasNomina cancels out, so the amount is hour cost times daily hours times
                    // paid days. For example, 50 x 8 x 15 gives 6000. A DiasNomina of zero makes
                    // the division fail.
                    percepcion.Importe = (costosConvenioPlaza.CostoPorHora * NominaTrabajador.DiasNomina * Jornada.HorasMaximo * NominaTrabajador.DiasPagados) / NominaTrabajador.DiasNomina;

                    // Study support replaces the salary with that percentage of it; for example,
                    // 60 of 5000 gives 3000.
                    if (porcentajeApoyo > 0)
                        percepcion.Importe = (porcentajeApoyo * percepcion.Importe / 100);

                    if (NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes == "01" && NominaTrabajador.Nomina_stNomina.Año == 2024)
                    {
                        if (ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria == 9118)
                        {
                            percepcion.Importe = 9793.83m;
                        }

                        if (ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria == 9113)
                        {
                            percepcion.Importe = 9793.83m;
                        }
                    }


                    percepcion.Tipo = "NORMAL";

                    
                    // An ajustepercepciones variable is added for the assignment with its Importe
                    // left at the default value.
                    Nova.Models.Nomina.VariablesNominaTrabajador ajuste = new Nova.Models.Nomina.VariablesNominaTrabajador();
                    ajuste.Concepto = "ajustepercepciones";
                    ajuste.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    NominaTrabajador.ListaVariablesNominaTrabajador.Add(ajuste);

                    var salir = false;
                    // The salary is moved to an adjustment only when the assignment ended on or
                    // before the payroll start and the worked days exceed the payroll's days.
                    if (ConvenioLaboralTrabajadorCategoria.FechaTermino != null && ConvenioLaboralTrabajadorCategoria.FechaTermino <= NominaTrabajador.Nomina_stNomina.FechaInicio)
                        if (difDias > NominaTrabajador.Nomina_stNomina.DiasNomina)
                        {
                            salir = true;
                        }

                    if (salir)
                    {
                        // On this path only percepcionAux is added: it carries the computed salary
                        // under the AJUSTE template row, which must exist and have an EsVariable
                        // value.
                        Nova.Models.Nomina.PercepcionesNominaTrabajador percepcionAux = new Nova.Models.Nomina.PercepcionesNominaTrabajador();

                        percepcionAux.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        percepcionAux.IdNomina = NominaTrabajador.Nomina_stNomina.IdNomina;
                        percepcionAux.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AJUSTE").FirstOrDefault().IdPlantillaNominaPercepcion;


                        percepcionAux.Importe = percepcion.Importe;
                        // percepcion.IdPlantillaNominaPercepcion is taken from the SUELDO template
                        // row, so this lookup matches that row.
                        percepcion.IdPlantillaNominaPercepcion = percepcionBD.IdPlantillaNominaPercepcion;
                        percepcion.IdPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == percepcion.IdPlantillaNominaPercepcion).FirstOrDefault().IdPercepcion;
                        percepcion.Percepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == percepcion.IdPlantillaNominaPercepcion).FirstOrDefault().Percepciones_ctPercepcion.Percepcion;

                        percepcionAux.Tipo = "NORMAL";
                        percepcionAux.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AJUSTE").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                        // The adjustment is labelled with the SUELDO perception name while its
                        // taxable, variable and social-welfare flags come from AJUSTE.
                        percepcionAux.Concepto = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO").FirstOrDefault().Percepciones_ctPercepcion.Percepcion;
                        percepcionAux.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AJUSTE").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                        percepcionAux.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AJUSTE").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;

                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcionAux);

                    }
                    else
                    {

                        // Normal path: the salary row takes its ids and flags from the SUELDO
                        // template row; EsVariable.Value throws if that flag is null.
                        percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        percepcion.IdNomina = NominaTrabajador.IdNomina;
                        percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO").FirstOrDefault().IdPlantillaNominaPercepcion;
                        percepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                        percepcion.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                        percepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;

                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion);
                    }
                    #endregion
                }
            }
        }
        /// <summary>
        /// The interface entry point ignores Ajuste and leaves per null, so callers through the
        /// interface get the same result as calling Calcular directly.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste) => Calcular(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
    }
}
