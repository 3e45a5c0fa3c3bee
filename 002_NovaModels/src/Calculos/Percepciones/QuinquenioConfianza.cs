/*
 * Adds a "QUINQUENIO" line for workers in five named categories, with the amount supplied by
 * NominaTrabajador.ImporteQuinquenioTrabajadorHomologados. It uses the same template concept as
 * Quinquenio, but it is gated by that concept's Calcular flag rather than by
 * ParametrosRelacionLaboral.EsCalcularQuinquenio. Only the string overload of Calcular does any
 * work.
 */
using System;
using System.Linq;
using System.Web;
using Nova.Libraries;

namespace Nova.Models.Calculos.Percepciones
{
    public class QuinquenioConfianza : IPercepcionBehavior
    {
        
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO").FirstOrDefault() != null)
            {
                var Percepción = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO").FirstOrDefault();
                // A concept that is present but has Calcular set to false suppresses the line for
                // this worker.
                if (Percepción.Calcular)
                {
                    Models.Nomina.PercepcionesNominaTrabajador percepcion = new Nomina.PercepcionesNominaTrabajador();
                    // Only these five category names, compared as exact strings, qualify; any
                    // other category adds nothing.
                    if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "SUPERVISOR" ||
                        ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "INGENIERO EN SISTEMAS" ||
                        ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "SECRETARIA DE DIRECTOR DE AREA" ||
                        ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "SECRETARIA DE DIRECTOR GENERAL" ||
                        ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria == "COORDINADOR DE TÉCNICOS ESPECIALIZADOS")
                    {
                        percepcion.Importe = NominaTrabajador.ImporteQuinquenioTrabajadorHomologados(ConvenioLaboralTrabajadorCategoria);

                        // A zero amount from the homologated calculation adds no line.
                        if (percepcion.Importe != 0)
                        {
                            percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            percepcion.IdNomina = NominaTrabajador.IdNomina;
                            percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO").FirstOrDefault().IdPlantillaNominaPercepcion;
                            percepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                            percepcion.Tipo = "NORMAL";
                            // EsPrevisionSocial is fixed to false instead of being read from the
                            // concept.
                            percepcion.EsPrevisionSocial = false;
                            NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both remaining overloads always throw NotSupportedException, so callers must use the
        /// string overload above.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
            throw new NotSupportedException();
        }

        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)
        {
            throw new NotSupportedException();
        }

       
    }
}
