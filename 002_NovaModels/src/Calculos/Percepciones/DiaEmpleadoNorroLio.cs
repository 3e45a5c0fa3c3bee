/*
 * Adds the employee-day earning for one worker category in one payroll, plus an optional
 * administrative-expense line. Calcular runs a chain of guards: the union-dues restriction check,
 * the template entry, pay period "09" and EsCuotaSindical. It then finds the category's hour-cost
 * row and computes the main amount by one of two routes, depending on whether the labour relation
 * is teaching. Results are appended to NominaTrabajador.ListaPercepcionesTrabajadores, and every
 * input is read from collections already loaded on NominaTrabajador. The other two overloads only
 * throw NotSupportedException.
 */
using Nova.Models.Calculos;
using Nova.Models.Nomina;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Percepciones
{
    /// <summary>
    /// Earning rule for the "DÍA DEL EMPLEADO NorroLio" bonus. It adds the main line and, for
    /// workers with a granted expense earning, a second "GASTO ADMINISTRATIVO" line. It is applied
    /// only in pay period "09" to workers who pay union dues.
    /// </summary>
    public class DiaEmpleadoNorroLio : IPercepcionBehavior
    {

       

        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            // Outermost guard: when ValidarEmpleadoRestriccionSincuota returns false, the method
            // returns without adding anything.
            if (NominaTrabajador.ValidarEmpleadoRestriccionSincuota(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador, ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador))
            {
                // This existence check by exact name is what keeps the repeated FirstOrDefault()
                // lookups of the same template entry below from returning null, so the name must
                // stay identical in all of them.
                if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DÍA DEL EMPLEADO NorroLio").FirstOrDefault() != null)
                {
                    // Only pay period "09" qualifies; in any other period nothing is added.
                    if (NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes == "09")
                    {
                        // A null EsCuotaSindical is read as false, so such workers get nothing.
                        if (ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.EsCuotaSindical.GetValueOrDefault())
                        {
                            Plazas_ctCostoHoraJornada CostoHoraJornada = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();
                            // The cost row is looked up before the teaching branch, so a category
                            // without a current cost row throws even when the teaching route would
                            // not read it.
                            if (CostoHoraJornada == null) throw new ApplicationException("No existe costo-hora-jornada para la categoría: " + ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria.ToString());

                            PercepcionesNominaTrabajador nominaPercepcion = new PercepcionesNominaTrabajador();
                            nominaPercepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            nominaPercepcion.IdNomina = NominaTrabajador.IdNomina;
                            nominaPercepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DÍA DEL EMPLEADO NorroLio").FirstOrDefault().IdPlantillaNominaPercepcion;
                            nominaPercepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DÍA DEL EMPLEADO NorroLio").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;

                            decimal percepcionnominamensula = 0;
                            // Teaching relations (RelacionLaboral containing "DOCENTE") take this
                            // worker's precomputed ImporteSinMatQuin. All others take one full
                            // day's pay built from the hour cost.
                            if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.Catalogos_ctRelacionLaboral.RelacionLaboral.Contains("DOCENTE"))
                            {
                                percepcionnominamensula = NominaTrabajador.SalariosDiarioDocentesParaPrima.Where(s => s.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault().ImporteSinMatQuin;
                            }
                            else
                            {
                                decimal CostoHoraJornadaVigentes = CostoHoraJornada.CostoPorHora;
                                // Day pay is HorasMinimo × CostoPorHora, passed to Truncate with 2
                                // places. For example, 8 hours at 123.456 gives 987.648 before
                                // truncation.
                                percepcionnominamensula = NominaTrabajador.Truncate((decimal)CostoHoraJornada.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo * CostoHoraJornadaVigentes, 2);
                            }


                                // The expense line is considered only for workers listed in
                                // TrabajadoresConPercepcionesCongasto. The main line is added at
                                // the end whether or not this matches.
                                Percepciones_stPercepcionesConcedidas percepcionconcedida = NominaTrabajador.TrabajadoresConPercepcionesCongasto.Where(f => f.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                            if (percepcionconcedida != null)
                            {
                                Nomina_ApoyoEstudios apoyoestudios = NominaTrabajador.ListaNominaApoyoEstudios.Where(z => z.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                                decimal porcentaje = 0;
                                // With no study-support record, or a zero percentage, the full
                                // expense amount is kept.
                                if (apoyoestudios != null)
                                    porcentaje = apoyoestudios.PorcentajeApoyo;
                                // The expense base is the first personalised earning named "GASTO
                                // ADMINISTRATIVO" in NominaTrabajador.PercepcionPersonalizada.
                                // This query does not filter by worker.
                                Percepciones_stPercepcionesPersonalizadas percepcionpersonalizada = NominaTrabajador.PercepcionPersonalizada.Where(c => c.Percepciones_ctPercepcion.Percepcion == "GASTO ADMINISTRATIVO").FirstOrDefault();
                                decimal importepersonalizado = percepcionpersonalizada.Importe;
                                if (porcentaje > 0)
                                    importepersonalizado = ((porcentaje * importepersonalizado) / 100);
                                // The result is divided by 15 for the period share: 600 gives 40,
                                // or 1500 gives 100 when no percentage applies.
                                decimal percepcionpersonalizadacatorcenal = importepersonalizado / 15;


                                Percepciones_stPlantillaNominaPercepciones plantillagastosadministrativos = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DÍA DEL EMPLEADO NorroLio GASTO ADMINISTRATIVO").FirstOrDefault();
                                // If the payroll template has no "DÍA DEL EMPLEADO NorroLio GASTO
                                // ADMINISTRATIVO" entry, the computed expense is dropped and only
                                // the main line is produced.
                                if (plantillagastosadministrativos != null)
                                {
                                    PercepcionesNominaTrabajador percepcionpersonalizadanomina = new PercepcionesNominaTrabajador();
                                    percepcionpersonalizadanomina.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                    percepcionpersonalizadanomina.IdNomina = NominaTrabajador.IdNomina;
                                    percepcionpersonalizadanomina.IdPlantillaNominaPercepcion = plantillagastosadministrativos.IdPlantillaNominaPercepcion;
                                    percepcionpersonalizadanomina.EsGrabable = plantillagastosadministrativos.Percepciones_ctPercepcion.EsGravable;
                                    percepcionpersonalizadanomina.EsPrevisionSocial = plantillagastosadministrativos.Percepciones_ctPercepcion.EsPrevisionSocial;
                                    percepcionpersonalizadanomina.Importe = percepcionpersonalizadacatorcenal;

                                    // The expense line is appended before the main line, so it
                                    // comes first in the worker's list.
                                    NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcionpersonalizadanomina);
                                }



                                
                            }

                            // The main amount is assigned only after the expense branch, which
                            // never changes percepcionnominamensula.
                            nominaPercepcion.Importe = percepcionnominamensula;
                            nominaPercepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DÍA DEL EMPLEADO NorroLio").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;


                            // One main line is added per qualifying call. Nothing checks the list
                            // first, so calling twice for the same category and payroll adds it
                            // twice.
                            NominaTrabajador.ListaPercepcionesTrabajadores.Add(nominaPercepcion);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unsupported overload; only the three-argument string overload computes this earning.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)

        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Explicit interface implementation of the adjustment variant. A call through
        /// IPercepcionBehavior with a bool ends in NotSupportedException.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
            throw new NotSupportedException();
        }
    }
}
