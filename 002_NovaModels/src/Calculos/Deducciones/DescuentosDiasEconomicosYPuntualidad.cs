using log4net;
using Nova.Models.Calculos.Percepciones;
using Nova.Models.Nomina;
using System;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Deducciones
{
    /// <summary>
    /// Payroll deduction that recovers last year's economic and punctuality days paid beyond what
    /// the worker was entitled to, once the worker's own licences and earlier payments are taken
    /// into account.
    /// </summary>
    public class DescuentosDiasEconomicosYPuntualidad : IDeduccionBehavior
    {
        
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
            //Aplicara este calculo dependiendo si es un trabajador de confianza ods o de base, para que le aplique estos descuentos a cada uno por separado.
            bool descuentoAplicadoPorContra = ((
                NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.EndsWith("SUELDO ODES") ||
                NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("CONFIANZA SUELDO") ||
                NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("BASE DEFINITIVO SUELDO") ||
                NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("CCT")
                ) &&
                NominaTrabajador.PlantillaNominaDeducciones.Any(z => z.Deducciones_ctDeduccion.Deduccion == "DESCUENTO POR PAGO INDEBIDO") &&
                //Aqui agregamos la percepcion para validar que este trabajador tenga dias economicos no disfrutados, para aplicar este descuento.
                NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Any(z => z.Percepciones_ctPercepcion.Percepcion == "DÍAS ECONOMICOS NO DISFRUTADOS")
                &&
                Libraries.ConvertToInt.ConvertToInt16(NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes) < 11
            );
            if (descuentoAplicadoPorContra)
            {
                // Starting entitlement of economic plus punctuality days for the year, before
                // licences are subtracted.
                int totalDiasEconomicosYPuntLabores = 12;
                int totalDiasARestar = 0;
                //Calculamos los dias economicos por incidencias
                //Aqui se calculara las incidencias del trabajador especificamente solo licencias.
                var TodasLasLicencias = NominaTrabajador.LicenciasTrabajadoresDiasEconomicosPuntualidad
                    .Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).ToList();

                // The calculation always covers the year before the payroll year, from 1 January
                // to 31 December.
                DateTime fechaInicioAño = DateTime.Parse($"{NominaTrabajador.Nomina_stNomina.Año - 1}-01-01");
                DateTime fechaMaximaAño = DateTime.Parse($"{NominaTrabajador.Nomina_stNomina.Año - 1}-12-31");
                int contadorIncidencias = 0;

                foreach (var licenciaEnPuerta in TodasLasLicencias)
                {
                    contadorIncidencias += 1;
                    DateTime fechaInicioIncidencia = licenciaEnPuerta.FechaInicioIncidencia;
                    //En dado caso que la fecha de inicio de la incidencia sea menor al ultimo año, se iniciara en 1ro enero del año actual para el calculo
                    if (licenciaEnPuerta.FechaInicioIncidencia.Year < NominaTrabajador.Nomina_stNomina.Año - 1)
                        fechaInicioIncidencia = DateTime.Parse($"{NominaTrabajador.Nomina_stNomina.Año - 1}-01-01");


                    bool aplicarFechaPorAlSiguienteAño = false;
                    // This value is only a default; it is always replaced inside the block below
                    // before it is used.
                    DateTime fechaAplicarUltimoPago = DateTime.Now;

                    if (licenciaEnPuerta.FechaTerminoIncidencia != null)
                    {
                        if (licenciaEnPuerta.FechaTerminoIncidencia != null &&
                            licenciaEnPuerta.FechaTerminoIncidencia.Value.Year > (NominaTrabajador.Nomina_stNomina.Año - 1))
                            aplicarFechaPorAlSiguienteAño = true;
                    }

                    // && binds tighter than ||, so a licence ending after last year enters this
                    // block through aplicarFechaPorAlSiguienteAño alone, whatever its start date.
                    if (licenciaEnPuerta.FechaTerminoIncidencia != null && licenciaEnPuerta.FechaTerminoIncidencia
                .Value <= fechaMaximaAño && licenciaEnPuerta.FechaTerminoIncidencia.Value > fechaInicioIncidencia || aplicarFechaPorAlSiguienteAño)
                    {
                        //Aqui checamos que este dentro del calculo anual.
                        fechaAplicarUltimoPago = licenciaEnPuerta.FechaTerminoIncidencia.Value.AddDays(1);
                        //En dado caso que la fecha termino sea del año siguiente la asignaremos para que tenga limite
                        if (licenciaEnPuerta.FechaTerminoIncidencia.Value.Year > NominaTrabajador.Nomina_stNomina.Año - 1)
                            fechaAplicarUltimoPago = fechaMaximaAño;

                        //Asignamos la fecha efectiva si es 31 de diciembre para calcular bien el pago al calculo.
                        else if (licenciaEnPuerta.FechaTerminoIncidencia.Value.Month == 12 && licenciaEnPuerta.FechaTerminoIncidencia.Value.Day == 31)
                            fechaAplicarUltimoPago = licenciaEnPuerta.FechaTerminoIncidencia.Value;


                        // Days lost to this licence reduce the 12-day entitlement. The licence's
                        // own start date is passed, not the clamped one.
                        var fechaConActividadRestada =
                        NominaTrabajador.DiasEconomicosADescontarPorLicencias(fechaAplicarUltimoPago,
                        licenciaEnPuerta.FechaInicioIncidencia, (NominaTrabajador.Nomina_stNomina.Año - 1));
                        totalDiasEconomicosYPuntLabores -= fechaConActividadRestada;

                        //En caso de que el trabajador tenga una licencia y este cambie de mes  
                        if ((contadorIncidencias > 1 && TodasLasLicencias.Count <= contadorIncidencias) &&
                         (TodasLasLicencias[contadorIncidencias - 2].FechaTerminoIncidencia.Value.Month) == licenciaEnPuerta.FechaInicioIncidencia.Month)
                            totalDiasEconomicosYPuntLabores++;

                    }
                }

                //Con base en los pagos realizados en dado caso que se arregle la diferencia en años siguientes calculamos el total de diasyanopagados
                var ListaPagosYaRealizados = NominaTrabajador.Nomina_PagosDiasEconomicosyPuntualidad.Where(a => a.IdTrabajador ==
                ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador &&
                a.Año == NominaTrabajador.Nomina_stNomina.Año - 1 && a.Catalogos_ctTipoPagoRegistro.TipoPagoRegistro == "DÍA ECONOMICO").ToList();

                // Payments recorded in quincena 24 are taken apart from the rest. They are
                // subtracted from the entitlement, while payments in any other quincena are added
                // back below.
                var totalGasBorrado = ListaPagosYaRealizados.Where(z => z.IdQuincenaMes == 24).Sum(a => a.TotalDias);

                var ListaGastosyaDisfrutados = NominaTrabajador.DiasEconomicosDifrutadosAñoAnterior.Where(a =>
                a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).ToList();

                int totalDiasEconomicosADescontarPuntyEco = 0;
                // Both conditions are required. Without a payment in quincena 24 or without any
                // enjoyed days, the amount stays 0 and nothing below is deducted or recorded.
                if (totalGasBorrado > 0 && ListaGastosyaDisfrutados.Count() > 0)
                {
                    int val1 = totalDiasEconomicosYPuntLabores - totalGasBorrado;
                    var totalDiasSumadosDiasEco = ListaPagosYaRealizados.Where(x => x.IdQuincenaMes != 24).Sum(a => a.TotalDias);
                    val1 = val1 + totalDiasSumadosDiasEco;
                    //Revisamos los dias que habia disfrutado por el trabajador
                    var DiasSumadosDisfrutadod = ListaGastosyaDisfrutados.Count();
                    // Worked example: 12 days minus 2 for licences gives 10. Minus 3 paid in
                    // quincena 24 gives 7. Plus 1 paid in other quincenas gives 8. With 5 enjoyed
                    // days, 5 - 8 = -3.
                    totalDiasEconomicosADescontarPuntyEco = DiasSumadosDisfrutadod - val1;
                    //Nos aseguramos que siempre sea positivo la resta
                    if (totalDiasEconomicosADescontarPuntyEco < 0)
                    {
                        // A negative difference is turned into its absolute value, so the -3 of
                        // the example becomes 3 days to deduct.
                        totalDiasEconomicosADescontarPuntyEco = Math.Abs(totalDiasEconomicosADescontarPuntyEco);
                    }
                }

                //Calculamos el importe en razon de dias economicos no disfrutados.
                totalDiasARestar = totalDiasEconomicosADescontarPuntyEco;

                //Obtenemos el percepcion y deduccion para localizar el ID y agregarlo.
                var IdDeduccionPago = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "DESCUENTO POR PAGO INDEBIDO").
                    SingleOrDefault().IdPlantillaNominaDeduccion;

                var IdPercepcionFactor = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x =>
                x.Percepciones_ctPercepcion.Percepcion == "DÍAS ECONOMICOS NO DISFRUTADOS").FirstOrDefault();
                //Obtenemos la quincena con el % del catalogo para la asignacion del pago en proporcion
                var NumeroCatalogoQuincena = Libraries.ConvertToInt.ConvertToInt16(NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes);

                //Realizamos el calculo de la deduccion.
                //Tambien sacamos la percepcion total diaria parta mostrar al recibo.
                var oPercepcionesDevengadasEspecialesTrabajador =
                NominaTrabajador.TrabajadoresConPercepcionesCongasto.Where(f => f.IdTrabajador ==
                ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();

                decimal SueldoDiario = 0;
                decimal MontoPercepcionDia = 0;
                var CostoHora = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();
                decimal ImporteQuinquenioDia = 0;

                var deduccionesTrabajador = new DeduccionesNominaTrabajador();
                var variablesTrabajador = new VariablesNominaTrabajador();

                //Aqui calculamos primero el sueldo diario con base en el convenio de cada trabajador para sumar su quinquenio porque se le toma en cuenta
                //En este descuento.
                SueldoDiario = NominaTrabajador.Truncate(CostoHora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo * CostoHora.CostoPorHora, 2);

                Quinquenio oQuinquenio = new Quinquenio();
                ImporteQuinquenioDia = oQuinquenio.ImporteQuinquenioTrabajador(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
                //Dividimos el quinquenio en 15 dias como dice la instruccion.
                ImporteQuinquenioDia = ImporteQuinquenioDia / 15;
               
                // Amounts are worked out and recorded only when there are days to deduct. With 0
                // days, no deduction and no payment record are added.
                if (totalDiasARestar > 0)
                {
                    //Si existe alguna ayuda por estudios la aplicamos al salario.
                    var oApoyoEstudioT = NominaTrabajador.ListaNominaApoyoEstudios.Where(z => z.IdTrabajador ==
                    ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                    decimal DiscapacitadoPorcen = 0;
                    if (oApoyoEstudioT != null)
                        DiscapacitadoPorcen = oApoyoEstudioT.PorcentajeApoyo;

                    //Solo para docentes aplicamos el siguiente ajuste en dado el caso de que sea docente.
                    //estos ajustes son con la finalidad de que el importe salarial este correctamente, ya que el importe sueldo anual
                    //No es el que debe de aplicar, para ello en cada relacion laboral le asignan la prima correspondiente y por ello
                    //realizamos la codificacion siguiente para asignar el correcto sueldo.
                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("DOCENTE"))
                    {
                        if (NominaTrabajador.SalariosDiarioDocentesParaPrima.Where(s => s.IdTrabajador ==
                        ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault() != null)
                        {
                            // Homologated categories take the full docente daily salary. The
                            // others take the amount without the material and seniority
                            // components.
                            if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                                SueldoDiario = NominaTrabajador.SalariosDiarioDocentesParaPrima.Where(s => s.IdTrabajador ==
                        ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault().Importe;
                            else
                                SueldoDiario = NominaTrabajador.SalariosDiarioDocentesParaPrima.Where(s => s.IdTrabajador ==
                        ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault().ImporteSinMatQuin;
                        }

                        // For docentes the seniority bonus is left out of the daily amount. This
                        // happens even when no docente salary row is found for the worker.
                        ImporteQuinquenioDia = 0;//Quitamos el monto de quinquenio en dado caso que sea docente.
                    }
                    //El porcentaje es sobre el neto de la percepcion (salario mas quinquenio).
                    if (DiscapacitadoPorcen > 0)
                    {
                        SueldoDiario = (DiscapacitadoPorcen * SueldoDiario) / 100;
                        ImporteQuinquenioDia = (DiscapacitadoPorcen * (ImporteQuinquenioDia)) / 100;
                    }

                    //Multiplicamos el numero de dias y ya con esto podemos calcular el gran total del pago.
                    decimal ImporteDescuentoPagoIndebido = (SueldoDiario + ImporteQuinquenioDia) * totalDiasARestar;

                    decimal ImporteGasAdministrativoDia = 0;
                    if (oPercepcionesDevengadasEspecialesTrabajador != null && NominaTrabajador.PercepcionPersonalizada.Any(c => c.Percepciones_ctPercepcion.Percepcion == "GASTO ADMINISTRATIVO"))
                    {
                        //obtenemos el importe de gasto administrativo
                        var oPercepcionPersonalizada = NominaTrabajador.PercepcionPersonalizada.Where(
                            c => c.Percepciones_ctPercepcion.Percepcion == "GASTO ADMINISTRATIVO").FirstOrDefault();

                        //En caso de que sea discapacitado se le aplica el descuento necesario
                        decimal importepersonalizado = oPercepcionPersonalizada.Importe;
                        if (DiscapacitadoPorcen > 0)
                            importepersonalizado = (DiscapacitadoPorcen * importepersonalizado) / 100;

                        //Lo dividimos en 15 porque es su pago diario, porque es division de quincena
                        MontoPercepcionDia = importepersonalizado / 15;
                        ImporteGasAdministrativoDia = MontoPercepcionDia * totalDiasARestar;
                    }


                    bool aplicoPagoGasCalcAdmin = false;
                    // CCT templates get the administrative-allowance deduction. This needs that
                    // perception on the template and a positive amount.
                    if (ImporteGasAdministrativoDia > 0 && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("CCT"))
                    {
                        var oPercepcionExisteTrabajador = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.
                            Where(x => x.Percepciones_ctPercepcion.Percepcion == "DÍAS ECONOMICOS NO DISFRUTADOS GASTO ADMINISTRATIVO").FirstOrDefault();
                        if (oPercepcionExisteTrabajador != null)
                        {
                            var deduccionesTrabajador2 = new DeduccionesNominaTrabajador();
                            deduccionesTrabajador2.EsImprimibleRecibo = true;
                            deduccionesTrabajador2.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            deduccionesTrabajador2.IdNomina = NominaTrabajador.Nomina.IdNomina;
                            // The allowance deduction is filed under the same undue-payment
                            // deduction, but with the allowance perception as its concept so the
                            // receipt shows it separately.
                            deduccionesTrabajador2.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "DESCUENTO POR PAGO INDEBIDO").
                             FirstOrDefault().IdPlantillaNominaDeduccion;
                            deduccionesTrabajador2.Concepto = oPercepcionExisteTrabajador.Percepciones_ctPercepcion.Percepcion;
                            deduccionesTrabajador2.Importe = ImporteGasAdministrativoDia;
                            NominaTrabajador.ListaDeduccionesTrabajadores.Add(deduccionesTrabajador2);
                            aplicoPagoGasCalcAdmin = true;
                        }

                    }

                    // Non-CCT templates get the salary-plus-seniority deduction. CCT templates
                    // never get it here, only the allowance part above.
                    if (ImporteDescuentoPagoIndebido > 0 && !NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("CCT"))
                    {

                        deduccionesTrabajador.EsImprimibleRecibo = true;
                        deduccionesTrabajador.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        deduccionesTrabajador.IdNomina = NominaTrabajador.Nomina.IdNomina;
                        deduccionesTrabajador.IdPlantillaNominaDeduccion = IdDeduccionPago;
                        deduccionesTrabajador.Concepto = IdPercepcionFactor.Percepciones_ctPercepcion.Percepcion;
                        deduccionesTrabajador.Importe = ImporteDescuentoPagoIndebido;
                        NominaTrabajador.ListaDeduccionesTrabajadores.Add(deduccionesTrabajador);
                        aplicoPagoGasCalcAdmin = true;
                    }
                    // A payment record is added only when a deduction line was added, so that days
                    // deducted this time are counted as earlier payments.
                    if (aplicoPagoGasCalcAdmin)
                    {

                        Nomina_PagosDiasEconomicosyPuntualidad Nomina_PagosDiasEconomicosyPuntualidad = new Nomina_PagosDiasEconomicosyPuntualidad();
                        Nomina_PagosDiasEconomicosyPuntualidad.IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                        Nomina_PagosDiasEconomicosyPuntualidad.IdQuincenaMes = NominaTrabajador.Nomina_stNomina.IdQuincenaMes;
                        Nomina_PagosDiasEconomicosyPuntualidad.IdTipoPagoRegistro = 1;
                        Nomina_PagosDiasEconomicosyPuntualidad.TotalDias = totalDiasARestar;
                        Nomina_PagosDiasEconomicosyPuntualidad.IdNomina = NominaTrabajador.Nomina_stNomina.IdNomina;
                        // The record is stored against last year, the same year used to filter
                        // earlier payments at the start of the calculation.
                        Nomina_PagosDiasEconomicosyPuntualidad.Año = (NominaTrabajador.Nomina_stNomina.Año - 1);
                        NominaTrabajador.Lista_PagosDiasEconomicosyPuntualidad.Add(Nomina_PagosDiasEconomicosyPuntualidad);
                    }
                }


            }
        }
    }
}
