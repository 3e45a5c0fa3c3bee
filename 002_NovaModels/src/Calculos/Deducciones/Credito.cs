/*
 * Computes the loan and credit deductions (FONACOT, INFONAVIT and other credit types) for one
 * worker category within a payroll, and records the results in the lists of the payroll-worker
 * object. It first works out how much net pay is available to absorb credits: either a stored
 * remaining-pay variable, or gross perceptions minus ISR, IMSS and incapacity deductions. It then
 * walks the worker's pending credits in catalog order, and each applied credit consumes part of
 * that running amount. Each credit's amount comes from its type and discount mode and is capped by
 * its balance; the credit is then applied, turned into a refund perception, or listed as not
 * applied. An optional factor adjustment reads earlier payroll rows through Dapper and adds a
 * DEVOLUCIÓN perception or a DIFERENCIA deduction. INFONAVIT credits that started before the
 * payroll may also add catch-up adjustment entries.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using Dapper;
using Nova.Libraries;
using Nova.Models.Nomina;

namespace Nova.Models.Calculos.Deducciones
{
    /// <summary>
    /// Deduction strategy for credits; it keeps no fields, so all state lives in the arguments and
    /// in the locals of Calcular.
    /// </summary>
    public class Credito:IDeduccionBehavior
    {
        /// <summary>
        /// Mutates NominaTrabajador in place and returns nothing: it appends to
        /// ListaCreditosTrabajador, ListaCreditosTrabajadorNoAplicados,
        /// ListaCreditosTrabajadorPagosIndebidos, ListaPercepcionesTrabajadores,
        /// ListaDeduccionesTrabajadores and ListaVariablesNominaTrabajador. Most lookups filter by
        /// the category's IdConvenioLaboralTrabajadorCategoria, so one payroll-worker object can
        /// hold entries for several categories. A credit already present in ListaCreditosTrabajador
        /// is skipped, so calling this again adds nothing new for that credit.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
            // dasLaborados is a fixed divisor of 2, used only to split a monthly FONACOT quota
            // into two halves.
            int dasLaborados = 2;
            // Nothing is computed, and no list is touched, when the worker has an active
            // incapacity or the payroll template does not enable credit calculation.
            if (!NominaTrabajador.TrabajadorConIncapacipdadActiva && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.AplicaCalculoCreditos)
            {
                // valor1, valor2 and valor3 hold the INFONAVIT times-minimum factor, fixed quota
                // and percentage of the credit in hand. The factor adjustment and refund blocks
                // further down also read them to know which method the credit uses.
                decimal valor1 = 0;
                decimal valor2 = 0;
                decimal valor3 = 0;
                // cifraControl and diasFaltantes are declared outside the credit loop.
                // cifraControl is recomputed for each INFONAVIT credit, while diasFaltantes is
                // assigned only when the incident-day count lies between zero and the half-month
                // length.
                decimal cifraControl=0 ;
                // valorCalculado is the net amount still free to absorb credits. Each applied
                // charge and catch-up entry subtracts from it, so credits handled earlier in the
                // loop take priority over later ones.
                decimal valorCalculado = 0;
                decimal pension = 0;
                int diasrestantesparaquincena = 0;
                int diasFaltantes = 0;

                // quincena is the half-month number as text. The monthly FONACOT and fixed-quota
                // INFONAVIT branches parse it with Convert.ToInt16 and use its parity, so it must
                // be numeric.
                string quincena = NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes;

                // When a SUELDO REMANENTE PENSION variable exists for this category, its Importe
                // becomes the budget as is, and none of the ISR, IMSS or incapacity lookups below
                // run.
                Models.Nomina.VariablesNominaTrabajador variablesremanentepension =  NominaTrabajador.ListaVariablesNominaTrabajador.Where(c => c.Concepto == "SUELDO REMANENTE PENSION" && c.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria ).FirstOrDefault();
                // DIASLABORADOS must exist for the category: FirstOrDefault returns null when it
                // is missing, and reading Importe then throws NullReferenceException. Its value is
                // compared with the incident days for INFONAVIT and is the divisor of the
                // INFONAVIT catch-up amount.
                decimal diasLaboradosIncapacidadImss = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "DIASLABORADOS").FirstOrDefault().Importe;

                //Si no hay remanente, calcularlo a partir del bruto menos el isr
                if (variablesremanentepension == null)
                {
                    // Both lookups require the template to contain an ISR deduction and a SUBSIDIO
                    // PARA EL EMPLEO ENTREGADO perception; if either is missing, reading the id
                    // from the null result throws. Only template ids are read here; the worker's
                    // own amounts are looked up next.
                    short iddeduccionisr = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "ISR").FirstOrDefault().IdPlantillaNominaDeduccion;
                    short iddeduccionsubsidio = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUBSIDIO PARA EL EMPLEO ENTREGADO").FirstOrDefault().IdPlantillaNominaPercepcion;
                    Nova.Models.Nomina.DeduccionesNominaTrabajador deduccionIsr = NominaTrabajador.ListaDeduccionesTrabajadores.Where(z => z.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && z.IdPlantillaNominaDeduccion == iddeduccionisr).FirstOrDefault();
                    

                    //Obtener los id de las deducciones por incapacidad de la plantilla nomina
                    short[] iddeincapacidades = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "RIESGO DE TRABAJO" || x.Deducciones_ctDeduccion.Deduccion == "MATERNIDAD" || x.Deducciones_ctDeduccion.Deduccion == "ENFERMEDAD GENERAL").Select(a => a.IdPlantillaNominaDeduccion).ToArray();
                    //Obtener las deducciones por incapacidad del trabajador
                    List<Nova.Models.Nomina.DeduccionesNominaTrabajador> deduccionesIncapacidades = NominaTrabajador.ListaDeduccionesTrabajadores.Where(z => z.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && iddeincapacidades.Contains(z.IdPlantillaNominaDeduccion)).ToList();
                    // diferencia sums the worker's RIESGO DE TRABAJO, MATERNIDAD and ENFERMEDAD
                    // GENERAL deductions for this category. It is 0 when there are none, and it is
                    // subtracted from the budget after ISR and IMSS.
                    decimal diferencia = deduccionesIncapacidades.Sum(a => a.Importe);
                   
                    // Without an ISR deduction, the worker's employment-subsidy perception amount,
                    // if any, is wrapped in a new deduction object and subtracted in ISR's place.
                    // When neither exists, deduccionIsr stays null, pension stays 0, and the
                    // budget becomes zero minus the incapacity sum.
                    if (deduccionIsr == null)
                    {
                        Models.Nomina.PercepcionesNominaTrabajador percepcionSubsidio = NominaTrabajador.ListaPercepcionesTrabajadores.Where(z => z.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && z.IdPlantillaNominaPercepcion == iddeduccionsubsidio).FirstOrDefault();
                        Models.Nomina.DeduccionesNominaTrabajador deduccionSubsidio = new Models.Nomina.DeduccionesNominaTrabajador();
                        if(percepcionSubsidio != null)
                        {
                            deduccionSubsidio.Importe = percepcionSubsidio.Importe;
                            deduccionIsr = deduccionSubsidio;
                        }
                    }

                    Nova.Models.Nomina.DeduccionesNominaTrabajador deduccionImss = null;
                    // IMSS is optional: it is subtracted only when the template lists an IMSS
                    // deduction and the worker has one for this category.
                    if (NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "IMSS").FirstOrDefault() != null)
                        deduccionImss = NominaTrabajador.ListaDeduccionesTrabajadores.Where(z => z.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && z.IdPlantillaNominaDeduccion == NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "IMSS").FirstOrDefault().IdPlantillaNominaDeduccion).FirstOrDefault();

                    // Worked example: perceptions totalling 10000 through Suma, ISR 1200 and IMSS
                    // 300 give pension 8500; with 500 of incapacity deductions, valorCalculado
                    // becomes 8000.
                    if (deduccionIsr != null)
                    {
                        //pevisión entre el bruto y el isr
                        if (deduccionImss != null)
                        {
                             pension = NominaTrabajador.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(z => z.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).ToList()) - deduccionIsr.Importe - deduccionImss.Importe;    
                        }
                        else
                        {
                             pension = NominaTrabajador.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(z => z.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).ToList()) - deduccionIsr.Importe;   
                        }
                    }
                    valorCalculado = pension - diferencia;
                   
                }
                else
                {
                    valorCalculado = variablesremanentepension.Importe;
                }



                // Collects the ids of credits this worker already had deducted in other payrolls;
                // those credits are excluded below. For AGUINALDO ESTATAL templates, only entries
                // whose credit has EsAjustetSaldoInsuficiente equal to false are excluded, so
                // adjustment credits can be deducted again.
                List<int> creditosyadesconatdos = new List<int>();
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("AGUINALDO ESTATAL"))
                {
                    creditosyadesconatdos = NominaTrabajador.ListaCreditosDescontadosOtrasNominas.Where(a => a.Creditos_stCreditoTrabajador.EsAjustetSaldoInsuficiente == false && a.Nomina_stNominaTrabajador.Convenios_stConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).Select(a => a.IdCreditoTrabajador).ToList();
                }
                else
                {
                    // On a per-worker recalculation (EsRecalculoPorTrabajador) the list stays
                    // empty, so no credit is excluded for having been deducted in another payroll.
                    if(!NominaTrabajador.EsRecalculoPorTrabajador)
                    creditosyadesconatdos = NominaTrabajador.ListaCreditosDescontadosOtrasNominas.Where(a => a.Nomina_stNominaTrabajador.Convenios_stConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).Select(a => a.IdCreditoTrabajador).ToList();
                }

                // Credits are ordered by their type's Orden, so that with a limited budget the
                // types with a lower Orden are charged first. The filter also matches
                // IdTrabajador, so credits of other workers in CreditosTrabajador are ignored.
                List<Creditos_stCreditoTrabajador> creditosTrabajador = NominaTrabajador.CreditosTrabajador.Where(s => !creditosyadesconatdos.Contains(s.IdCreditoTrabajador) && s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).OrderBy(a => a.Catalogos_ctTipoCredito.Orden).ToList();
                // _ctCategoria supplies CalcularNominaDiasCalendario to the factor adjustment and
                // INFONAVIT catch-up blocks. If no category matches, it is null and those blocks
                // throw when they read it.
                Plazas_ctCategoria _ctCategoria = NominaTrabajador.Plazas_ctCategoria.Where(s => s.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.IdCategoria).FirstOrDefault();
                foreach (Creditos_stCreditoTrabajador item in creditosTrabajador)
                {
                    valor1 = 0;
                    valor2 = 0;
                    valor3 = 0;
                    // importeAjuste and bandAjusteSaldoInsuficiente record an INFONAVIT amount
                    // that could not be applied, so that a not-applied entry is added at the end
                    // of this iteration.
                    decimal importeAjuste = 0;
                    bool bandAjusteSaldoInsuficiente = false;

                    // A non-null match means this credit was already calculated for this
                    // payroll-worker, and its whole calculation is skipped.
                    Models.Nomina.CreditosTrabajador creditoTrabajador = NominaTrabajador.ListaCreditosTrabajador.Where(a => a.IdCreditoTrabajador == item.IdCreditoTrabajador).FirstOrDefault();

                    // In an AGUINALDO ESTATAL template, only credits with SoloDescuentoEnAguinaldo
                    // true are processed. In any other template those credits are skipped and all
                    // the rest are processed.
                    bool bandValidarsinonetraenenrolrehacer = true;
                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("AGUINALDO ESTATAL"))
                    {
                        bandValidarsinonetraenenrolrehacer = false;
                    }
                    if (item.SoloDescuentoEnAguinaldo == true)
                    {
                        if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("AGUINALDO ESTATAL"))
                        {
                            bandValidarsinonetraenenrolrehacer = true;
                        }
                        else  bandValidarsinonetraenenrolrehacer = false;
                    }
                    

                    // The new entry is built from the catalog credit, copying its balance and
                    // adjustment flag. A credit flagged EsAjustetSaldoInsuficiente is marked
                    // EsAjuste, which selects the balance-settling path for INFONAVIT.
                    if (creditoTrabajador == null  && bandValidarsinonetraenenrolrehacer)
                    {
                        decimal importeCredito = 0;
                        creditoTrabajador = new Models.Nomina.CreditosTrabajador();
                        creditoTrabajador.IdCreditoTrabajador = item.IdCreditoTrabajador;
                        if(item.Saldo!=null)
                         creditoTrabajador.Saldo = item.Saldo.Value;
                        if (item.EsAjustetSaldoInsuficiente != null)
                            creditoTrabajador.EsAjustetSaldoInsuficiente = item.EsAjustetSaldoInsuficiente.Value;
                        creditoTrabajador.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        if (item.EsAjustetSaldoInsuficiente != null)
                            if (item.EsAjustetSaldoInsuficiente.Value)
                            {
                                creditoTrabajador.EsAjuste = true;
                            }


                        #region Cálculo del importe
                        // FONACOT credits with ImporteCredito 0 are always charged. With a nonzero
                        // ImporteCredito they are charged only while Saldo is not 0; otherwise
                        // importeCredito stays 0.
                        if (item.Catalogos_ctTipoCredito.TipoCredito == "CRÉDITO FONACOT")
                        {
                            decimal aCobrar= 0;
                            if (item.Creditos_ctCreditoTipoDescuento.CreditoTipoDescuento == "MENSUAL")
                            {
                                if (item.ImporteCredito == 0)
                                {
                                    // A MENSUAL quota is split between two half-months. An even
                                    // quincena rounds the half away from zero; an odd quincena
                                    // rounds it to even and charges the remainder. Example:
                                    // CuotaFija 1000.03 gives 500.015; even charges 500.02, odd
                                    // rounds to 500.02 and charges 1000.03 - 500.02 = 500.01, so
                                    // the two halves add back to the quota.
                                    decimal mitadCuota = Math.Round((item.CuotaFija / dasLaborados).Value, 3);
                                    if (Convert.ToInt16(quincena) % 2 == 0)
                                    {
                                        aCobrar = Math.Round(mitadCuota, 2, MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        aCobrar = Math.Round(mitadCuota, 2, MidpointRounding.ToEven);
                                        aCobrar = item.CuotaFija.Value - aCobrar;
                                    }
                                    importeCredito = aCobrar;
                                    creditoTrabajador.Importe = importeCredito;
                                }
                                else if (item.Saldo != 0)
                                {
                                    decimal mitadCuota = Math.Round((item.CuotaFija / dasLaborados).Value, 3);
                                    if (Convert.ToInt16(quincena) % 2 == 0)
                                    {
                                        aCobrar = Math.Round(mitadCuota, 2, MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        aCobrar = Math.Round(mitadCuota, 2, MidpointRounding.ToEven);
                                        aCobrar = item.CuotaFija.Value - aCobrar;
                                    }
                                    // The charge is capped at the remaining balance. When it is
                                    // capped, the entry's Saldo keeps the copied value here; the
                                    // shared balance check after the type branches then sets it to
                                    // item.Saldo minus the charge, which is 0.
                                    if (item.Saldo < aCobrar)
                                    {
                                        aCobrar = item.Saldo.Value;
                                    }
                                    else
                                    {
                                        if (item.Saldo != null)
                                            creditoTrabajador.Saldo = item.Saldo.Value - aCobrar;
                                    }
                                    importeCredito = aCobrar;
                                    creditoTrabajador.Importe = importeCredito;
                                }

                            }else
                            {
                                // Non-monthly FONACOT charges the whole CuotaFija each payroll,
                                // with the same balance cap as the monthly case.
                                if (item.ImporteCredito == 0)
                                {
                                    aCobrar = item.CuotaFija.Value;
                                    importeCredito = aCobrar;
                                    creditoTrabajador.Importe = importeCredito;
                                }
                                else if (item.Saldo != 0)
                                {
                                    aCobrar = item.CuotaFija.Value;
                                    if (item.Saldo < aCobrar)
                                    {
                                        aCobrar = item.Saldo.Value;
                                    }
                                    else
                                    {
                                        if (item.Saldo != null)
                                            creditoTrabajador.Saldo = item.Saldo.Value - aCobrar;
                                    }
                                    importeCredito = aCobrar;
                                    creditoTrabajador.Importe = importeCredito;
                                }
                            }

                        }
                        else if (item.Catalogos_ctTipoCredito.TipoCredito == "INFONAVIT")
                        {
                            // diasrestantesparaquincena is the length of the current half-month:
                            // 15 when the payroll starts on day 1, otherwise the month length
                            // minus 15 (13, 14, 15 or 16). The year comes from Nomina_stNomina.Año
                            // and the month from FechaInicio.
                            int days = 0; days = DateTime.DaysInMonth((int)NominaTrabajador.Nomina_stNomina.Año, NominaTrabajador.Nomina_stNomina.FechaInicio.Month);
                            switch (days)
                            {
                                case 28:
                                    if (NominaTrabajador.Nomina_stNomina.FechaInicio.Day == 1) diasrestantesparaquincena = 15; else diasrestantesparaquincena = 13;
                                    break;
                                case 29:
                                    if (NominaTrabajador.Nomina_stNomina.FechaInicio.Day == 1) diasrestantesparaquincena = 15; else diasrestantesparaquincena = 14;
                                    break;
                                case 30:
                                    diasrestantesparaquincena = 15;
                                    break;
                                case 31:
                                    if (NominaTrabajador.Nomina_stNomina.FechaInicio.Day == 1) diasrestantesparaquincena = 15; else diasrestantesparaquincena = 16;
                                    break;
                            }
                            // cifraControl sums this category's INCIDENCIA_DIAS_IMSS variables.
                            // Only when it is above 0 and below the half-month length does
                            // diasFaltantes become the difference. Example: a 16-day second half
                            // with 4 incident days gives diasFaltantes 12, which later prorates
                            // the charge.
                            cifraControl = NominaTrabajador.ListaVariablesNominaTrabajador.Where(v => v.Concepto == "INCIDENCIA_DIAS_IMSS" && v.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).Sum(a => a.Importe);
                            if (cifraControl > decimal.Zero)
                                if (cifraControl < diasrestantesparaquincena)
                                {
                                    diasFaltantes = diasrestantesparaquincena -(int)cifraControl;
                                }


                            // An adjustment credit with a positive balance settles that balance.
                            // It charges the whole balance when CuotaFija exceeds it, or in an
                            // AGUINALDO ESTATAL template for a flagged credit, and closes the
                            // entry with Terminar and the payroll end date. Otherwise it charges
                            // one CuotaFija and subtracts it from the copied Saldo. Example: Saldo
                            // 400 with CuotaFija 900 charges 400 and leaves Saldo 0.
                            if (creditoTrabajador.EsAjuste && item.Saldo > 0)
                            {
                                if (item.CuotaFija > item.Saldo)
                                {
                                    importeCredito = item.Saldo.Value;
                                    creditoTrabajador.Saldo = 0;
                                    creditoTrabajador.Terminar = true;
                                    creditoTrabajador.FechaTermino = NominaTrabajador.Nomina.FechaTermino;
                                }
                                else
                                {
                                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("AGUINALDO ESTATAL") && item.EsAjustetSaldoInsuficiente == true)
                                    {

                                        importeCredito = item.Saldo.Value;
                                        creditoTrabajador.Saldo = 0;
                                        creditoTrabajador.Terminar = true;
                                        creditoTrabajador.FechaTermino = NominaTrabajador.Nomina.FechaTermino;
                                    }
                                    else
                                    {
                                        importeCredito = item.CuotaFija.Value;
                                        creditoTrabajador.Saldo -= item.CuotaFija.Value;
                                    }
                                }
                                    
                            }
                            else
                            {
                                // The three INFONAVIT methods are exclusive, checked in the order
                                // multiple, fixed quota, percentage. Only the first non-null one
                                // is loaded. valor1 to valor3 are declared outside the loop and
                                // are reset per credit.
                                if (item.VecesSalarioMinimo != null)
                                {
                                    valor1 = Convert.ToDecimal(item.VecesSalarioMinimo.Value);
                                }
                                else if (item.CuotaFija != null)
                                {
                                    valor2 = Convert.ToDecimal(item.CuotaFija.Value);
                                }
                                else if (item.Porcentaje != null)
                                {
                                    valor3 = Convert.ToDecimal(item.Porcentaje.Value);
                                }
                                else
                                {
                                    // A credit with none of the three values set stops the whole
                                    // calculation with an exception naming the worker, so no later
                                    // credit of this worker is processed in this call.
                                    throw new Exception("Error con el cálculo del crédito infonavit del trabajador: " + ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.Nombre + " " + ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.ApellidoPaterno);
                                }


                                // Cálculo del importe
                                if (valor1 != decimal.Zero)
                                {
                                    // Times-minimum: ctUMI.Monto times the factor, halved for
                                    // MENSUAL, plus a fixed 3.75. Example with Monto 100 and
                                    // factor 20: MENSUAL gives 1000 + 3.75 = 1003.75, otherwise
                                    // 2003.75. This result is not rounded.
                                    if (item.Creditos_ctCreditoTipoDescuento.CreditoTipoDescuento == "MENSUAL")
                                    {
                                        importeCredito = NominaTrabajador.ctUMI.Monto * valor1 / 2 + 3.75m;
                                        
                                    }
                                    else
                                    {
                                        importeCredito = NominaTrabajador.ctUMI.Monto * valor1 + 3.75m;
                                        
                                    }
                                }
                                else if (valor2 != decimal.Zero)
                                {
                                    // Fixed quota, MENSUAL: half of the quota, and on an even
                                    // quincena CuotaFija minus that half, which equals the same
                                    // half because valor2 is CuotaFija. 3.75 is then added and the
                                    // sum rounded to 2 decimals. Example: 1500 gives 750 + 3.75 =
                                    // 753.75. Other modes charge the full quota plus 3.75.
                                    if (item.Creditos_ctCreditoTipoDescuento.CreditoTipoDescuento == "MENSUAL")
                                    {
                                        importeCredito = valor2 / 2;
                                        if (Convert.ToInt16(quincena) % 2 == 0)
                                        {
                                            importeCredito = item.CuotaFija.Value - importeCredito;
                                        }
                                        importeCredito = Math.Round(importeCredito + 3.75m, 2);
                                        
                                    }
                                    else
                                    {
                                        importeCredito = Math.Round(valor2 + 3.75m, 2);
                                        
                                                
                                    }
                                }
                                else
                                {
                                    // Percentage: the category's SALARIO DIARIO INTEGRADO variable
                                    // times the percentage, halved only for QUINCENAL.
                                    // SingleOrDefault throws when more than one such variable
                                    // exists, and reading Importe throws when none does. Example:
                                    // 500 at 20 percent gives 100, or 50 for QUINCENAL.
                                    importeCredito = NominaTrabajador.ListaVariablesNominaTrabajador.Where(c => c.Concepto == "SALARIO DIARIO INTEGRADO" && c.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).SingleOrDefault().Importe * (valor3 / 100);
                                    if (item.Creditos_ctCreditoTipoDescuento.CreditoTipoDescuento == "QUINCENAL")
                                    {
                                        importeCredito /= 2;
                                    }
                                    
                                }
                            }
                        }
                        else
                        {


                            // Other credit types are charged when they still have a balance and a
                            // positive ImporteCredito, when their deduction is SEGURO DE VIDA or
                            // CRÉDITO, or when installments remain unpaid. Otherwise
                            // importeCredito stays 0.
                            if ((item.Saldo != 0 && item.ImporteCredito > 0) ||
                                ((item.Catalogos_ctTipoCredito.Deducciones_ctDeduccion.Deduccion == "SEGURO DE VIDA" || item.Catalogos_ctTipoCredito.Deducciones_ctDeduccion.Deduccion == "CRÉDITO") || (item.Parcialidades > 0 && item.ParcialidadesPagadas < item.Parcialidades.GetValueOrDefault())))
                            {
                                // The amount comes from the first positive source, in this order:
                                // times the SalarioMinimoDF amount, the fixed quota, or a
                                // percentage of SueldoBruto. MENSUAL then halves it. Example:
                                // Porcentaje 10 on a SueldoBruto of 8000 gives 800, and MENSUAL
                                // 400.
                                if (item.VecesSalarioMinimo > 0)
                                {
                                    importeCredito += item.VecesSalarioMinimo.Value * NominaTrabajador.SalarioMinimoDF.Monto;                                   
                                }
                                else if (item.CuotaFija > 0)
                                {
                                    importeCredito += item.CuotaFija.Value;
                                }
                                else if (item.Porcentaje > 0)
                                {
                                    importeCredito += (item.Porcentaje.Value / 100) * NominaTrabajador.SueldoBruto;
                                }
                                

                                if (item.Creditos_ctCreditoTipoDescuento.CreditoTipoDescuento == "MENSUAL")
                                {
                                    importeCredito = importeCredito / 2;
                                }
                                 

                                // Balance cap: an amount above a positive balance is cut to the
                                // balance and the entry is closed; otherwise the entry's Saldo
                                // becomes the balance minus the charge. A null or non-positive
                                // balance leaves the amount uncapped.
                                if (item.Saldo != null)
                                {
                                    if (item.Saldo > 0)
                                    {
                                        if (importeCredito > item.Saldo)
                                        {
                                            importeCredito = item.Saldo.Value;
                                            creditoTrabajador.Saldo = 0;
                                            creditoTrabajador.Terminar = true;
                                            creditoTrabajador.FechaTermino = NominaTrabajador.Nomina.FechaTermino;
                                        }
                                        else
                                        {
                                            creditoTrabajador.Saldo = item.Saldo.Value - importeCredito;
                                        }
                                    }
                                }

                                // One installment is counted as paid on the entry whenever
                                // installments remain, whether or not the charge is applied later.
                                if (item.Parcialidades > 0 && item.ParcialidadesPagadas < item.Parcialidades.GetValueOrDefault())
                                    creditoTrabajador.ParcialidadesPagadas = (short)(item.ParcialidadesPagadas + 1);
                            }
                        }
                        // Importe is cleared here, overwriting what the FONACOT branch stored, so
                        // only the steps below decide the applied amount. A payroll with
                        // DiasPagados of 0 or less leaves it at 0, which sends the credit down the
                        // not-applied path.
                        creditoTrabajador.Importe = 0;
                        if (NominaTrabajador.DiasPagados > 0)
                        {
                            bool tieneSaldo = false;
                            if (item.Saldo > 0)
                                tieneSaldo = true;

                            // A second balance cap applies to every credit type with a positive
                            // item.Saldo. The entry's Saldo is recomputed from the catalog
                            // balance, so it does not depend on what the per-type branches above
                            // stored.
                            if (tieneSaldo)
                            {
                                if (importeCredito > item.Saldo)
                                {
                                    importeCredito = item.Saldo.Value;
                                    creditoTrabajador.Saldo = 0;
                                    creditoTrabajador.Terminar = true;
                                    creditoTrabajador.FechaTermino = NominaTrabajador.Nomina.FechaTermino;
                                }
                                else
                                {
                                    creditoTrabajador.Saldo = item.Saldo.Value - importeCredito;
                                }
                            }

                            // bandojoconventanillascon0saldo marks a credit flagged
                            // EsAjustetSaldoInsuficiente that has no positive balance; such a
                            // credit is never applied.
                            bool bandojoconventanillascon0saldo = false;
                            if (item.EsAjustetSaldoInsuficiente == true && !tieneSaldo)
                                bandojoconventanillascon0saldo = true;

                            // A credit is applied only when the budget stays strictly positive
                            // after it. Example: a budget of 8000 and a charge of 753.75 leave
                            // 7246.25, so the credit is applied; a charge equal to the budget is
                            // not.
                            if (valorCalculado - importeCredito > decimal.Zero && !bandojoconventanillascon0saldo)
                            {
                                if (item.Catalogos_ctTipoCredito.TipoCredito == "INFONAVIT")
                                {
                                    // INFONAVIT with missing days is prorated: the charge times 4,
                                    // divided by DiasBimestre(), times diasFaltantes, left
                                    // unrounded. Example: 753.75 * 4 / 61 * 12 ≈ 593.11. The fit
                                    // test above used the charge before proration.
                                    if (diasFaltantes > 0)
                                    {
                                        int dias = NominaTrabajador.DiasBimestre();
                                        decimal nuevoimporte = importeCredito * 4 / dias*diasFaltantes;
                                        creditoTrabajador.Importe = nuevoimporte;
                                        importeCredito = nuevoimporte;
                                        valorCalculado -= importeCredito;
                                    }
                                    else
                                    {
                                        // Without missing days, the charge is applied only when
                                        // the incident days are fewer than DIASLABORADOS.
                                        // Otherwise it is withheld as importeAjuste and reported
                                        // as not applied.
                                        if (cifraControl < diasLaboradosIncapacidadImss)
                                        {
                                            creditoTrabajador.Importe = importeCredito;
                                            valorCalculado -= importeCredito;
                                        }
                                        else
                                        {
                                            importeAjuste = importeCredito;
                                            creditoTrabajador.Importe = decimal.Zero;
                                            bandAjusteSaldoInsuficiente = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // Other credit types that fit are applied in full and reduce
                                    // the budget.
                                    creditoTrabajador.Importe = importeCredito;
                                    valorCalculado -= importeCredito;
                                }
                            }
                            else
                            {
                                // When the charge does not fit, only INFONAVIT records anything
                                // here. An unflagged credit keeps its amount as importeAjuste for
                                // the not-applied list, and a flagged zero-balance credit is
                                // zeroed. Other types keep importeCredito with Importe 0 and are
                                // listed as not applied below.
                                if (item.Catalogos_ctTipoCredito.TipoCredito == "INFONAVIT")
                                {
                                    if (!bandojoconventanillascon0saldo)
                                    {
                                        importeAjuste = importeCredito;
                                        creditoTrabajador.Importe = decimal.Zero;
                                        bandAjusteSaldoInsuficiente = true;
                                    }
                                    else
                                    {
                                        importeCredito = decimal.Zero;
                                        creditoTrabajador.Importe = decimal.Zero;
                                    }
                                }
                            }
                        }

                        #endregion

                        #region Ajuste de factor
                        // The factor adjustment runs for a credit linked to another credit through
                        // IdCreditoTrabajadorFactor whose adjustment has not been applied. It runs
                        // whether or not the charge above was applied.
                        if (item.IdCreditoTrabajadorFactor != null && !item.AjusteFactorAplicado)
                        {
                            decimal diferencia = 0;
                            // This parameterized query reads earlier non-adjustment charges of the
                            // linked credit, from payrolls in the credit's start year from its
                            // start month on, excluding cancelled payrolls, oldest first.
                            string row = "" +
                                "SELECT a.Importe,d.FechaInicio,d.FechaTermino,v.CuotaFija,v.VecesSalarioMinimo,v.Porcentaje\r\n" +
                                "  FROM  Creditos_stNominaCreditoTrabajador a inner join Nomina_stNominaTrabajador b\r\n" +
                                "  on b.IdNominaTrabajador=a.IdNominaTrabajador\r\n" +
                                "  inner join nomina_stnomina d on d.IdNomina=b.IdNomina\r\n" +
                                "inner join Nomina_stNominaTrabajadorEstatus q on q.IdNominaTrabajadorEstatus=b.IdNominaTrabajadorEstatus\r\n" +
                                "inner join Creditos_stCreditoTrabajador v on v.IdCreditoTrabajador=a.IdCreditoTrabajador\r\n" +
                                "  where a.IdCreditoTrabajador=@IdCreditoTrabajadorFactor and year(d.FechaInicio) =@Anio and month(d.FechaInicio)>=@Mes and EsAjuste=0 and EstatusNomina <> 'CANCELADO' order by d.FechaInicio asc";
                            // A DapperQuery on the bdNovaEntities connection is created for each
                            // such credit and closed once the buffered results have been copied
                            // into a list.
                            DapperQuery query = new DapperQuery("bdNovaEntities");
                            List<CreditosAjustesFactor> list = query.connection.Query<CreditosAjustesFactor>(row, new { IdCreditoTrabajadorFactor = item.IdCreditoTrabajadorFactor, Anio = item.FechaInicioCredito.Year, Mes = item.FechaInicioCredito.Month }, buffered: true).ToList();
                            query.Close();
                            bool sumaimporte = false;
                            int cont = 0;
                            // Only the first, oldest row is used; cont makes the loop ignore the
                            // rest. With no rows, diferencia stays 0 and sumaimporte stays false,
                            // so only the marker variable below is added.
                            foreach (var creditoAjusteFactor in list)
                            {
                                cont++;
                                if (cont == 1)
                                {
                                    int mitadDeQuincena = 15;
                                    int diasDeMes = 0;
                                    int diasApagarMeses = 0;
                                    // Counts the days from that row's payroll start to the current
                                    // payroll start. When the category does not use calendar days,
                                    // it subtracts NumeroDeMesesCon31Dias and adds
                                    // SumarDiasSiEsFebreroa30. Above 15, a single 15 is removed;
                                    // example: 45 days become 30.
                                    decimal diasParaDescontarCreditoAjusteFactor = (decimal)(NominaTrabajador.Nomina_stNomina.FechaInicio - creditoAjusteFactor.FechaInicio).TotalDays;
                                    if (!_ctCategoria.CalcularNominaDiasCalendario)
                                    {
                                        diasDeMes = Libraries.Meses.NumeroDeMesesCon31Dias(creditoAjusteFactor.FechaInicio, NominaTrabajador.Nomina_stNomina.FechaInicio);
                                        diasApagarMeses = Libraries.Meses.SumarDiasSiEsFebreroa30(creditoAjusteFactor.FechaInicio, NominaTrabajador.Nomina_stNomina.FechaInicio);

                                    }
                                    diasParaDescontarCreditoAjusteFactor = (diasParaDescontarCreditoAjusteFactor - diasDeMes) + diasApagarMeses;
                                    if (diasParaDescontarCreditoAjusteFactor > 15)
                                        diasParaDescontarCreditoAjusteFactor = diasParaDescontarCreditoAjusteFactor - mitadDeQuincena;

                                    // With the same start date as the credit, the difference
                                    // between the new and earlier charge is extended by diferencia
                                    // / 15 for each counted day. Example: new 753.75, earlier 600
                                    // and 30 days give 153.75, plus 153.75 / 15 * 30 = 307.5, for
                                    // a total of 461.25.
                                    if (item.FechaInicioCredito == creditoAjusteFactor.FechaInicio)
                                    {
                                        // sumaimporte true means the earlier charge was larger, so
                                        // the difference is paid back as a perception; otherwise a
                                        // positive difference is deducted.
                                        if (creditoAjusteFactor.Importe > importeCredito)
                                            sumaimporte = true;
                                        else
                                            sumaimporte = false;
                                        // For a fixed-quota credit whose earlier row was
                                        // times-minimum, the sign follows the two amounts. In the
                                        // other cases, as in the times-minimum and percentage
                                        // branches, the result is earlier minus new when the
                                        // earlier factor is larger, and new minus earlier
                                        // otherwise.
                                        if (valor2 > decimal.Zero)
                                        {
                                            if (creditoAjusteFactor.CuotaFija == null && creditoAjusteFactor.VecesSalarioMinimo > 0)
                                            {
                                                if (creditoAjusteFactor.Importe > importeCredito)
                                                {
                                                    sumaimporte = true;
                                                    diferencia += importeCredito - creditoAjusteFactor.Importe;
                                                    decimal restor = diferencia / 15 * diasParaDescontarCreditoAjusteFactor;
                                                    diferencia += restor;
                                                }
                                                else
                                                {
                                                    sumaimporte = false;
                                                    diferencia += importeCredito - creditoAjusteFactor.Importe;
                                                    decimal restor = diferencia / 15 * diasParaDescontarCreditoAjusteFactor;
                                                    diferencia += restor;
                                                }
                                            }
                                            else
                                            {
                                                if (creditoAjusteFactor.CuotaFija > item.CuotaFija)
                                                {
                                                    diferencia +=  creditoAjusteFactor.Importe- importeCredito;
                                                    decimal restor = diferencia / 15 * diasParaDescontarCreditoAjusteFactor;
                                                    diferencia += restor;
                                                }
                                                else
                                                {
                                                    diferencia +=  importeCredito- creditoAjusteFactor.Importe;
                                                    decimal restor = diferencia / 15 * diasParaDescontarCreditoAjusteFactor;
                                                    diferencia += restor;

                                                }

                                            }
                                        }
                                        else if (valor1 > decimal.Zero)
                                        {

                                            if (creditoAjusteFactor.VecesSalarioMinimo > item.VecesSalarioMinimo)
                                            {
                                                diferencia +=  creditoAjusteFactor.Importe- importeCredito;
                                                decimal restor = diferencia / 15 * diasParaDescontarCreditoAjusteFactor;
                                                diferencia += restor;
                                            }
                                            else
                                            {
                                                diferencia +=  importeCredito - creditoAjusteFactor.Importe ;
                                                decimal restor = diferencia / 15 * diasParaDescontarCreditoAjusteFactor;
                                                diferencia += restor;
                                            }
                                        }
                                        else if (valor3 > decimal.Zero)
                                        {
                                            if (creditoAjusteFactor.Porcentaje > item.Porcentaje)
                                            {
                                                diferencia +=  creditoAjusteFactor.Importe- importeCredito;
                                                decimal restor = diferencia / 15 * diasParaDescontarCreditoAjusteFactor;
                                                diferencia += restor;
                                            }
                                            else
                                            {
                                                diferencia += importeCredito - creditoAjusteFactor.Importe ;
                                                decimal restor = diferencia / 15 * diasParaDescontarCreditoAjusteFactor;
                                                diferencia += restor;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With a different start date, the earlier charge is
                                        // prorated over the days left in its half-month and
                                        // subtracted from the new charge. Those days are 15 minus
                                        // its day, or the month length minus its day after the
                                        // 15th. Example: a row starting on day 20 of a 31-day
                                        // month gives 11 days, so 600 / 15 * 11 = 440.
                                        int diasACalcular = 15;
                                        int year = creditoAjusteFactor.FechaInicio.Year;
                                        int month = creditoAjusteFactor.FechaInicio.Month;
                                        if (creditoAjusteFactor.FechaInicio.Day > 15)
                                        {
                                            diasACalcular = DateTime.DaysInMonth(year, month);
                                            diasACalcular = diasACalcular - creditoAjusteFactor.FechaInicio.Day;
                                        }
                                        else
                                            diasACalcular = diasACalcular - creditoAjusteFactor.FechaInicio.Day;

                                        diferencia += importeCredito - (creditoAjusteFactor.Importe / 15 * diasACalcular);
                                        
                                    }
                                }

                            }
                            // The AjusteFactorAplicado variable carries the credit id in
                            // IdIncidenciaTrabajador with Importe 0 and marks the adjustment as
                            // done for this credit.
                            if (!NominaTrabajador.TrabajadorConIncapacipdadActiva)
                            {
                                Models.Nomina.VariablesNominaTrabajador variableAjuste1 = new Models.Nomina.VariablesNominaTrabajador();
                                variableAjuste1.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                variableAjuste1.Concepto = "AjusteFactorAplicado";
                                variableAjuste1.IdIncidenciaTrabajador = item.IdCreditoTrabajador;
                                variableAjuste1.Importe = decimal.Zero;
                                NominaTrabajador.ListaVariablesNominaTrabajador.Add(variableAjuste1);
                                // The difference is negated if needed, so the perception is
                                // positive, and it is added as DEVOLUCIÓN with the template's
                                // taxable, variable and social-welfare flags. The template must
                                // contain DEVOLUCIÓN, and DIFERENCIA for the deduction, or these
                                // lookups throw.
                                if (sumaimporte)
                                {
                                    if (diferencia < decimal.Zero)
                                    {
                                        diferencia *= -1;
                                    }
                                    Nova.Models.Nomina.PercepcionesNominaTrabajador percepcion = new Nova.Models.Nomina.PercepcionesNominaTrabajador();
                                    percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                    percepcion.IdNomina = NominaTrabajador.IdNomina;
                                    percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN").FirstOrDefault().IdPlantillaNominaPercepcion;
                                    percepcion.Importe = diferencia;
                                    percepcion.Tipo = "NORMAL";
                                    percepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                    percepcion.Concepto = item.Catalogos_ctTipoCredito.TipoCredito + " AJUSTE DE FACTOR";
                                    percepcion.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                                    percepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                                    NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion);
                                }
                                else
                                {
                                    // A difference of 0 or less adds no deduction.
                                    if (diferencia > decimal.Zero)
                                    {
                                        Nova.Models.Nomina.DeduccionesNominaTrabajador deduccion = new Nova.Models.Nomina.DeduccionesNominaTrabajador();
                                        deduccion.EsImprimibleRecibo = true;
                                        deduccion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                        deduccion.IdNomina = NominaTrabajador.Nomina_stNomina.IdNomina;
                                        deduccion.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "DIFERENCIA").FirstOrDefault().IdPlantillaNominaDeduccion;
                                        deduccion.Importe = diferencia;
                                        deduccion.Concepto = item.Catalogos_ctTipoCredito.TipoCredito + " AJUSTE DE FACTOR";
                                        NominaTrabajador.ListaDeduccionesTrabajadores.Add(deduccion);
                                    }
                                }
                                
                            }
                        }
                        #endregion

                        // A credit is applied only when it has a positive charge, the budget is
                        // still positive after it, and the worker has no active incapacity. Every
                        // other credit takes the not-applied path.
                        if (creditoTrabajador.Importe > decimal.Zero && valorCalculado > decimal.Zero && !NominaTrabajador.TrabajadorConIncapacipdadActiva )
                        {
                            // Credits marked EsParaDevolucion are not added as deductions; their
                            // charge becomes a refund further down.
                            if (!item.EsParaDevolucion)
                            {
                                NominaTrabajador.ListaCreditosTrabajador.Add(creditoTrabajador);
                                if (importeCredito > decimal.Zero)
                                {
                                    // INFONAVIT catch-up covers a credit that started before this
                                    // payroll. It applies only to unlinked credits that are not
                                    // yet applied or refunded.
                                    if (item.IdCreditoTrabajadorFactor == null && !item.EsAplicado && !item.EsYaDevuelto && item.Catalogos_ctTipoCredito.TipoCredito == "INFONAVIT")
                                    {
                                        // dias counts the days from the credit start to the
                                        // payroll start, less NumeroDeMesesCon31Dias (called with
                                        // the payroll start first) when the category does not use
                                        // calendar days. dis counts the days from the credit start
                                        // through the day before the payroll start. The catch-up
                                        // is the charge per DIASLABORADOS day times dis, rounded
                                        // to 2 decimals; example: 753.75 / 15 * 10 = 502.50.
                                        var dias = (NominaTrabajador.Nomina.FechaInicio - item.FechaInicioCredito).TotalDays;
                                        int mes = 0;

                                        if (!_ctCategoria.CalcularNominaDiasCalendario)
                                        {
                                            mes = Libraries.Meses.NumeroDeMesesCon31Dias(NominaTrabajador.Nomina_stNomina.FechaInicio, item.FechaInicioCredito);

                                        }
                                        dias -= mes;
                                        decimal creditoInfonavit = 0;
                                        if (dias > 0)
                                        {
                                            int dis = (NominaTrabajador.Nomina_stNomina.FechaInicio.AddDays(-1) - item.FechaInicioCredito).Days + 1;
                                            creditoInfonavit = decimal.Round((importeCredito / diasLaboradosIncapacidadImss) * dis, 2);
                                        }

                                        // A catch-up that fits in the remaining budget is added as
                                        // a separate EsAjuste entry and subtracted. One that
                                        // overflows produces the generated credit below. A
                                        // remainder of exactly zero matches neither inner branch.
                                        if (valorCalculado - importeCredito > decimal.Zero || valorCalculado - (creditoInfonavit + importeCredito) < decimal.Zero)
                                        {
                                            if (creditoInfonavit > decimal.Zero)
                                            {
                                                if (valorCalculado - (creditoInfonavit + importeCredito) > decimal.Zero)
                                                {
                                                    Models.Nomina.CreditosTrabajador creditoTrabajadorExtra = new Models.Nomina.CreditosTrabajador();
                                                    creditoTrabajadorExtra.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                                    creditoTrabajadorExtra.IdCreditoTrabajador = item.IdCreditoTrabajador;
                                                    creditoTrabajadorExtra.Importe = creditoInfonavit;
                                                    creditoTrabajadorExtra.EsAjuste = true;
                                                    NominaTrabajador.ListaCreditosTrabajador.Add(creditoTrabajadorExtra);
                                                    valorCalculado -= creditoInfonavit;
                                                }
                                                else if (valorCalculado - (creditoInfonavit + importeCredito) < decimal.Zero)
                                                {
                                                    // In the overflow case, the worker's CUOTA SINDICAL
                                                    // amount for this category, if the template has one,
                                                    // is taken from the budget first. SingleOrDefault
                                                    // throws if the template lists it more than once.
                                                    decimal cuotasindical = decimal.Zero;
                                                    if (NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "CUOTA SINDICAL").SingleOrDefault() != null)
                                                    {
                                                        short idPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "CUOTA SINDICAL").SingleOrDefault().IdPlantillaNominaDeduccion;
                                                        Nova.Models.Nomina.DeduccionesNominaTrabajador deduccionTrabajador = NominaTrabajador.ListaDeduccionesTrabajadores.Where(q => q.IdPlantillaNominaDeduccion == idPlantillaNominaDeduccion && q.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                                                        if (deduccionTrabajador != null)
                                                        {
                                                            cuotasindical = deduccionTrabajador.Importe;
                                                        }
                                                    }
                                                    valorCalculado -= cuotasindical;

                                                    // A second EsAjuste entry for the current charge is
                                                    // added, and cuotasindical is reused to carry that
                                                    // charge into the generated credit.
                                                    decimal diferenciaDeAjuste = importeCredito;

                                                    #region ajustarsaldo
                                                  
                                                    Models.Nomina.CreditosTrabajador creditoTrabajadorExtra = new Models.Nomina.CreditosTrabajador();
                                                    creditoTrabajadorExtra.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                                    creditoTrabajadorExtra.IdCreditoTrabajador = item.IdCreditoTrabajador;
                                                    creditoTrabajadorExtra.Importe = diferenciaDeAjuste;
                                                    creditoTrabajadorExtra.EsAjuste = true;
                                                    NominaTrabajador.ListaCreditosTrabajador.Add(creditoTrabajadorExtra);
                                                    cuotasindical = creditoTrabajadorExtra.Importe;


                                                        // The generated credit has IdCreditoTrabajador 1 and
                                                        // type INFONAVIT, and starts the day after the
                                                        // payroll ends. It carries the catch-up as
                                                        // ImporteCredito and the catch-up minus the current
                                                        // charge as Saldo, and is flagged as an applied
                                                        // insufficient-balance adjustment. Example: a
                                                        // catch-up of 1507.50 and a charge of 753.75 give
                                                        // CuotaFija 753.75 and Saldo 753.75.
                                                        Creditos_stCreditoTrabajador creditoTrabajadorPagoIndebido = new Creditos_stCreditoTrabajador()
                                                        {
                                                            IdCreditoTrabajador = 1,
                                                            IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador,
                                                            IdTipoCredito = NominaTrabajador.Catalogos_ctTipoCredito.Where(s => s.TipoCredito == "INFONAVIT").FirstOrDefault().IdTipoCredito,
                                                            VecesSalarioMinimo = null,
                                                            CuotaFija = cuotasindical,
                                                            Porcentaje = null,
                                                            FechaInicioCredito = NominaTrabajador.Nomina_stNomina.FechaTermino.AddDays(1),
                                                            FechaInicioDescuento = NominaTrabajador.Nomina_stNomina.FechaTermino.AddDays(1),
                                                            FechaTermino = null,
                                                            ImporteCredito = creditoInfonavit,
                                                            Parcialidades = 0,
                                                            Saldo = creditoInfonavit - cuotasindical,
                                                            ParcialidadesPagadas = 0,
                                                            NumeroCredito = item.NumeroCredito,
                                                            IdEmpleado = null,
                                                            NoFonacot = null,
                                                            IdCreditoTipoDescuento = 1,
                                                            EsAjustetSaldoInsuficiente = true,
                                                            EsAplicado = true,
                                                            EsParaDevolucion = false,
                                                            EsYaDevuelto = false,
                                                            IdCreditoTrabajadorFactor = null,
                                                            AjusteFactorAplicado = false,
                                                        };
                                                        // CREDITOSAPLICADOSPORCREDITOSGENERADOSPORSISTEMA
                                                        // stores the original credit id in Importe. The
                                                        // generated credit goes to
                                                        // ListaCreditosTrabajadorPagosIndebidos, and the
                                                        // charge is taken from the budget.
                                                        Models.Nomina.VariablesNominaTrabajador variableAjuste = new Models.Nomina.VariablesNominaTrabajador();
                                                    variableAjuste.IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                                                    variableAjuste.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                                    variableAjuste.Concepto = "CREDITOSAPLICADOSPORCREDITOSGENERADOSPORSISTEMA";
                                                    variableAjuste.Importe = (decimal)item.IdCreditoTrabajador;
                                                    NominaTrabajador.ListaVariablesNominaTrabajador.Add(variableAjuste);
                                                        NominaTrabajador.ListaCreditosTrabajadorPagosIndebidos.Add(creditoTrabajadorPagoIndebido);
                                                        valorCalculado -= diferenciaDeAjuste;
                                                        #endregion
                                                    }
                                                }
                                            }

                                        }
                                    }

                                }
                                else
                                {

                                    // Refund path for EsParaDevolucion credits whose charge is
                                    // positive and has not been refunded yet. item.FechaTermino
                                    // must be set, because .Value is read.
                                    if (importeCredito > decimal.Zero)
                                    {
                                        if (!item.EsYaDevuelto)
                                        {
                                            double mesesResta = 0;
                                            decimal valorumidevuelto = decimal.Zero;
                                            // A credit that ended before the current UMI took
                                            // effect uses the historical UMI that was in force on
                                            // its end date, for the days from that end date to the
                                            // end of the historical UMI.
                                            if (item.FechaTermino.Value < NominaTrabajador.ctUMI.FechaInicio)
                                            {
                                                // When no historical record covers the end date,
                                                // valorumidevuelto and mesesResta stay 0, and only
                                                // the plain proration below is used.
                                                Catalogos_ctUnidadMixtaInfonavit ctUMI = NominaTrabajador.ctUMIHistorial.Where(a => a.FechaInicio <= item.FechaTermino && item.FechaTermino <= a.FechaTermino).FirstOrDefault();
                                                if (ctUMI != null)
                                                {
                                                    valorumidevuelto = ctUMI.Monto;
                                                    mesesResta = (ctUMI.FechaTermino - item.FechaTermino.Value.AddDays(-1)).TotalDays;
                                                }
                                            }

                                            // diasEnPeriodo counts the days from the credit's end
                                            // date to the payroll start, minus
                                            // NumeroDeMesesCon31Dias and plus
                                            // SumarDiasSiEsFebreroa30, regardless of the
                                            // category's calendar setting.
                                            double diasEnPeriodo = (NominaTrabajador.Nomina.FechaInicio - item.FechaTermino.Value).TotalDays;
                                            int dias = Libraries.Meses.NumeroDeMesesCon31Dias(item.FechaTermino.Value, NominaTrabajador.Nomina.FechaInicio);
                                            int diasapagar= Libraries.Meses.SumarDiasSiEsFebreroa30(item.FechaTermino.Value, NominaTrabajador.Nomina.FechaInicio);
                                            diasEnPeriodo = diasEnPeriodo - dias + diasapagar;

                                            decimal montoDevolucion = 0;
                                            if (diasEnPeriodo > 0)
                                            {
                                                // Refund = importeCredito / 15 * elapsed days,
                                                // rounded to 2 decimals. Example: 150 / 15 * 10 = 100.
                                                montoDevolucion = decimal.Round(importeCredito / 15 * (decimal)diasEnPeriodo, 2);
                                                // Con UMI histórica, el mensual por veces salario devuelve cada UMI por sus días.
                                                if (mesesResta > 0)
                                                {
                                                    // Split example: historical amount 90, current 100,
                                                    // factor 20, with 5 historical days and 10 current
                                                    // days. 90*20/2/15*5 = 300, plus 100*20/2/15*10 ≈
                                                    // 666.67, plus 3.75, rounds to 970.42. Both day
                                                    // counts are truncated to int.
                                                    decimal importemonto = decimal.Zero;
                                                    if (valor1 > decimal.Zero)
                                                    {
                                                        if (item.Creditos_ctCreditoTipoDescuento.CreditoTipoDescuento == "MENSUAL")
                                                        {
                                                            double dias3;
                                                            dias3 = diasEnPeriodo - mesesResta;
                                                            importemonto = valorumidevuelto * valor1 / 2 /15*(int)mesesResta;
                                                            importemonto += NominaTrabajador.ctUMI.Monto * valor1 / 2/15*(int)(dias3)+ 3.75m;
                                                            montoDevolucion = decimal.Round(importemonto, 2);
                                                        }
                                                        else
                                                        {
                                                            // In the non-MENSUAL case only importeCredito is
                                                            // reassigned; montoDevolucion keeps the prorated
                                                            // value computed above.
                                                            importeCredito = NominaTrabajador.ctUMI.Monto * valor1 + 3.75m;
                                                        }
                                                    }
                                                }
                                            }

                                            // The refund is paid as a DEVOLUCIÓN perception. The
                                            // CREDITOSDEVUELTOS variable records the credit id so
                                            // that it is not returned again.
                                            if (montoDevolucion > decimal.Zero)
                                            {
                                                Nova.Models.Nomina.PercepcionesNominaTrabajador percepcion = new Nova.Models.Nomina.PercepcionesNominaTrabajador();
                                                percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                                percepcion.IdNomina = NominaTrabajador.IdNomina;
                                                percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN").FirstOrDefault().IdPlantillaNominaPercepcion;
                                                percepcion.Importe = montoDevolucion;
                                                percepcion.Tipo = "NORMAL";
                                                percepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                                percepcion.Concepto = item.Catalogos_ctTipoCredito.TipoCredito;
                                                percepcion.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                                                percepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DEVOLUCIÓN").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                                                NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion);
                                                Models.Nomina.VariablesNominaTrabajador variableAjuste = new Models.Nomina.VariablesNominaTrabajador();
                                                variableAjuste.IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                                                variableAjuste.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                                variableAjuste.Concepto = "CREDITOSDEVUELTOS";
                                                variableAjuste.Importe = (decimal)item.IdCreditoTrabajador;
                                                NominaTrabajador.ListaVariablesNominaTrabajador.Add(variableAjuste);
                                            }

                                        }
                                    }
                                }
                            }
                            else
                            {
                                // For a credit that is not applied, an entry with the computed
                                // amount is listed. Its Motivo is SIN SALDO when the incapacity
                                // concept is empty, and that concept otherwise. A flagged
                                // adjustment credit whose amount is zero is not listed.
                                bool todoecho = true;


                                if (item.EsAjustetSaldoInsuficiente == true)
                                {
                                    if(importeCredito == decimal.Zero)
                                    {
                                        todoecho = false;
                                    }
                                }

                                if(todoecho)
                                {
                                    Models.Nomina.CreditosTrabajador creditoTrabajadorNoAplicado = new Models.Nomina.CreditosTrabajador();
                                    creditoTrabajadorNoAplicado.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                    creditoTrabajadorNoAplicado.IdCreditoTrabajador = item.IdCreditoTrabajador;
                                    creditoTrabajadorNoAplicado.Importe = importeCredito;
                                    creditoTrabajadorNoAplicado.EsAjuste = false;
                                    if (NominaTrabajador.TrabajadorConIncapacipdadActivaConcepto == "")
                                        creditoTrabajadorNoAplicado.Motivo = "SIN SALDO";
                                    else
                                        creditoTrabajadorNoAplicado.Motivo = NominaTrabajador.TrabajadorConIncapacipdadActivaConcepto;
                                    NominaTrabajador.ListaCreditosTrabajadorNoAplicados.Add(creditoTrabajadorNoAplicado);
                                }
                                
                            }

                            // An INFONAVIT amount withheld above is listed separately with
                            // importeAjuste, in addition to any entry the block above added for
                            // the same credit.
                            if (bandAjusteSaldoInsuficiente)
                            {
                                Models.Nomina.CreditosTrabajador creditoTrabajadorNoAplicado = new Models.Nomina.CreditosTrabajador();
                                creditoTrabajadorNoAplicado.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                creditoTrabajadorNoAplicado.IdCreditoTrabajador = item.IdCreditoTrabajador;
                                creditoTrabajadorNoAplicado.Importe = importeAjuste;
                                creditoTrabajadorNoAplicado.EsAjuste = false;
                                if (NominaTrabajador.TrabajadorConIncapacipdadActivaConcepto == "")
                                    creditoTrabajadorNoAplicado.Motivo = "SIN SALDO";
                                else
                                    creditoTrabajadorNoAplicado.Motivo = NominaTrabajador.TrabajadorConIncapacipdadActivaConcepto;
                                NominaTrabajador.ListaCreditosTrabajadorNoAplicados.Add(creditoTrabajadorNoAplicado);
                            }
                    }
                }

               
            }
        }
    }
}
