/*
 * Computes a worker's vacation premium for one payroll and appends the resulting perceptions to
 * NominaTrabajador.ListaPercepcionesTrabajadores. The working overload runs only when the template
 * has an active "PRIMA VACACIONAL EXENTA" entry, the worker has at least six months of seniority,
 * and the payroll's fortnight number matches Prima1, Prima2 or Prima3. The amount is the
 * category's daily cost plus a daily share of the quinquenio, times up to 8 days reduced by
 * licences, then scaled by any study-support percentage. In the Prima1 fortnight an exempt part of
 * up to 15 UMA is split off and the rest goes to a taxed line. Workers with granted expense
 * perceptions also get a prorated administrative-expense line.
 */
using Nova.Libraries;
using Nova.Models.Nomina;
using System;
using System.Linq;

namespace Nova.Models.Calculos.Percepciones {
    /// <summary>
    /// Implements IPercepcionBehavior, but only the three-argument string overload has a body; the
    /// other two overloads are empty.
    /// </summary>
    public class PrimaVacacionalBase : IPercepcionBehavior {

        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, String per = null) {
            // Gate on the template: without an entry named exactly "PRIMA VACACIONAL EXENTA"
            // nothing is calculated. The next lookup repeats this one, so both variables refer to
            // the same entry.
            var plantilla = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL EXENTA").FirstOrDefault();
            if (plantilla != null) {
                Percepciones_stPlantillaNominaPercepciones PercepcionConvenioTrabajador = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL EXENTA").FirstOrDefault();
                // The entry's Calcular flag switches the whole premium on or off for this payroll.
                if (PercepcionConvenioTrabajador.Calcular) {
                    Antiguedad antiguedad = NominaTrabajador.QuinquenioTrabajadorAntiguedad.SumarUnDia(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador);
                    // Eligibility needs at least one full year, or zero years and six or more
                    // months; for example, 0 years and 5 months adds nothing.
                    if (antiguedad.Years > 0 || (antiguedad.Years == 0 && antiguedad.Months >= 6)) {
                        // A study-support record, if any, gives a percentage that later scales
                        // both the premium and the administrative expense; a value of 0 means no
                        // scaling.
                        Nomina_ApoyoEstudios lstEstudios = NominaTrabajador.ListaNominaApoyoEstudios.Where(z => z.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                        decimal valorApoyo = 0;
                        if (lstEstudios != null) valorApoyo = lstEstudios.PorcentajeApoyo;
                        PercepcionesNominaTrabajador PercepcionesTrabajador = new PercepcionesNominaTrabajador();
                        // The first current hour-cost row for the worker's category supplies the
                        // hourly rate that is used below.
                        Plazas_ctCostoHoraJornada Plazas_ctCostoHorajornada = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();

                        decimal CostoPrestacionVacacion = 0;
                        var Licenciavacaional = NominaTrabajador.LicenciasTrabajadoresPrimavacacional.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();

                        // Eight days is the full premium. Only a licence that has an end date
                        // reduces it; a licence without an end date leaves 8.
                        int DiasAcalcular = 8;
                        if (Licenciavacaional != null) {
                            if (Licenciavacaional.FechaTerminoIncidencia != null) {
                                // If the licence ended within the payroll period, subtract the
                                // days that CalcularDiasProporcionalesPrima returns for the span
                                // from the day after its end back to its start. Otherwise the
                                // licence runs past the period, and DiasdePrimaPorbaja gives the
                                // days to subtract.
                                if (Licenciavacaional.FechaTerminoIncidencia <= NominaTrabajador.Nomina_stNomina.FechaTermino) {
                                    DiasAcalcular = 8 - NominaTrabajador.CalcularDiasProporcionalesPrima(((DateTime)Licenciavacaional.FechaTerminoIncidencia).AddDays(1), Licenciavacaional.FechaInicioIncidencia);
                                }
                                else {
                                    DiasAcalcular = 8 - NominaTrabajador.DiasdePrimaPorbaja(ConvenioLaboralTrabajadorCategoria);
                                }
                            }
                        }
                        var quincenaMes = NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes;
                        // The month's fortnight number is converted to a 16-bit integer so it can
                        // be compared with the three premium fortnights configured in
                        // ParametrosRelacionLaboral.
                        var quincenaMes2 = ConvertToInt.ConvertToInt16(quincenaMes);

                        if (quincenaMes2 == NominaTrabajador.ParametrosRelacionLaboral.Prima1 || quincenaMes2 == NominaTrabajador.ParametrosRelacionLaboral.Prima3 || quincenaMes2 == NominaTrabajador.ParametrosRelacionLaboral.Prima2) {
                            // Stays 0 until the Prima1 branch, so in the Prima2 and Prima3
                            // fortnights the whole amount goes to the taxed line.
                            decimal GastoAdministrativo = 0;

                            // A match here means the worker has perceptions granted with
                            // administrative expense, which enables the extra line at the end.
                            Percepciones_stPercepcionesConcedidas TrabajadoresC = NominaTrabajador.TrabajadoresConPercepcionesCongasto.Where(f => f.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                            PercepcionesNominaTrabajador PercepcionesTrabajador1 = new PercepcionesNominaTrabajador();
                            VariablesNominaTrabajador variablestrabajador = new VariablesNominaTrabajador();

                            // Daily cost is the category's minimum working-day hours times the
                            // hourly cost, truncated to two decimals; for example, 8 h × 12.345 =
                            // 98.76.
                            CostoPrestacionVacacion = NominaTrabajador.Truncate(Plazas_ctCostoHorajornada.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo * Plazas_ctCostoHorajornada.CostoPorHora, 2);

                            decimal ImporteQuinquenio = 0;
                            Quinquenio quinquenios = new Quinquenio();
                            ImporteQuinquenio = quinquenios.ImporteQuinquenioTrabajador(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
                            // The quinquenio amount is divided by 15 to get a daily share; for
                            // example, 150 becomes 10.
                            ImporteQuinquenio = ImporteQuinquenio / 15;
                            // Example: (98.76 + 10) × 8 days = 870.08. With a study-support
                            // percentage of 50, this becomes 435.04.
                            decimal dImporteApoyo = (CostoPrestacionVacacion + ImporteQuinquenio) * DiasAcalcular - GastoAdministrativo;
                            if (valorApoyo > 0) {
                                dImporteApoyo = valorApoyo * dImporteApoyo / 100;
                            }

                            // Only in the Prima1 fortnight is an exempt line added, capped at 15
                            // times the UMA amount. With a UMA of 100 the cap is 1500, so 870.08
                            // is exempt in full and nothing remains for the taxed line.
                            if (quincenaMes2 == NominaTrabajador.ParametrosRelacionLaboral.Prima1) {
                                PercepcionesNominaTrabajador percepcion1 = new PercepcionesNominaTrabajador();
                                GastoAdministrativo = NominaTrabajador.ctUMA.Monto * 15;
                                if (dImporteApoyo < GastoAdministrativo) GastoAdministrativo = dImporteApoyo;
                                percepcion1.Importe = GastoAdministrativo;
                                percepcion1.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                percepcion1.IdNomina = NominaTrabajador.IdNomina;
                                // Identifiers and flags are copied from the "PRIMA VACACIONAL
                                // EXENTA" template entry that the gate above already found.
                                percepcion1.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL EXENTA").FirstOrDefault().IdPlantillaNominaPercepcion;
                                percepcion1.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL EXENTA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                percepcion1.EsImprimibleRecibo = true;
                                percepcion1.Tipo = "NORMAL";
                                percepcion1.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL EXENTA").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                                NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion1);
                            }

                            // The taxed line gets what is left after the exempt part, and it is
                            // added only when positive. For example, 2000 with a 1500 cap leaves
                            // 500.
                            PercepcionesTrabajador.Importe = dImporteApoyo - GastoAdministrativo;
                            if (PercepcionesTrabajador.Importe > 0) {
                                PercepcionesTrabajador.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                PercepcionesTrabajador.IdNomina = NominaTrabajador.IdNomina;
                                // These lookups use the "PRIMA VACACIONAL GRAVADA" entry, so the
                                // template is expected to contain it whenever the taxed amount is
                                // positive.
                                PercepcionesTrabajador.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL GRAVADA").FirstOrDefault().IdPlantillaNominaPercepcion;
                                PercepcionesTrabajador.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL GRAVADA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                PercepcionesTrabajador.EsImprimibleRecibo = true;
                                PercepcionesTrabajador.Tipo = "NORMAL";
                                PercepcionesTrabajador.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL GRAVADA").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;

                                NominaTrabajador.ListaPercepcionesTrabajadores.Add(PercepcionesTrabajador);
                            }

                            if (TrabajadoresC != null)
                            {
                                // Without a customized "GASTO ADMINISTRATIVO" perception the
                                // method returns here; the exempt and taxed lines added above stay
                                // in the list.
                                Percepciones_stPercepcionesPersonalizadas CpPersonalizadas = NominaTrabajador.PercepcionPersonalizada.Where(c => c.Percepciones_ctPercepcion.Percepcion == "GASTO ADMINISTRATIVO").FirstOrDefault();
                                if (CpPersonalizadas == null) return;
                                // The percentage is applied to a copy; the stored customized
                                // amount is left as it is.
                                decimal importepersonalizado = CpPersonalizadas.Importe;
                                if (valorApoyo > 0) importepersonalizado = valorApoyo * importepersonalizado / 100;
                                // The fortnightly amount is prorated by days. For example, 300 /
                                // 15 × 8 = 160, or 300 / 15 × 5 = 100 when a licence has removed
                                // three days.
                                decimal importequincenal = importepersonalizado / 15 * DiasAcalcular;

                                Percepciones_stPlantillaNominaPercepciones percepciones = NominaTrabajador.PlantillaNominaPercepciones
                                    .Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL GASTO ADMINISTRATIVO").FirstOrDefault();

                                // The administrative-expense line is added only when the template
                                // has a "PRIMA VACACIONAL GASTO ADMINISTRATIVO" entry.
                                if (percepciones != null)
                                {
                                    PercepcionesNominaTrabajador PercepcionesTrabajadorGA = new PercepcionesNominaTrabajador();
                                    PercepcionesTrabajadorGA.Importe = importequincenal;
                                    PercepcionesTrabajadorGA.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                    PercepcionesTrabajadorGA.IdNomina = NominaTrabajador.IdNomina;
                                    PercepcionesTrabajadorGA.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL GASTO ADMINISTRATIVO").FirstOrDefault().IdPlantillaNominaPercepcion;
                                    PercepcionesTrabajadorGA.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL GASTO ADMINISTRATIVO").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                    PercepcionesTrabajadorGA.EsImprimibleRecibo = true;
                                    PercepcionesTrabajadorGA.Tipo = "NORMAL";
                                    PercepcionesTrabajadorGA.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA VACACIONAL GASTO ADMINISTRATIVO").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                                    NominaTrabajador.ListaPercepcionesTrabajadores.Add(PercepcionesTrabajadorGA);

                                }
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
        /// Explicit interface implementation with an empty body, so calls through
        /// IPercepcionBehavior with the Boolean argument add no perceptions.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, Boolean Ajuste) {
        }
    }
}
