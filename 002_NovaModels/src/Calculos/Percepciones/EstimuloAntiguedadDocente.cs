/*
 * Computes a one-off docente seniority stimulus for a worker category in a payroll run and appends
 * it to the worker's list of calculated percepciones. Gates are checked in order: union-fee flag,
 * homologated category, stimulus present in the nomina's template, seniority at an exact five-year
 * milestone from 10 to 35, the payment period check, and no prior payment for the same category.
 * The amount is built from percepciones already stored in
 * NominaTrabajador.ListaPercepcionesTrabajadores. Those percepciones must therefore be calculated
 * before this behavior runs.
 */
using Nova.Models.Nomina;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Percepciones
{
    /// <summary>
    /// Percepcion behavior for "ESTÍMULO DE ANTIGUEDAD"; it holds no state and reads and writes
    /// only through the NominaTrabajador passed in.
    /// </summary>
    public class EstimuloAntiguedadDocente : IPercepcionBehavior
    {
        /// <summary>
        /// Adds at most one PercepcionesNominaTrabajador per call and returns silently whenever any
        /// gate fails; the per argument is not read.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria,
            Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            // GetValueOrDefault turns a null EsCuotaSindical into false, so workers with no value
            // set are skipped.
            if (ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador
                .Kardex_ctTrabajador.EsCuotaSindical.GetValueOrDefault() ==
                    true)
            {
                if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado == true)
                {
                    // Only proceeds when the template entries for this nomina's IdPlantillaNomina
                    // include the stimulus percepcion; the name must match exactly, accent
                    // included.
                    if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNomina == NominaTrabajador.Nomina_stNomina.IdPlantillaNomina &&
                        x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO DE ANTIGUEDAD").FirstOrDefault() != null)
                    {
                        var rez = false;
                        // Seniority is looked up by worker id, not by category; a null result
                        // means no stimulus at all.
                        var antiguedad = NominaTrabajador.TrabajadorAntiguedad.getAntiguedadPorTrabajador(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador);
                        if (antiguedad != null)
                        {
                            // rez is true only at exact anniversaries 10, 15, 20, 25, 30 or 35
                            // years; for example, 12 years pays nothing.
                            rez = (antiguedad.Years == 10 || antiguedad.Years == 15 ||
                               antiguedad.Years == 20 || antiguedad.Years == 25 ||
                               antiguedad.Years == 30 || antiguedad.Years == 35);
                            // The helper receives the ingreso date and the nomina period bounds,
                            // so it decides whether this particular run is the one that pays the
                            // anniversary.
                            var pagoEstimulo = NominaTrabajador.DeberiaRecibirPagoEnEstaNomina(antiguedad.FechaIngreso, NominaTrabajador.Nomina_stNomina.FechaInicio, NominaTrabajador.Nomina_stNomina.FechaTermino);
       
                           var  fechaOF = false;
                            // fechaOF is set only for worker id 1598 in a nomina whose Año is
                            // 2025, and it blocks the stimulus in that case.
                            if (ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador == 1598 && NominaTrabajador.Nomina_stNomina.Año == 2025)
                            {
                                fechaOF = true;
                            }


                            if (rez && pagoEstimulo && !fechaOF)
                            {

                                // A null result means no earlier stimulus is recorded for this
                                // category, which keeps the same stimulus from being added twice.
                                var noPagadoPrevio = NominaTrabajador.ListaEstimuloAntiguedadPagados.Where(e => e.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                                if(noPagadoPrevio == null) { 
                                    // Each base concept below is found by name in the template and
                                    // then matched to this category's already calculated amount; a
                                    // missing template entry or a missing amount leaves that
                                    // variable null, and it adds nothing.
                                    var quinqueniojornada = NominaTrabajador.PlantillaNominaPercepciones
                                .Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO DE JORNADA").FirstOrDefault();

                                    // The quinqueniojornada != null test inside the lambda avoids
                                    // dereferencing a template entry that was not found.
                                    var idquinqueniojornada = NominaTrabajador.ListaPercepcionesTrabajadores.Where(z => quinqueniojornada != null && z.IdPlantillaNominaPercepcion == quinqueniojornada.IdPlantillaNominaPercepcion && z.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();

                                    var quinqueniohorasexcedente = NominaTrabajador.PlantillaNominaPercepciones
                                .Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO HRS. EXCEDENTE").FirstOrDefault();

                                    var idquinqueniohorasexcedente = NominaTrabajador.ListaPercepcionesTrabajadores.Where(z => quinqueniohorasexcedente != null && z.IdPlantillaNominaPercepcion == quinqueniohorasexcedente.IdPlantillaNominaPercepcion && z.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();

                                    var sueldojornada = NominaTrabajador.PlantillaNominaPercepciones
                                   .Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO JORNADA").FirstOrDefault();

                                    var idsueldo = NominaTrabajador.ListaPercepcionesTrabajadores.Where(z => sueldojornada != null && z.IdPlantillaNominaPercepcion == sueldojornada.IdPlantillaNominaPercepcion && z.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();

                                    var sueldojornadaExcedentes = NominaTrabajador.PlantillaNominaPercepciones
                                   .Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO HORAS EXCEDENTE").FirstOrDefault();

                                    var idsueldoExcedentes = NominaTrabajador.ListaPercepcionesTrabajadores.Where(z => sueldojornadaExcedentes != null && z.IdPlantillaNominaPercepcion == sueldojornadaExcedentes.IdPlantillaNominaPercepcion && z.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();

                                    var materialDJornada = NominaTrabajador.PlantillaNominaPercepciones
                                   .Where(x => x.Percepciones_ctPercepcion.Percepcion == "MATERIAL DIDACTICO DE JORNADA").FirstOrDefault();

                                    var idMATERIAL = NominaTrabajador.ListaPercepcionesTrabajadores.Where(z => materialDJornada != null && z.IdPlantillaNominaPercepcion == materialDJornada.IdPlantillaNominaPercepcion && z.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();

                                    var materialDHorasExcedente = NominaTrabajador.PlantillaNominaPercepciones
                                   .Where(x => x.Percepciones_ctPercepcion.Percepcion == "MATERIAL DIDACTICO DE HORAS EXCEDENTES").FirstOrDefault();

                                    var idMaterialExcedente = NominaTrabajador.ListaPercepcionesTrabajadores.Where(z => materialDHorasExcedente != null && z.IdPlantillaNominaPercepcion == materialDHorasExcedente.IdPlantillaNominaPercepcion && z.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();

                                    // Excedente amounts only count when their jornada counterpart
                                    // exists: a SUELDO HORAS EXCEDENTE amount with no SUELDO
                                    // JORNADA amount is ignored, and the same holds for material
                                    // and quinquenio.
                                    decimal salariodiario = 0;
                                    if (idsueldo != null)
                                    {
                                        salariodiario = idsueldo.Importe; if(idsueldoExcedentes != null)
                                        {
                                            salariodiario += idsueldoExcedentes.Importe;
                                        }
                                    }
                                    if (idMATERIAL != null)
                                    {
                                        salariodiario += idMATERIAL.Importe; if (idMaterialExcedente != null)
                                        {
                                            salariodiario += idMaterialExcedente.Importe;
                                        }
                                    }

                                    if (idquinqueniojornada != null)
                                    {
                                        salariodiario += idquinqueniojornada.Importe; if (idquinqueniohorasexcedente != null)
                                        {
                                            salariodiario += idquinqueniohorasexcedente.Importe;
                                        }
                                    }

                                    // Divides the summed period amounts by 15 to get a daily rate
                                    // and rounds it to cents with decimal Math.Round's default
                                    // to-even midpoint rule; for example, 4500 + 1500 + 300 = 6300
                                    // gives 420.00.
                                    salariodiario = Math.Round(salariodiario / 15, 2);
                                    var calculo = 0m;
                                    // The multiplier is twice the years of seniority, from 20 days
                                    // at 10 years to 70 days at 35; 420.00 at 15 years gives
                                    // 12600.00. Only the six values let through by rez reach this
                                    // switch.
                                    switch (antiguedad.Years)
                                    {
                                        case 10:
                                            calculo = salariodiario * 20;
                                            break;
                                        case 15:
                                            calculo = salariodiario * 30;
                                            break;
                                        case 20:
                                            calculo = salariodiario * 40;
                                            break;
                                        case 25:
                                            calculo = salariodiario * 50;
                                            break;
                                        case 30:
                                            calculo = salariodiario * 60;
                                            break;
                                        case 35:
                                            calculo = salariodiario * 70;
                                            break;
                                    }

                                    // salariodiario is reused to hold the final stimulus amount
                                    // that becomes Importe.
                                    salariodiario = calculo;
                                    // IdPlantillaNominaPercepcion, EsGrabable and
                                    // EsPrevisionSocial come from the first template entry named
                                    // "ESTÍMULO DE ANTIGUEDAD", without the IdPlantillaNomina
                                    // filter used in the earlier check.
                                    var percepcionCalculada = new Nomina.PercepcionesNominaTrabajador()
                                    {
                                        IdConvenioLaboralTrabajadorCategoria =
                                            ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria,
                                        IdNomina = NominaTrabajador.IdNomina,
                                        IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones
                                        .Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO DE ANTIGUEDAD").FirstOrDefault().IdPlantillaNominaPercepcion,
                                        EsGrabable = NominaTrabajador.PlantillaNominaPercepciones
                                        .Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO DE ANTIGUEDAD").FirstOrDefault().Percepciones_ctPercepcion.EsGravable,
                                        Importe = salariodiario,
                                        EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones
                                        .Where(x => x.Percepciones_ctPercepcion.Percepcion == "ESTÍMULO DE ANTIGUEDAD").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial
                                    };

                                    // Appending to the shared list makes the stimulus visible to
                                    // later behaviors that read ListaPercepcionesTrabajadores in
                                    // the same run.
                                    NominaTrabajador.ListaPercepcionesTrabajadores
                                        .Add(percepcionCalculada);
                                }
                            }
                        }
                    }
                }
            }
        }

        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)
        {
            throw new NotImplementedException();
        }

        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
            throw new NotImplementedException();
        }
    }
}
