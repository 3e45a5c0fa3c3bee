/*
 * Adds a food-voucher perception to every worker except the two ids listed, when the payroll
 * template has a VALES DE DESPENSA entry marked to calculate. The amount is the category's voucher
 * cost from the current cost-per-hour-and-shift list, times 7, times the DIASLABORADOS variable
 * recorded for the convention-category. The new entry is appended to the worker payroll's
 * perception list, and the other two overloads are empty.
 */
using System;
using System.Linq;
using Nova.Libraries;
using Nova.Models.Nomina;
using System.Web.UI;

namespace Nova.Models.Calculos.Percepciones
{
    public class ValesDespensa : IPercepcionBehavior
    {
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = "")
        {
            // ValesDespensaSpd runs only for these same two ids, so the two classes never both add
            // vouchers for one worker.
            int[] trabajadoresF = { 3480, 3247 };

            if (!trabajadoresF.Contains(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador))
            {
                if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA").FirstOrDefault() != null)
                {
                    // The cost row is matched by the category id of the current assignment and is
                    // fetched before the Calcular flag is checked.
                    var CostoHoraJornada = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();
                    var Calcular = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA").FirstOrDefault();
                    if (Calcular.Calcular)
                    {
                        bool pasa = true;
                        if (pasa)
                        {
                            var percepcion = new PercepcionesNominaTrabajador();
                            // Days worked come from the DIASLABORADOS payroll variable recorded
                            // for this convention-category, and the first match is used.
                            var dias = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "DIASLABORADOS").FirstOrDefault().Importe;
                            percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            percepcion.IdNomina = NominaTrabajador.IdNomina;
                            percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA").FirstOrDefault().IdPlantillaNominaPercepcion;
                            percepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                            // IdPercepcion and the perception name are looked up again by the
                            // template id assigned just above, so they describe the same template
                            // entry.
                            percepcion.IdPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == percepcion.IdPlantillaNominaPercepcion).FirstOrDefault().IdPercepcion;
                            percepcion.Percepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == percepcion.IdPlantillaNominaPercepcion).FirstOrDefault().Percepciones_ctPercepcion.Percepcion;
                            // For example, a voucher cost of 10 and 15 days worked gives 10 × 7 ×
                            // 15 = 1050.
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
