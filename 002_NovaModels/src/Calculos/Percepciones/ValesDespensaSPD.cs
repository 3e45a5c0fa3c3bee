/*
 * Adds the food-voucher perception only for the two listed worker ids, which are the ids
 * ValesDespensa leaves out. It requires a VACACIONES-style gate on the template: a VALES DE
 * DESPENSA entry marked to calculate. The amount is the category's voucher cost times 7 times the
 * DIASLABORADOS variable, and the entry is appended to the worker payroll's perception list.
 */
using System;
using System.Linq;
using Nova.Libraries;
using Nova.Models.Nomina;
using System.Web.UI;

namespace Nova.Models.Calculos.Percepciones
{
    public class ValesDespensaSpd : IPercepcionBehavior
    {
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            // This is the inverse of the check in ValesDespensa: only these two workers pass.
            int[] trabajadores = { 3247, 3480 };
            if (trabajadores.Contains(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador))
            {

                if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA").FirstOrDefault() != null)
                {
                    var Calcular = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA").FirstOrDefault();
                    if (Calcular.Calcular)
                    {
                        bool pasa = true;
                        if (pasa)
                        {
                            // Here the cost row for the assignment's category is fetched only
                            // after the template and Calcular checks pass.
                            var CostoHoraJornada = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();

                            var percepcion = new PercepcionesNominaTrabajador();
                            // Days worked are the DIASLABORADOS variable recorded for this
                            // convention-category, taking the first match.
                            var dias = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "DIASLABORADOS").FirstOrDefault().Importe;
                            percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            percepcion.IdNomina = NominaTrabajador.IdNomina;
                            percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA").FirstOrDefault().IdPlantillaNominaPercepcion;
                            percepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                            // Same formula as ValesDespensa: cost × 7 × days worked.
                            percepcion.IdPercepcion = Calcular.Percepciones_ctPercepcion.IdPercepcion;
                            // The id and name come directly from the template entry already held
                            // in Calcular, not from a second lookup by template id.
                            percepcion.Percepcion = Calcular.Percepciones_ctPercepcion.Percepcion;
                            // For example, a cost of 12.5 and 14 days worked gives 12.5 × 7 × 14 =
                            // 1225.
                            percepcion.Importe = CostoHoraJornada.CostoValesDespensa * 7 * dias;
                            percepcion.Tipo = "NORMAL";
                            percepcion.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                            percepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                            NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Empty; only the first Calcular adds vouchers.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
        }

        /// <summary>
        /// Empty overload that adds nothing.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)
        {
        }
    }
}
