/*
 * Adds a guaranteed-compensation earning to one worker's payroll for one category assignment, but
 * only when the payroll template lists that concept. It finds the current hourly-cost record for
 * the assignment's category and reads days worked from the worker's payroll variables. It then
 * multiplies the category's compensation cost by a per-day factor and a day count. The amount is
 * rounded to cents and is appended to the worker's earnings list only when it is positive. The
 * explicit interface method ignores its adjustment flag and forwards here with per left null.
 */
using System;
using System.Linq;

namespace Nova.Models.Calculos.Percepciones
{
    public class CompensacionGarantizada : IPercepcionBehavior
    {
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            var plantillaCompensacion = NominaTrabajador.PlantillaNominaPercepciones
                                        .FirstOrDefault(x => x.Percepciones_ctPercepcion.Percepcion == "COMPENSACION GARANTIZADA");

            if (plantillaCompensacion != null)
            {
                var Categoria = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.FirstOrDefault(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria);

                var percepcion = new Nova.Models.Nomina.PercepcionesNominaTrabajador();
                // As with the refunds, a missing DIASLABORADOS variable counts as zero.
                var diaslaborados = NominaTrabajador.ListaVariablesNominaTrabajador
                                    .FirstOrDefault(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "DIASLABORADOS")?.Importe ?? 0;

                percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                percepcion.IdNomina = NominaTrabajador.IdNomina;
                percepcion.IdPlantillaNominaPercepcion = plantillaCompensacion.IdPlantillaNominaPercepcion;
                percepcion.EsGrabable = plantillaCompensacion.Percepciones_ctPercepcion.EsGravable;

                // Resolves the template entry again by the id just copied from
                // plantillaCompensacion, and takes the catalogue id and display name from it.
                var plantillaPercepcion = NominaTrabajador.PlantillaNominaPercepciones
                                        .FirstOrDefault(x => x.IdPlantillaNominaPercepcion == percepcion.IdPlantillaNominaPercepcion);
                percepcion.IdPercepcion = plantillaPercepcion.IdPercepcion;
                percepcion.Percepcion = plantillaPercepcion.Percepciones_ctPercepcion.Percepcion;

                var relacionConvenio = NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral;
                // Matching is a case-sensitive substring test. Trusted and middle-management
                // relations use a factor of 8, and all others use 7. For example, a cost of 10.00
                // over 15 payroll days gives 10*8*15 = 1200 outside a per-worker recalculation,
                // while another relation with 14 days worked gives 10*7*14 = 980.
                if (relacionConvenio.Contains("CONFIANZA") || relacionConvenio.Contains("MANDO MEDIO"))
                {
                    // A per-worker recalculation counts days actually worked rather than the
                    // payroll's nominal days.
                    if (NominaTrabajador.EsRecalculoPorTrabajador)
                        percepcion.Importe = Categoria.CostoCompensacionGarantizada * 8 * diaslaborados;
                    else
                        percepcion.Importe = Categoria.CostoCompensacionGarantizada * 8 * (decimal)NominaTrabajador.DiasNomina;
                }
                else
                {
                    percepcion.Importe = Categoria.CostoCompensacionGarantizada * 7 * diaslaborados;
                }

                // Math.Round on a decimal with no mode rounds halves to even, so 12.345 becomes
                // 12.34.
                percepcion.Importe = Math.Round(percepcion.Importe, 2);
                percepcion.Tipo = "NORMAL";
                percepcion.EsVariable = plantillaCompensacion.Percepciones_ctPercepcion.EsVariable.Value;
                percepcion.EsPrevisionSocial = plantillaCompensacion.Percepciones_ctPercepcion.EsPrevisionSocial;

                // A zero amount, for example a non-trusted relation with no DIASLABORADOS
                // variable, adds no line.
                if (percepcion.Importe > 0)
                    NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion);
            }
        }
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste) => Calcular(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
    }
}
