/*
 * Computes the culture-and-sport support perception for one worker category in a payroll run and
 * appends it to one of the worker's payroll lists. The amount is the template amount prorated by
 * the worked-days variable over a 15-day base. With per set to "INCAPACIDADES" it reads the
 * relation-labor template and appends to ListaPercepcionesTrabajadoresCCTIMSS at most once per
 * template row and category. Otherwise it reads the payroll template and appends to
 * ListaPercepcionesTrabajadores. The interface overload that takes Ajuste ignores that flag and
 * always takes the second path.
 */
using Nova.Models.Nomina;
using System;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Percepciones
{
    public class ApoyoCulturaDeporte : IPercepcionBehavior
    {
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per=null)
        {
            // Only the exact string "INCAPACIDADES" selects this branch; null (the default) and
            // any other value fall to the else branch.
            if (per == "INCAPACIDADES")
            {
                // Worked days come from the DIASLABORADOS variable that earlier steps stored for
                // this same category id. It is read before the template check, so that variable
                // must already exist whenever this branch runs.
                decimal diastrabajados = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "DIASLABORADOS").FirstOrDefault().Importe;

                PercepcionesNominaTrabajador percepcion = new PercepcionesNominaTrabajador();
                percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                percepcion.IdNomina = NominaTrabajador.IdNomina;
                
                // Nothing is added when the relation-labor template has no row named for this
                // perception.
                if(NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA LA CULTURA Y EL DEPORTE").FirstOrDefault()!=null)
                {
                    percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA LA CULTURA Y EL DEPORTE").FirstOrDefault().IdPlantillaNominaPercepcion;
                    Decimal Apoyo = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA LA CULTURA Y EL DEPORTE").FirstOrDefault().Importe.Value;
                    // Prorates over a 15-day base: with 10 worked days and a template amount of
                    // 300, the importe is 10 * 300 / 15 = 200. No rounding is applied.
                    percepcion.Importe = (diastrabajados * Apoyo) / 15;
                    // Skips the add when the list already holds a perception for the same template
                    // row and category, so repeated calls for one category add it only once.
                    if (NominaTrabajador.ListaPercepcionesTrabajadoresCCTIMSS.Where(a => a.IdPlantillaNominaPercepcion == percepcion.IdPlantillaNominaPercepcion && a.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault() == null)
                    {

                        // Unlike the else branch, this branch leaves IdPercepcion and Percepcion
                        // unset.
                        percepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA LA CULTURA Y EL DEPORTE").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                        percepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA LA CULTURA Y EL DEPORTE").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                        percepcion.TratamientoEspecialIncapacidadesSueldoIsr = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA LA CULTURA Y EL DEPORTE").FirstOrDefault().Percepciones_ctPercepcion.TratamientoEspecialIncapacidadesSueldoIsr;
                        NominaTrabajador.ListaPercepcionesTrabajadoresCCTIMSS.Add(percepcion);
                    }
                }
            }
            else
            {
                // The regular path looks up the row in PlantillaNominaPercepciones and, with no
                // duplicate check, adds a new perception each time it runs.
                if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA LA CULTURA Y EL DEPORTE").FirstOrDefault() != null)
                {
                    decimal diastrabajados = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "DIASLABORADOS").FirstOrDefault().Importe;


                    PercepcionesNominaTrabajador percepcion = new PercepcionesNominaTrabajador();
                    percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    percepcion.IdNomina = NominaTrabajador.IdNomina;
                    percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA LA CULTURA Y EL DEPORTE").FirstOrDefault().IdPlantillaNominaPercepcion;
                    Decimal Apoyo = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA LA CULTURA Y EL DEPORTE").FirstOrDefault().Importe.Value;
                    percepcion.Importe = (diastrabajados * Apoyo) / 15;
                    // IdPercepcion and the perception name are read back through the template row
                    // id chosen above, so they describe that same first matching row.
                    percepcion.IdPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == percepcion.IdPlantillaNominaPercepcion).FirstOrDefault().IdPercepcion;
                    percepcion.Percepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == percepcion.IdPlantillaNominaPercepcion).FirstOrDefault().Percepciones_ctPercepcion.Percepcion;
                    percepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA LA CULTURA Y EL DEPORTE").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                    percepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA LA CULTURA Y EL DEPORTE").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                    percepcion.TratamientoEspecialIncapacidadesSueldoIsr = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA LA CULTURA Y EL DEPORTE").FirstOrDefault().Percepciones_ctPercepcion.TratamientoEspecialIncapacidadesSueldoIsr;
                    NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion);
                }
            }
        }
        /// <summary>
        /// The Ajuste flag is discarded and per stays null, so interface callers always get the
        /// regular branch.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste) => Calcular(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
    }
}
