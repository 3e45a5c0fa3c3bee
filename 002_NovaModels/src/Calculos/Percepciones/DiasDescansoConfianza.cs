/*
 * Pays a fixed three rest days to trust workers in four specific categories. Calcular finds the
 * "DIA DE DESCANSO" plantilla entry and looks up the worker's plaza distribution and full
 * agreement record. It then checks IdModalidadEstudio and the category name, prices the days from
 * the category's current hour cost, and adds one record to ListaPercepcionesTrabajadores. No
 * incidences or licences are read, so every eligible worker gets the same day count.
 */
using Nova.Models.Nomina;
using System;
using System.Linq;

namespace Nova.Models.Calculos.Percepciones
{
    public class DiasDescansoConfianza : IPercepcionBehavior
    {
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            // Percepción: DÍA DE DESCANSO
            var ppn = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DIA DE DESCANSO");
            Percepciones_stPlantillaNominaPercepciones PlantillaNominaPercepcionDescanso = ppn.FirstOrDefault();

            // Without that plantilla entry nothing is computed and the lookups below are skipped.
            if (PlantillaNominaPercepcionDescanso != null)
            {
                // Cont 3 días para el cálculo del día de descanso de confianza
                int diasDePago = 3; // Por lo pronto para los de confianza será este valor fijo

                // Both lookups take the first match by id. The checks below read them without a
                // null test, so the worker's distribution and agreement must be present in those
                // lists.
                Plazas_stDistribucionPlazaCategoria PlazasStDistribucionPlazaCategoriaConfianza = NominaTrabajador.Plazas_stDistribucionPlazaCategoria.Where(q => q.IdDistribucionPlazaCategoria == ConvenioLaboralTrabajadorCategoria.IdDistribucionPlazaCategoria).FirstOrDefault();

                Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria1 = NominaTrabajador.ConveniosTrabajadoresTodos
                    .Where(a => a.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria)
                    .FirstOrDefault();


                // IdModalidadEstudio must be 0 and the category must be one of four names matched
                // exactly. The mandatory rest day calculation applies the same rule to CONFIANZA.
                if (ConvenioLaboralTrabajadorCategoria1.Catalogos_ctEstructuraOrganica.IdModalidadEstudio == 0) // ModalidadEstudio: Tecnico especializado e Servicios integrales sí tienen derecho
                {
                    if (PlazasStDistribucionPlazaCategoriaConfianza.Plazas_ctCategoria.Categoria == "COORDINADOR DE TÉCNICOS ESPECIALIZADOS" ||
                        PlazasStDistribucionPlazaCategoriaConfianza.Plazas_ctCategoria.Categoria == "SUPERVISOR" ||
                        PlazasStDistribucionPlazaCategoriaConfianza.Plazas_ctCategoria.Categoria == "SECRETARIA DE DIRECTOR DE ÁREA" || 
                        PlazasStDistribucionPlazaCategoriaConfianza.Plazas_ctCategoria.Categoria == "INGENIERO EN SISTEMAS")
                    {

                        // Costo-hora-horas para calcular el DESCANSO OBLIGATORIO del trabajador. Se toma la que corresponde a su categoría
                        Plazas_ctCostoHoraJornada costHoraActualTrabajador = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();
                        // A missing hour cost throws ApplicationException. The cost is looked up
                        // through the category on the incoming record, not through the
                        // distribution found above.
                        if (costHoraActualTrabajador == null)
                            throw new ApplicationException("No existe costo-hora-jornada para la categoría: " + ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria.ToString());

                        // Importe = CostoPorHora × HorasMaximo × 2 × 3. For example, with 50 per
                        // hour and 8 hours, 400 × 2 × 3 = 2400.
                        Nova.Models.Nomina.PercepcionesNominaTrabajador PercepcionesNominaTrabajador = new Nova.Models.Nomina.PercepcionesNominaTrabajador
                        {
                            IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria,
                            IdNomina = NominaTrabajador.IdNomina,
                            IdPlantillaNominaPercepcion = PlantillaNominaPercepcionDescanso.IdPlantillaNominaPercepcion,
                            EsGrabable = PlantillaNominaPercepcionDescanso.Percepciones_ctPercepcion.EsGravable,
                            Importe = (costHoraActualTrabajador.CostoPorHora * costHoraActualTrabajador.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo) * 2 * diasDePago,
                            EsPrevisionSocial = PlantillaNominaPercepcionDescanso.Percepciones_ctPercepcion.EsPrevisionSocial
                        };

                        // The record is added once eligibility passes, with no check on whether
                        // the amount is positive.
                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(PercepcionesNominaTrabajador);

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
