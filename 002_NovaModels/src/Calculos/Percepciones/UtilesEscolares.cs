/*
 * Adds the school-supplies perception for a worker, but only in the quincena that the relation
 * parameters designate. It requires the perception in the payroll template, a matching quincena
 * and the worker's presence in the list of workers entitled to supplies. The amount is the fixed
 * Importe stored on the template entry, not a value computed here.
 */
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Percepciones
{
    public class UtilesEscolares : IPercepcionBehavior
    {
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            if ((NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ÚTILES ESCOLARES").FirstOrDefault()) != null)
            {
                // The quincena text is converted to a number and compared with QnaUtilesEscolares,
                // so any other quincena produces no entry.
                if (Nova.Libraries.ConvertToInt.ConvertToInt16(NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes) == (NominaTrabajador.ParametrosRelacionLaboral.QnaUtilesEscolares ?? default(int?)))
                {
                    // Entitlement is matched by worker id, not by contract category, and only
                    // whether a record exists matters here.
                    var totalUtiles = NominaTrabajador.TrabajadoresConUtilesEscolares.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                    if (totalUtiles != null)
                    {
                        Nova.Models.Nomina.PercepcionesNominaTrabajador utilesescolares = new Nova.Models.Nomina.PercepcionesNominaTrabajador();
                        utilesescolares.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        utilesescolares.IdNomina = NominaTrabajador.IdNomina;
                        utilesescolares.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ÚTILES ESCOLARES").FirstOrDefault().IdPlantillaNominaPercepcion;
                        utilesescolares.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ÚTILES ESCOLARES").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                        // Importe on the template entry is nullable, so .Value throws when the
                        // template stores no amount.
                        utilesescolares.Importe = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ÚTILES ESCOLARES").FirstOrDefault().Importe.Value;
                        utilesescolares.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ÚTILES ESCOLARES").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(utilesescolares);
                    }
                }
            }
        }
        /// <summary>
        /// The Ajuste flag is ignored and the same calculation runs.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste) => Calcular(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
    }
}
