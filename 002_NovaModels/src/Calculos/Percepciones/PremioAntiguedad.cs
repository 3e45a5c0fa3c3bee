/*
 * Adds a seniority bonus line for a worker with EsCuotaSindical set, when the run's template
 * offers "PREMIO DE ANTIGUEDAD". The worker's years must be exactly 10, 15, 20, 25 or 30, and
 * DeberiaRecibirPagoEnEstaNomina must accept the hire date against the run's dates. No earlier
 * payment for this category may appear in ListaPremioAntiguedadPagados. The amount comes from the
 * matching milestone field of ParametrosRelacionLaboral. Only the three-argument Calcular works;
 * the other overloads throw.
 */
using Nova.Models.Calculos;
using Nova.Models.Calculos.Percepciones;
using Nova.Models.Nomina;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Percepciones
{
    public class PremioAntiguedad : IPercepcionBehavior
    {
        /// <summary>
        /// per is not read; the result is at most one line appended to
        /// ListaPercepcionesTrabajadores.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            // This presence check is what keeps the later lookups of the same earning, which
            // dereference FirstOrDefault, from failing.
            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PREMIO DE ANTIGUEDAD").FirstOrDefault() != null)
            {
                // A null EsCuotaSindical counts as false, so that worker gets no bonus.
                if (ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.EsCuotaSindical.GetValueOrDefault())
                {
                    Antiguedad antiguedad = NominaTrabajador.TrabajadorAntiguedad.getAntiguedadPorTrabajador(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador);
                    // Without seniority data for the worker, nothing is paid.
                    if (antiguedad != null)
                    {
                        bool esPremio = false;
                        // Only exact milestones qualify: 12 years gives false, and so does 35.
                        esPremio = antiguedad.Years == 10 || antiguedad.Years == 15 || antiguedad.Years == 20 || antiguedad.Years == 25 || antiguedad.Years == 30;
                        var deberiaRecibirPago = NominaTrabajador.DeberiaRecibirPagoEnEstaNomina(antiguedad.FechaIngreso, NominaTrabajador.Nomina_stNomina.FechaInicio, NominaTrabajador.Nomina_stNomina.FechaTermino);
                        // For IdTrabajador 254, payment is suppressed below 25 years, so that
                        // worker is paid only at 25 and 30.
                        if (ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador == 254 && antiguedad.Years < 25)
                        {
                            deberiaRecibirPago = false;
                        }
                        if (esPremio && deberiaRecibirPago)
                        {
                            // Any earlier payment recorded for this category blocks a second one.
                            Nomina_stNominaTrabajador otroPagoPremioAntiguedad = NominaTrabajador.ListaPremioAntiguedadPagados.Where(e => e.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                            if (otroPagoPremioAntiguedad == null)
                            {
                                PercepcionesNominaTrabajador percepcionTrabajador = new PercepcionesNominaTrabajador();
                                percepcionTrabajador.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                percepcionTrabajador.IdNomina = NominaTrabajador.IdNomina;
                                percepcionTrabajador.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PREMIO DE ANTIGUEDAD").FirstOrDefault().IdPlantillaNominaPercepcion;
                                percepcionTrabajador.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PREMIO DE ANTIGUEDAD").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;

                                // The switch covers exactly the five milestones that esPremio
                                // allows, so the initial 0 is always replaced.
                                decimal importe = 0;
                                switch (antiguedad.Years)
                                {
                                    case 10:
                                        importe = (decimal)NominaTrabajador.ParametrosRelacionLaboral.Premio10;
                                        break;
                                    case 15:
                                        importe = (decimal)NominaTrabajador.ParametrosRelacionLaboral.Premio15;
                                        break;
                                    case 20:
                                        importe = (decimal)NominaTrabajador.ParametrosRelacionLaboral.Premio20;
                                        break;
                                    case 25:
                                        importe = (decimal)NominaTrabajador.ParametrosRelacionLaboral.Premio25;
                                        break;
                                    case 30:
                                        importe = (decimal)NominaTrabajador.ParametrosRelacionLaboral.Premio30;
                                        break;
                                }
                                percepcionTrabajador.Importe = importe;
                                percepcionTrabajador.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PREMIO DE ANTIGUEDAD").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                                NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcionTrabajador);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Not supported; callers must use the three-argument overload.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The explicit interface form with Ajuste also throws.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
            throw new NotSupportedException();
        }
    }
}
