/*
 * Computes the academic-improvement support perception for one worker's contract category and
 * appends it to the worker's payroll perception list. An entry is produced only when the current
 * payroll's template includes the perception with Calcular set, the category is homologated and
 * the payroll's quincena is "18" or "24". Paid hours come from the worker's current-or-previous
 * schedule detail, or else from the teacher paid-hours record for this contract category. The hour
 * count picks one of three relation-parameter amounts, which is halved and recorded as a new
 * perception entry.
 */
using Nova.Models.Nomina;
using System;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Percepciones
{
    public class SuperacionAcademica : IPercepcionBehavior
    {
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            // The lookup is limited to the template of the current payroll; if nothing matches,
            // the method adds nothing.
            var superacionacademica = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNomina == NominaTrabajador.Nomina_stNomina.IdPlantillaNomina && x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA LA SUPERACIÓN ACADÉMICA").FirstOrDefault();

            if (superacionacademica != null)
            {
                if (superacionacademica.Calcular)
                {
                    int horasPago = 0;
                    int hsclub = 0;

                    // Categories that are not homologated get no entry at all.
                    if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                    {
                        if ((NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes == "18") || (NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes == "24"))
                        {
                            // A homologated category with no cost-hour-jornada record stops the
                            // whole calculation with an ApplicationException naming the category,
                            // instead of skipping this worker.
                            var costoHoraJornada = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();
                            if (costoHoraJornada == null)
                                throw new ApplicationException("No existe costo-hora-jornada para la categoría: " + ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria.ToString());

                            var HVA = NominaTrabajador.HorariosVigenteAnteriorTrabajador;

                            var dpa = NominaTrabajador.ListaNomina_DocentesHorasPago.Where(c => c.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                            // Schedule detail takes precedence: the paid-hours record is read only
                            // when the worker has no schedule. Hours typed "HORAS CLUB" are summed
                            // apart and do not count toward horasPago.
                            if (HVA.TieneHorario)
                            {
                                if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado)
                                {
                                    foreach (var item in HVA.NominaHorariosDocentesDetalle)
                                    {
                                        if (item.TipoHoras == "HORAS CLUB")
                                            hsclub += item.Horas.Value;
                                        else
                                            horasPago += item.Horas.Value;
                                    }
                                }
                                else
                                {
                                    foreach (var item in HVA.NominaHorariosDocentesDetalle)
                                    {
                                        if (item.TipoHoras == "HORAS CLUB")
                                            hsclub += item.Horas.Value;
                                        else
                                            horasPago += item.Horas.Value;
                                    }
                                }
                            }
                            else if (dpa != null)
                            {
                                // TotalHorasPago is nullable, so .Value throws when the record
                                // holds no total.
                                horasPago = dpa.TotalHorasPago.Value;
                                hsclub = dpa.HorasClub;
                            }
                            // Each band's amount is halved. For example, 25 hours falls in the
                            // 20–39 band, so a SuperacionAcademica2039 of 1000 gives 500; 19 hours
                            // uses Hasta19 and exactly 40 uses SuperacionAcademica40. With neither
                            // a schedule nor a record, horasPago stays 0 and the lowest band
                            // applies.
                            decimal importe = 0;
                            if (horasPago < 20)
                            {
                                importe = NominaTrabajador.ParametrosRelacionLaboral.SuperacionAcademicaHasta19.Value / 2;
                            }
                            else if ((horasPago >= 20) && (horasPago < 40))
                            {
                                importe = NominaTrabajador.ParametrosRelacionLaboral.SuperacionAcademica2039.Value / 2;
                            }
                            else
                            {
                                importe = NominaTrabajador.ParametrosRelacionLaboral.SuperacionAcademica40.Value / 2;
                            }




                            PercepcionesNominaTrabajador superacion = new PercepcionesNominaTrabajador();
                            superacion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            superacion.IdNomina = NominaTrabajador.IdNomina;
                            // These lookups match on the perception name alone, without the
                            // template filter used above, and take the first match for the id, the
                            // taxable flag and the social-welfare flag.
                            superacion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA LA SUPERACIÓN ACADÉMICA").FirstOrDefault().IdPlantillaNominaPercepcion;
                            superacion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA LA SUPERACIÓN ACADÉMICA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                            superacion.Importe = importe;
                            superacion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA LA SUPERACIÓN ACADÉMICA").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                            NominaTrabajador.ListaPercepcionesTrabajadores.Add(superacion);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The interface overload that takes a flag forwards to the public method, so the Ajuste
        /// value does not change the result.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste) => Calcular(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
    }
}
