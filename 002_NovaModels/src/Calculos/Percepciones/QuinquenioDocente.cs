/*
 * Computes seniority-based bonuses for one labor-agreement category of a worker during payroll,
 * and appends them as new rows to the worker's perception list. Calcular picks the base salary row
 * by category type: homologated categories use the working-day salary and, if present, the
 * excess-hours salary; other categories use the teaching salary. Each base amount found is passed
 * to ImporteQuinquenioTrabajador, which scales it by the worker's years of seniority. The salary
 * rows must already be in NominaTrabajador.ListaPercepcionesTrabajadores before this runs, because
 * they are read from the same list the bonus rows are added to.
 */
using Nova.Models.Calculos.Deducciones;
using Nova.Models.Nomina;
using System;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Percepciones
{
    public class QuinquenioDocente : IPercepcionBehavior
    {
        /// <summary>
        /// Nothing is computed when Ajuste is true; the whole calculation sits inside the !Ajuste
        /// branch.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste = false)
        {           
                // This entry gates every category type. A non-homologated category, which books
                // under QUINQUENIO, is still skipped when the payroll template has no QUINQUENIO
                // DE JORNADA entry.
                var percepcionTrabajador = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO DE JORNADA").FirstOrDefault();
                if (percepcionTrabajador != null)
                {
                    // Both result rows are built up front, but each one is only added to the list
                    // when its computed amount is nonzero.
                    var percepcionQuinquenio = new PercepcionesNominaTrabajador();
                    var percepcionQuinquenioHE = new PercepcionesNominaTrabajador();
                            //Validar si lleva horas excedentes el trabajador, para buscar la percepcion que le corresponde
                            PercepcionesNominaTrabajador percTrabjEx = null;
                            // Stays null when no matching salary row exists, and then no bonus is
                            // produced at all. percTrabjEx stays null for non-homologated
                            // categories, so they never get an excess-hours bonus.
                            PercepcionesNominaTrabajador percTrab;
                    
                            if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado == true)
                            {
                                // Matches the worker's regular (non-adjustment) row for this exact
                                // category whose template id belongs to the excess-hours salary
                                // entry. Rows from other categories of the same worker are
                                // ignored.
                                percTrabjEx = NominaTrabajador.ListaPercepcionesTrabajadores.Where(
                                lp => (lp.EsAjusteHorasExcedentes != true &&
                                      lp.EsAjusteHorasInterinas != true) &&
                                      lp.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria &&
                                      lp.IdPlantillaNominaPercepcion == 
                                      NominaTrabajador.
                                      PlantillaNominaPercepciones
                                      .Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO HORAS EXCEDENTE").FirstOrDefault().IdPlantillaNominaPercepcion).FirstOrDefault();
                                // For homologated categories, the working-day salary is the base
                                // for the main bonus.
                                percTrab = NominaTrabajador.ListaPercepcionesTrabajadores.Where(
                                lp => lp.EsAjusteHorasExcedentes != true &&
                                      lp.EsAjusteHorasInterinas != true &&
                                      lp.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria &&
                                      lp.IdPlantillaNominaPercepcion ==
                                      NominaTrabajador.
                                      PlantillaNominaPercepciones
                                      .Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO JORNADA").FirstOrDefault().IdPlantillaNominaPercepcion).FirstOrDefault();
                            }
                            else
                            {
                                // Non-homologated categories use the teaching salary as their
                                // base, with the same regular-row and same-category filters.
                                percTrab = NominaTrabajador.ListaPercepcionesTrabajadores.Where(
                                lp => lp.EsAjusteHorasExcedentes != true &&
                                      lp.EsAjusteHorasInterinas != true &&
                                      lp.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria &&
                                      lp.IdPlantillaNominaPercepcion ==
                                      NominaTrabajador.
                                      PlantillaNominaPercepciones
                                      .Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO DOCENTE").FirstOrDefault().IdPlantillaNominaPercepcion).FirstOrDefault();
                            }
                    // The excess-hours bonus is nested under this check, so it is not produced
                    // when the main salary row is missing, even if percTrabjEx was found.
                    if (percTrab != null)
                        if (NominaTrabajador.ParametrosRelacionLaboral.EsCalcularQuinquenio == true)
                        {
                            if (!Ajuste)
                            {
                                // For example, with a base of 10000 and the worker below the
                                // seniority threshold, this returns 0 and no row is added.
                                percepcionQuinquenio.Importe = ImporteQuinquenioTrabajador(ConvenioLaboralTrabajadorCategoria, NominaTrabajador, percTrab.Importe);

                                if (percepcionQuinquenio.Importe != 0)
                                {
                                    percepcionQuinquenio.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                    percepcionQuinquenio.IdNomina = NominaTrabajador.IdNomina;
                                    // The template entry for the bonus follows the same
                                    // homologated split as the base salary, so jornada salary
                                    // pairs with the jornada bonus.
                                    if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado == true)
                                    {
                                        //Poner el id de la percepcion del quinquenio de jornada de plantilla
                                        percepcionQuinquenio.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO DE JORNADA").FirstOrDefault().IdPlantillaNominaPercepcion;
                                        percepcionQuinquenio.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO DE JORNADA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                    }
                                    else
                                    {
                                        //Poner el id de la percepcion del quinquenio de plantilla
                                        percepcionQuinquenio.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO").FirstOrDefault().IdPlantillaNominaPercepcion;
                                        percepcionQuinquenio.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                                    }

                                    // The base row was filtered to flags that are not true, so
                                    // these copied flags are never true either.
                                    percepcionQuinquenio.EsAjusteHorasExcedentes = percTrab.EsAjusteHorasExcedentes;
                                    percepcionQuinquenio.EsAjusteHorasInterinas = percTrab.EsAjusteHorasInterinas;


                                    percepcionQuinquenio.Tipo = "NORMAL";
                                    percepcionQuinquenio.EsPrevisionSocial = false;
                                    // The new row carries a bonus template id, so later lookups
                                    // for SUELDO templates will not match it.
                                    NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcionQuinquenio);
                                }
                                //validar si lleva quinquenio de horas excedentes

                                if (percTrabjEx != null)
                                {
                                    // Uses the same seniority rate as the main bonus, applied to
                                    // the excess-hours salary amount.
                                    percepcionQuinquenioHE.Importe = ImporteQuinquenioTrabajador(ConvenioLaboralTrabajadorCategoria, NominaTrabajador, percTrabjEx.Importe);

                                    if (percepcionQuinquenioHE.Importe != 0)
                                    {
                                        percepcionQuinquenioHE.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                        percepcionQuinquenioHE.IdNomina = NominaTrabajador.IdNomina;

                                        // The excess-hours bonus always uses this template entry,
                                        // regardless of which main bonus entry was chosen above.
                                        percepcionQuinquenioHE.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO HRS. EXCEDENTE").FirstOrDefault().IdPlantillaNominaPercepcion;
                                        percepcionQuinquenioHE.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO HRS. EXCEDENTE").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;

                                        // As with the main bonus, these flags come from a row
                                        // filtered to non-adjustment values.
                                        percepcionQuinquenioHE.EsAjusteHorasExcedentes = percTrabjEx.EsAjusteHorasExcedentes;
                                        percepcionQuinquenioHE.EsAjusteHorasInterinas = percTrabjEx.EsAjusteHorasInterinas;


                                        percepcionQuinquenioHE.Tipo = "NORMAL";
                                        percepcionQuinquenioHE.EsPrevisionSocial = false;
                                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcionQuinquenioHE);

                                    }
                                }
                            }
                        }
                }
                    
            
           
        }

        /// <summary>
        /// Returns the bonus for a base amount: zero below the configured seniority threshold,
        /// otherwise base times rate times full years of seniority.
        /// </summary>
        private decimal ImporteQuinquenioTrabajador(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, decimal sueldoquincena)
        {          
                decimal resultado = 0;
                // Seniority is looked up by the worker id, not by the category, so every category
                // of the same worker gets the same year count.
                Antiguedad antiguedadTrabajador = NominaTrabajador.QuinquenioTrabajadorAntiguedad.getAntiguedadPorTrabajador(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador);
                int añosporquinquenio = antiguedadTrabajador.Years;

                // AñosQuinquenio is the minimum number of years. Once it is reached, the
                // multiplier is the total years, not the count of completed periods.
                if (añosporquinquenio >= NominaTrabajador.ParametrosRelacionLaboral.AñosQuinquenio)
                {
                    // At 21 years or more, the fixed rate of 0.025 per year replaces the
                    // configured one. For example, a base of 10000 with 22 years gives 10000 ×
                    // 0.025 × 22 = 5500. With PorcentajeQuinquenio at 0.02 and 10 years, the same
                    // base gives 10000 × 0.2 = 2000.
                    if (antiguedadTrabajador.Years >= 21)
                        resultado = sueldoquincena * ((0.025M) * antiguedadTrabajador.Years);
                    else
                        resultado = sueldoquincena * ((Convert.ToDecimal(NominaTrabajador.ParametrosRelacionLaboral.PorcentajeQuinquenio) * antiguedadTrabajador.Years));

                }
                // A result of 0 tells Calcular to skip adding the row.
                return resultado;          
        }
    }
}
