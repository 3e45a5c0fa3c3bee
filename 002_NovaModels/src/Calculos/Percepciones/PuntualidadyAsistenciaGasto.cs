/*
 * Adds a worker's punctuality-and-attendance administrative expense line to
 * NominaTrabajador.ListaPercepcionesTrabajadores when a chain of payroll conditions holds: a "CCT"
 * template, the stimulus concept flagged for calculation, an eligible labour agreement and
 * category, QuincenaMes "14" or "24", and enough seniority. Two factors drive the amount.
 * DiasConGasto gates the calculation and is reduced by lost months and by prima-vacacional leaves.
 * MultiplicadorConGasto scales the personalized "GASTO ADMINISTRATIVO" amount. Along the way it
 * calls Quinquenio.ImporteQuinquenioTrabajador, which reads salary lines already present in that
 * same list, and only the string overload of Calcular does any work.
 */
using System;
using System.Linq;
using System.Web;
using Nova.Libraries;

namespace Nova.Models.Calculos.Percepciones
{
    public class PuntualidadyAsistenciaGasto : IPercepcionBehavior
    {
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            // All the rules below are skipped unless the payroll template name contains "CCT"; the
            // method then adds nothing and returns normally.
            if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("CCT"))
            {
                // The stimulus concept is looked up in PlantillaNominaPercepcionesRelacionLaboral,
                // while the expense concept further down is looked up in
                // PlantillaNominaPercepciones; both lists must hold their entries for a line to be
                // produced.
                if (NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA").FirstOrDefault() != null)
                {
                    var percepcion = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA").FirstOrDefault();
                    // A concept that is present but has Calcular set to false disables the whole
                    // calculation for this worker.
                    if (percepcion.Calcular)
                    {
                        // The eligibility flag is set for every "BASE" agreement. For "CONFIANZA"
                        // it is set only when the organic structure's IdModalidadEstudio is 0 and
                        // the category is one of the four listed names. Any other agreement leaves
                        // it false.
                        bool esConfianza = false;
                        if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral == "BASE")
                        {
                            esConfianza = true;
                        }
                        else if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral == "CONFIANZA")
                        {
                            if (ConvenioLaboralTrabajadorCategoria.Catalogos_ctEstructuraOrganica.IdModalidadEstudio == 0)
                            {
                                if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "COORDINADOR DE TÉCNICOS ESPECIALIZADOS" ||
                                    ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "SUPERVISOR" ||
                                    ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "SECRETARIA DE DIRECTOR DE ÁREA" ||
                                    ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "INGENIERO EN SISTEMAS")
                                    esConfianza = true;
                            }
                        }
                        
                        if (esConfianza)
                        {
                            // Only runs when the QuincenaMes text is exactly "14" or "24"; the
                            // comparison is between strings, not numbers.
                            if (NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes == "14" ||
                                NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes == "24")
                            {
                                Antiguedad antiguedadTrabajador = NominaTrabajador.TrabajadorAntiguedad.getAntiguedadPorTrabajador(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador);
                                // Any full year of seniority passes. With zero years, at least six
                                // months plus at least one more day is needed, so exactly 6 months
                                // and 0 days is rejected.
                                if (antiguedadTrabajador.Years > 0 || (antiguedadTrabajador.Years == 0 && antiguedadTrabajador.Months >= 6 && antiguedadTrabajador.Days > 0))
                                {
                                    // Record of lost punctuality months, or null when the worker
                                    // has none; it is used only by the 2024 adjustment below.
                                    PuntualidadYAsistenciaPerdidas trabajador = NominaTrabajador.TrabajadoresPuntualidadYAsistenciaPerdidas.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                                    // The defaults are DiasConGasto 6, MultiplicadorConGasto 0.75
                                    // and MultiplicadorSinGasto 0.125; for payroll year 2022 they
                                    // become 4.5, 4.5 and 1.0.
                                    decimal DiasConGasto = 6;
                                    decimal MultiplicadorConGasto = (decimal).75;
                                    decimal MultiplicadorSinGasto = (decimal).125;

                                    if (NominaTrabajador.Nomina_stNomina.Año == 2022)
                                    {
                                        DiasConGasto = (decimal)4.5;
                                        MultiplicadorConGasto = (decimal)4.5;
                                        MultiplicadorSinGasto = (decimal)1.0;
                                    }
                                    
                                    // For "BASE", DiasConGasto is scaled by MultiplicadorSinGasto,
                                    // which makes it equal MultiplicadorConGasto in both settings:
                                    // 6 × 0.125 = 0.75, and 4.5 × 1.0 = 4.5.
                                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral == "BASE")
                                    {
                                        DiasConGasto *= MultiplicadorSinGasto; 
                                    }

                                    if (trabajador != null)
                                    {
                                        // These three ifs have no braces, so the else below pairs
                                        // with the "BASE" check. Both branches therefore run only
                                        // in year 2024 and when
                                        // IdConvenioLaboralTrabajadorCategoria is not 159.
                                        if(ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria != 159)
                                            if (NominaTrabajador.Nomina_stNomina.Año == 2024)
                                                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral == "BASE")
                                                {
                                                    // For BASE, each lost month removes
                                                    // MultiplicadorSinGasto from both factors; with
                                                    // Meses = 2, each goes from 0.75 to 0.75 − 0.25 =
                                                    // 0.5.
                                                    DiasConGasto -= trabajador.Meses * MultiplicadorSinGasto;
                                                    MultiplicadorConGasto -= trabajador.Meses * MultiplicadorSinGasto;
                                                }
                                                else
                                                {
                                                    // Other agreements lose a whole day per lost month
                                                    // but only MultiplicadorSinGasto per month from the
                                                    // multiplier; with Meses = 2, DiasConGasto goes from
                                                    // 6 to 4 and MultiplicadorConGasto from 0.75 to 0.5.
                                                    DiasConGasto -= trabajador.Meses;
                                                    MultiplicadorConGasto -= trabajador.Meses * MultiplicadorSinGasto;
                                                }
                                    }
                                    // Nothing is added once lost months use up DiasConGasto. For
                                    // BASE, four lost months leave 0.75 − 0.5 = 0.25, which
                                    // passes; six leave 0, which does not.
                                    if (DiasConGasto > 0)
                                    {
                                        //lo que gano de apoyo de estud; 
                                        Nomina_ApoyoEstudios apoyo = NominaTrabajador.ListaNominaApoyoEstudios.Where(z => z.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                                        // Study-support percentage for the worker, or 0 when no
                                        // support record exists; any positive value scales the
                                        // amounts below as a percentage.
                                        decimal PuntualidadApoyoEstimulo = 0;
                                        if (apoyo != null)
                                            PuntualidadApoyoEstimulo = apoyo.PorcentajeApoyo;

                                        Models.Nomina.PercepcionesNominaTrabajador percep = new Nomina.PercepcionesNominaTrabajador();

                                        bdNovaEntities bdnova = new bdNovaEntities();
                                        // A cost-per-hour row for the worker's category must
                                        // exist, because the result is dereferenced directly when
                                        // SueldoTrabajador is computed.
                                        Plazas_ctCostoHoraJornada CostoPorHora = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();
                                        decimal SueldoTrabajador = 0;
                                        vwLicenciasTrabajadores incidenciasTrabajador = NominaTrabajador.LicenciasTrabajadoresPrimavacacional.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                                        // A prima-vacacional leave with an end date reduces
                                        // DiasConGasto by MultiplicadorSinGasto times the
                                        // proportion that CalcularDiasProporcionalesPuntualidad
                                        // returns for the day after the leave ends and the leave
                                        // start. A leave with no end date changes nothing. This
                                        // reduction comes after the DiasConGasto > 0 check, so it
                                        // affects only NetoPuntualidad and not whether the line is
                                        // produced.
                                        if (incidenciasTrabajador != null)
                                        {
                                            if (incidenciasTrabajador.FechaTerminoIncidencia != null)
                                            {                                                     
                                                decimal setentaysiete = MultiplicadorSinGasto;  
                                                decimal PorcentajeDescuento = Convert.ToDecimal(NominaTrabajador.CalcularDiasProporcionalesPuntualidad(((DateTime)incidenciasTrabajador.FechaTerminoIncidencia).AddDays(1),incidenciasTrabajador.FechaInicioIncidencia));
                                                decimal DescuentoPuntualidad = setentaysiete * PorcentajeDescuento;
                                                DiasConGasto -= DescuentoPuntualidad;
                                            }
                                        }
                                        short quincenaMes = ConvertToInt.ConvertToInt16(NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes);
                                        Percepciones_stPercepcionesConcedidas percepcionesConcedidas = NominaTrabajador.TrabajadoresConPercepcionesCongasto.Where(f => f.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                                        Models.Nomina.PercepcionesNominaTrabajador rat = new Nomina.PercepcionesNominaTrabajador();
                                        Models.Nomina.VariablesNominaTrabajador var = new Nomina.VariablesNominaTrabajador();

                                        // SueldoTrabajador is the category's HorasMinimo times
                                        // CostoPorHora, passed through NominaTrabajador.Truncate
                                        // with 2.
                                        SueldoTrabajador = NominaTrabajador.Truncate(((decimal)CostoPorHora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo * CostoPorHora.CostoPorHora), 2);
                                        decimal QuinquenioTrabajador = 0;
                                        Quinquenio quin = new Models.Calculos.Percepciones.Quinquenio();
                                        // ImporteQuinquenioTrabajador multiplies the truncated
                                        // hourly figure by 15 before applying its rate, so
                                        // dividing by 15 returns to the scale of SueldoTrabajador
                                        // when no salary lines override that base.
                                        QuinquenioTrabajador = quin.ImporteQuinquenioTrabajador(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);

                                        QuinquenioTrabajador = QuinquenioTrabajador / 15;
                                        // With a positive support percentage, both figures are
                                        // scaled here and the net below is scaled a second time.
                                        // At 50%, a wage of 400 becomes 200, then 200 × 0.75 = 150
                                        // becomes 75.
                                        if (PuntualidadApoyoEstimulo > 0)
                                        {
                                            SueldoTrabajador = PuntualidadApoyoEstimulo * SueldoTrabajador / 100;
                                            QuinquenioTrabajador = PuntualidadApoyoEstimulo * QuinquenioTrabajador / 100;
                                        }
                                        decimal NetoPuntualidad = SueldoTrabajador * DiasConGasto;

                                        if (PuntualidadApoyoEstimulo > 0)
                                            NetoPuntualidad = (PuntualidadApoyoEstimulo * NetoPuntualidad) / 100;

                                        percep.Importe = NetoPuntualidad;

                                        // The administrative expense line requires three things
                                        // together: a granted-percepciones record for the worker,
                                        // the template concept, and a personalized "GASTO
                                        // ADMINISTRATIVO" entry; without that entry no line is
                                        // added.
                                        if (percepcionesConcedidas != null)
                                        {
                                            if(NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA GASTO ADMINISTRATIVO").FirstOrDefault() != null)
                                            {
                                                Percepciones_stPercepcionesPersonalizadas percepcion_personalizada;

                                                percepcion_personalizada = NominaTrabajador.PercepcionPersonalizada.Where(c => c.Percepciones_ctPercepcion.Percepcion == "GASTO ADMINISTRATIVO").FirstOrDefault();
                                                if (percepcion_personalizada == null) return;
                                                // The percentage is applied to a copy; the shared
                                                // personalized record is left as it is.
                                                decimal importepersonalizado = percepcion_personalizada.Importe;
                                                if(PuntualidadApoyoEstimulo > 0)
                                                   importepersonalizado = PuntualidadApoyoEstimulo * importepersonalizado / 100;

                                                // The personalized amount is divided by 15 and
                                                // scaled by MultiplicadorConGasto: 3000 gives 3000 /
                                                // 15 × 0.75 = 150 with the defaults, or 200 × 4.5 =
                                                // 900 in 2022.
                                                decimal importe = importepersonalizado/15 * MultiplicadorConGasto;

                                                Models.Nomina.PercepcionesNominaTrabajador Inscripcion = new Nomina.PercepcionesNominaTrabajador();

                                                Inscripcion.Importe = importe;
                                                Inscripcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                                Inscripcion.IdNomina = NominaTrabajador.IdNomina;
                                                // These lookups repeat the template search already
                                                // checked for null above, on the same unchanged
                                                // list, so they find the same row; EsGrabable takes
                                                // that concept's EsGravable value.
                                                Inscripcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA GASTO ADMINISTRATIVO").FirstOrDefault().IdPlantillaNominaPercepcion;

                                                Inscripcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA GASTO ADMINISTRATIVO").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                                Inscripcion.EsImprimibleRecibo = true;
                                                Inscripcion.Tipo = "NORMAL";
                                                Inscripcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO POR PUNTUALIDAD Y ASISTENCIA GASTO ADMINISTRATIVO").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                                                // This is the only entry the method adds to the
                                                // list, and the line is printed on the receipt with
                                                // type "NORMAL".
                                                NominaTrabajador.ListaPercepcionesTrabajadores.Add(Inscripcion);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overload required by IPercepcionBehavior; it always throws, so callers must use the
        /// three-argument string form above.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Explicit interface implementation, reachable only through an IPercepcionBehavior
        /// reference; it always throws NotSupportedException.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
            throw new NotSupportedException();
        }
    }
}
