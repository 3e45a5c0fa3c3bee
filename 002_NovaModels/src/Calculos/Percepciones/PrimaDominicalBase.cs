/*
 * Adds a worker's Sunday premium to the payroll when the payroll template has a "PRIMA DOMINICAL
 * GRAVADA" entry flagged for calculation. It counts the worker's Sunday-premium permits and prices
 * each one as a full day at the worker's category hourly cost. It then appends two records to
 * NominaTrabajador.ListaPercepcionesTrabajadores: the premium at one day per permit, and "DIA DE
 * DESCANSO" at two days per permit. Nothing is returned; results exist only as appended items.
 */
using System.Collections.Generic;
using System.Linq;

namespace Nova.Models.Calculos.Percepciones
{
    public class PrimaDominicalBase : IPercepcionBehavior
    {
        /// <summary>
        /// Each call appends new records, so calling it twice for the same worker and payroll adds
        /// the items twice.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            Percepciones_stPlantillaNominaPercepciones Percepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA DOMINICAL GRAVADA").FirstOrDefault();

            if (Percepcion != null)
            {
                if (Percepcion.Calcular)
                {
                    //Aqui traemos todos los permisos por trabajador que puedan incluir prima dominical
                    List<IncidenciaPermiso_stIncidenciaTrabajador> permisos = NominaTrabajador.TrabajadoresConPrimaDominical.Where(a => a.Convenios_stConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).ToList();

                    decimal importePrima = 0;
                    decimal DiasMultiplicar = 0;

                    foreach (IncidenciaPermiso_stIncidenciaTrabajador permiso in permisos)
                    {
                        //Traer costo por hora del trabajador en su categoria
                        Plazas_ctCostoHoraJornada CostoHora = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(c => c.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.IdCategoria).FirstOrDefault();

                        // A day is the hourly cost times the maximum hours of the category's
                        // workday. For example, 50 per hour with 8 hours gives 400 per permit.
                        decimal importeDia = CostoHora.CostoPorHora * CostoHora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo;
                        importePrima += importeDia;
                        // The rest-day amount is twice the daily pay. With two permits at 400
                        // each, importePrima is 800 and DiasMultiplicar is 1600.
                        DiasMultiplicar += CostoHora.CostoPorHora * CostoHora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo * 2;
                    }

                    // With no permits, nothing is appended even when the premium is flagged for
                    // calculation.
                    if (permisos.Count > 0)
                    {
                        Models.Nomina.PercepcionesNominaTrabajador Percepciones = new Models.Nomina.PercepcionesNominaTrabajador();

                        Percepciones.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        Percepciones.IdNomina = NominaTrabajador.IdNomina;
                        // This repeats the earlier lookup, so it returns the same template entry
                        // as Percepcion.
                        Percepciones.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA DOMINICAL GRAVADA").FirstOrDefault().IdPlantillaNominaPercepcion;
                        Percepciones.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA DOMINICAL GRAVADA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                        Percepciones.Importe = importePrima;
                        Percepciones.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "PRIMA DOMINICAL GRAVADA").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(Percepciones);

                        Models.Nomina.PercepcionesNominaTrabajador Percepciones2 = new Models.Nomina.PercepcionesNominaTrabajador();

                        Percepciones2.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        Percepciones2.IdNomina = NominaTrabajador.IdNomina;
                        // When permits exist, a "DIA DE DESCANSO" template entry must exist too;
                        // otherwise these dereferences throw.
                        Percepciones2.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DIA DE DESCANSO").FirstOrDefault().IdPlantillaNominaPercepcion;
                        Percepciones2.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DIA DE DESCANSO").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                        Percepciones2.Importe = DiasMultiplicar;
                        Percepciones2.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DIA DE DESCANSO").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(Percepciones2);
                    }
                }
            }
        }
        /// <summary>
        /// The explicit interface method ignores Ajuste and leaves per null.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste) => Calcular(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
    }
}
