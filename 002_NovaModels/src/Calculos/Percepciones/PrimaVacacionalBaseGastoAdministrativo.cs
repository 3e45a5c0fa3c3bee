/*
 * Adds a worker's vacation-premium administrative-expense perception, using the same eligibility,
 * day count and fortnight rules as the base vacation premium calculation. It runs only when the
 * payroll template name contains "PRIMA VACACIONAL GASTO ADMINISTRATIVO", and it checks the exempt
 * entry in PlantillaNominaPercepcionesRelacionLaboral rather than in the payroll's own list. It
 * then needs a granted perception with expense for the worker and a customized "GASTO
 * ADMINISTRATIVO" amount. The single entry it can append to ListaPercepcionesTrabajadores is that
 * amount, scaled by study support and prorated over the premium days.
 */
using Nova.Libraries;
using Nova.Models.Nomina;
using System;
using System.Linq;

namespace Nova.Models.Calculos.Percepciones {
    /// <summary>
    /// Implements IPercepcionBehavior; only the string overload below has a body.
    /// </summary>
    public class PrimaVacacionalBaseGastoAdministrativo : IPercepcionBehavior {

        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, String per = null) {
            // Template names are matched with Contains, so any payroll template whose name
            // includes this text qualifies; any other template returns at once.
            if (!NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("PRIMA VACACIONAL GASTO ADMINISTRATIVO")) return;

            // The gate reads the labour-relation template list, while the expense line's own
            // identifiers later come from PlantillaNominaPercepciones.
            var plantilla = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL EXENTA").FirstOrDefault();
            if (plantilla != null) {
                Percepciones_stPlantillaNominaPercepciones PercepcionConvenioTrabajador = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL EXENTA").FirstOrDefault();
                if (PercepcionConvenioTrabajador.Calcular) {
                    Antiguedad antiguedad = NominaTrabajador.QuinquenioTrabajadorAntiguedad.SumarUnDia(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador);
                    // Same eligibility as the base premium: one year or more, or zero years with
                    // six or more months.
                    if (antiguedad.Years > 0 || (antiguedad.Years == 0 && antiguedad.Months >= 6)) {
                        Nomina_ApoyoEstudios lstEstudios = NominaTrabajador.ListaNominaApoyoEstudios.Where(z => z.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                        decimal valorApoyo = 0;
                        if (lstEstudios != null) valorApoyo = lstEstudios.PorcentajeApoyo;
                        PercepcionesNominaTrabajador PercepcionesTrabajador = new PercepcionesNominaTrabajador();
                        Plazas_ctCostoHoraJornada Plazas_ctCostoHorajornada = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();

                        decimal CostoPrestacionVacacion = 0;
                        var Licenciavacaional = NominaTrabajador.LicenciasTrabajadoresPrimavacacional.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();

                        // Days start at 8 and are reduced only by a licence that has an end date.
                        // A licence ending inside the period goes through
                        // CalcularDiasProporcionalesPrima; one ending after it goes through
                        // DiasdePrimaPorbaja.
                        int DiasAcalcular = 8;
                        if (Licenciavacaional != null) {
                            if (Licenciavacaional.FechaTerminoIncidencia != null) {
                                if (Licenciavacaional.FechaTerminoIncidencia <= NominaTrabajador.Nomina_stNomina.FechaTermino) {
                                    DiasAcalcular = 8 - NominaTrabajador.CalcularDiasProporcionalesPrima(((DateTime)Licenciavacaional.FechaTerminoIncidencia).AddDays(1), Licenciavacaional.FechaInicioIncidencia);
                                }
                                else {
                                    DiasAcalcular = 8 - NominaTrabajador.DiasdePrimaPorbaja(ConvenioLaboralTrabajadorCategoria);
                                }
                            }
                        }
                        var quincenaMes = NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes;
                        var quincenaMes2 = ConvertToInt.ConvertToInt16(quincenaMes);
                        // Only the Prima1, Prima2 and Prima3 fortnights go further; any other
                        // fortnight adds nothing.
                        if (quincenaMes2 == NominaTrabajador.ParametrosRelacionLaboral.Prima1 || quincenaMes2 == NominaTrabajador.ParametrosRelacionLaboral.Prima3 || quincenaMes2 == NominaTrabajador.ParametrosRelacionLaboral.Prima2) {
                            decimal GastoAdministrativo = 0;

                            // A worker without granted perceptions with expense gets no entry from
                            // this calculation.
                            Percepciones_stPercepcionesConcedidas TrabajadoresC = NominaTrabajador.TrabajadoresConPercepcionesCongasto.Where(f => f.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                            PercepcionesNominaTrabajador PercepcionesTrabajador1 = new PercepcionesNominaTrabajador();
                            VariablesNominaTrabajador variablestrabajador = new VariablesNominaTrabajador();

                            // Daily cost is the minimum hours times the hourly cost, truncated to
                            // two decimals; for example, 8 h × 12.345 = 98.76.
                            CostoPrestacionVacacion = NominaTrabajador.Truncate(Plazas_ctCostoHorajornada.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo * Plazas_ctCostoHorajornada.CostoPorHora, 2);

                            decimal ImporteQuinquenio = 0;
                            Quinquenio quinquenios = new Quinquenio();
                            ImporteQuinquenio = quinquenios.ImporteQuinquenioTrabajador(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
                            // Daily quinquenio share; for example, 150 / 15 = 10.
                            ImporteQuinquenio = ImporteQuinquenio / 15;
                            decimal dImporteApoyo = (CostoPrestacionVacacion + ImporteQuinquenio) * DiasAcalcular - GastoAdministrativo;
                            if (valorApoyo > 0) {
                                dImporteApoyo = valorApoyo * dImporteApoyo / 100;
                            }

                            if (quincenaMes2 == NominaTrabajador.ParametrosRelacionLaboral.Prima1) {
                                PercepcionesNominaTrabajador percepcion1 = new PercepcionesNominaTrabajador();
                                GastoAdministrativo = NominaTrabajador.ctUMA.Monto * 15;
                                if (dImporteApoyo < GastoAdministrativo) GastoAdministrativo = dImporteApoyo;
                                percepcion1.Importe = GastoAdministrativo;
                            }

                            PercepcionesTrabajador.Importe = dImporteApoyo - GastoAdministrativo;

                            // The expense line needs both a granted perception with expense for
                            // this worker and a customized "GASTO ADMINISTRATIVO" amount; a
                            // missing customized amount ends the method.
                            if (TrabajadoresC != null) {
                                Percepciones_stPercepcionesPersonalizadas CpPersonalizadas = NominaTrabajador.PercepcionPersonalizada.Where(c => c.Percepciones_ctPercepcion.Percepcion == "GASTO ADMINISTRATIVO").FirstOrDefault();
                                if (CpPersonalizadas == null) return;
                                // The percentage is applied to a copy; the stored customized
                                // amount is left as it is.
                                decimal importepersonalizado = CpPersonalizadas.Importe;
                                // The study-support percentage scales a local copy; for example,
                                // 40 turns 300 into 120, while the stored amount stays 300.
                                if (valorApoyo > 0) importepersonalizado = valorApoyo * importepersonalizado / 100;
                                // Prorated by premium days; for example, 120 / 15 × 8 = 64, or 120
                                // / 15 × 6 = 48 when a licence removed two days.
                                decimal importequincenal = importepersonalizado / 15 * DiasAcalcular;
                                PercepcionesNominaTrabajador PercepcionesTrabajadorGA = new PercepcionesNominaTrabajador();
                                PercepcionesTrabajadorGA.Importe = importequincenal;
                                PercepcionesTrabajadorGA.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                PercepcionesTrabajadorGA.IdNomina = NominaTrabajador.IdNomina;
                                // Identifiers and flags come from the "PRIMA VACACIONAL GASTO
                                // ADMINISTRATIVO" entry of PlantillaNominaPercepciones, which is
                                // expected to exist once the template name has passed the check at
                                // the top.
                                PercepcionesTrabajadorGA.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL GASTO ADMINISTRATIVO").FirstOrDefault().IdPlantillaNominaPercepcion;
                                PercepcionesTrabajadorGA.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL GASTO ADMINISTRATIVO").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                PercepcionesTrabajadorGA.EsImprimibleRecibo = true;
                                PercepcionesTrabajadorGA.Tipo = "NORMAL";
                                PercepcionesTrabajadorGA.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL GASTO ADMINISTRATIVO").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                                // This is the only Add in this class, so the exempt and taxed
                                // amounts are never appended here.
                                NominaTrabajador.ListaPercepcionesTrabajadores.Add(PercepcionesTrabajadorGA);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empty body: calls through this overload add no perceptions.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, String Percepcion = null, String concepto = null) {
        }

        /// <summary>
        /// Explicit interface implementation with an empty body; calls through IPercepcionBehavior
        /// with the Boolean argument add nothing.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, Boolean Ajuste) {
        }
    }
}
