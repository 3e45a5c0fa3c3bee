/*
 * Pays the rest day percepción to a worker category from its recorded rest-day incidences.
 * Calcular finds the "DIA DE DESCANSO" plantilla entry and counts the incidences in
 * TrabajadoresConDiasDescanso for this category. It prices them from the category's current hour
 * cost and adds one record to ListaPercepcionesTrabajadores.
 */
using Nova.Models.Nomina;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nova.Models.Calculos.Percepciones
{
    public class DiasDescansoBase:IPercepcionBehavior
    {
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            var ppn = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DIA DE DESCANSO");
            // Percepción: DÍA DE DESCANSO
            Percepciones_stPlantillaNominaPercepciones PlantillaNominaPercepcionDescanso = ppn.FirstOrDefault();

            // Without that plantilla entry nothing is computed.
            if (PlantillaNominaPercepcionDescanso != null)
            {
                // Se asume que los trabajados en base siempre tendrán derecho al descanso ya que su jornada es de 40 hrs

                List<IncidenciaPermiso_stIncidenciaTrabajador> IncidenciaPermiso_stIncidenciaTrabajador = NominaTrabajador.TrabajadoresConDiasDescanso.Where(a => a.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).ToList();
                
                // Each incidence matching this IdConvenioLaboralTrabajadorCategoria counts as one
                // paid day; with none, no record is added.
                if(IncidenciaPermiso_stIncidenciaTrabajador.Count > 0)
                {
                    // Costo-hora-horas para calcular el DESCANSO OBLIGATORIO del trabajador. Se toma la que corresponde a su categoría
                    Plazas_ctCostoHoraJornada costHoraActualTrabajador = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();
                    // A missing hour cost for the category stops the calculation with an
                    // ApplicationException naming the category.
                    if (costHoraActualTrabajador == null)
                        throw new ApplicationException("No existe costo-hora-jornada para la categoría: " + ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria.ToString());

                    // Importe is CostoPorHora × HorasMaximo of the category's work day, doubled,
                    // times the incidence count. For example, 50 × 8 = 400, × 2 = 800, × 2
                    // incidences = 1600.
                    Nova.Models.Nomina.PercepcionesNominaTrabajador PercepcionesNominaTrabajador = new Nova.Models.Nomina.PercepcionesNominaTrabajador
                    {
                        IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria,
                        IdNomina = NominaTrabajador.IdNomina,
                        IdPlantillaNominaPercepcion = PlantillaNominaPercepcionDescanso.IdPlantillaNominaPercepcion,
                        EsGrabable = PlantillaNominaPercepcionDescanso.Percepciones_ctPercepcion.EsGravable,
                        Importe = (costHoraActualTrabajador.CostoPorHora * costHoraActualTrabajador.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo) * 2 * IncidenciaPermiso_stIncidenciaTrabajador.Count,
                        EsPrevisionSocial = PlantillaNominaPercepcionDescanso.Percepciones_ctPercepcion.EsPrevisionSocial
                    };

                    // The record is added without a positive-amount check, since at least one
                    // incidence was found.
                    NominaTrabajador.ListaPercepcionesTrabajadores.Add(PercepcionesNominaTrabajador);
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
