using Nova.Models.Calculos.Percepciones;
using Nova.Models.Nomina;
using System;
using System.Linq;

namespace Nova.Models.Calculos.Percepciones
{
    /// <summary>
    /// Strategy reached through IPercepcionBehavior; Calcular reads and writes only its arguments,
    /// so results depend solely on the worker and category passed in.
    /// </summary>
    public class HorasClub : IPercepcionBehavior
    {
        bdAriesEntities ba = new bdAriesEntities();
        /// <summary>
        /// Adds either both club percepciones or neither; nothing is added when a gate fails or no
        /// club hours are found.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador,string per =null)
        {
            //validando que tenga regitro en 'SUELDO POR JORNADA' los trabajodores que tienen jordana de trabajo.
            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO JORNADA").FirstOrDefault() != null)
            {
                
                // Contains is an ordinal, case-sensitive match, so only templates whose name holds
                // this exact uppercase text are skipped.
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("PARTES PROPORCIONALES") == false)
                {
                    int HorasDocenteMultiple = 0;
                    int HorasClubEstimadas = 0;
                    int HorasClubDias = 0;
                    // This lookup uses the worker's own category and throws ApplicationException
                    // if it is missing, even when the worker has no club hours; the amounts below
                    // are priced from a different row.
                    var costoHoraJornada = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();
                    if (costoHoraJornada == null)
                        throw new ApplicationException("No existe costo-hora-jornada para la categoría: " + ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria.ToString());
                    var horarioTrabajador = NominaTrabajador.HorariosVigenteAnteriorTrabajador;
                    var totalHorasPagoDocente = NominaTrabajador.ListaNomina_DocentesHorasPago.Where(c => c.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();

                    int DiasNominaTrabajador = NominaTrabajador.DiasNomina;

                    // A schedule takes precedence; the pre-summed pay record is read only when
                    // TieneHorario is false.
                    if (horarioTrabajador.TieneHorario == true)
                    {
                        if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado == false)
                        {
                            foreach (var item in horarioTrabajador.NominaHorariosDocentesDetalle)
                            {
                                if (item.TipoHoras == "HORAS CLUB")
                                {
                                    // FechaFinalPago is nullable, and a lifted comparison with
                                    // null is false, so items without an end date, or ending on or
                                    // before the period start, add no club hours.
                                    if (NominaTrabajador.Nomina_stNomina.FechaInicio < item.FechaFinalPago)
                                    {
                                        // Reset for every item so a shortened count from an
                                        // earlier item does not carry over to one that runs past
                                        // the period end.
                                        DiasNominaTrabajador = NominaTrabajador.DiasNomina;
                                        if (item.FechaFinalPago < NominaTrabajador.Nomina_stNomina.FechaTermino)
                                        {
                                            // Inclusive day count: an item ending on the fourth
                                            // day of a period starting on the first gives 3 + 1 =
                                            // 4 days. Each club item is prorated by its own
                                            // day count.
                                            DiasNominaTrabajador = Convert.ToInt32((item.FechaFinalPago.Value - NominaTrabajador.Nomina_stNomina.FechaInicio).TotalDays) + 1;
                                        }
                                        // HorasClubEstimadas is only the plain hour count that
                                        // gates the amounts. HorasClubDias weights hours by days:
                                        // 4 hours ending on day 10 plus 2 full-period hours in a
                                        // 15-day period give 4*10 + 2*15 = 70.
                                        HorasClubEstimadas += item.Horas.Value;
                                        HorasClubDias += item.Horas.Value * DiasNominaTrabajador;
                                    }
                                }
                                else
                                {
                                    // Any TipoHoras other than HORAS CLUB counts toward
                                    // HorasDocenteMultiple, not the club totals.
                                    HorasDocenteMultiple += item.Horas.Value;
                                }
                            }
                        }
                        else
                        {
                            // Homologated categories apply the same per-item rules as the branch
                            // above.
                            foreach (var item in horarioTrabajador.NominaHorariosDocentesDetalle)
                            {
                                if (item.TipoHoras == "HORAS CLUB")
                                {
                                    if (NominaTrabajador.Nomina_stNomina.FechaInicio < item.FechaFinalPago)
                                    {
                                        DiasNominaTrabajador = NominaTrabajador.DiasNomina;
                                        if (item.FechaFinalPago < NominaTrabajador.Nomina_stNomina.FechaTermino)
                                        {
                                            DiasNominaTrabajador = Convert.ToInt32((item.FechaFinalPago.Value - NominaTrabajador.Nomina_stNomina.FechaInicio).TotalDays) + 1;
                                        }
                                        HorasClubEstimadas += item.Horas.Value;
                                        HorasClubDias += item.Horas.Value * DiasNominaTrabajador;
                                    }
                                }
                                else
                                {
                                    HorasDocenteMultiple += item.Horas.Value;
                                }
                            }
                        }
                        
                    }
                    else
                    {
                        // Without a schedule every club hour covers the whole period, so the later
                        // division by DiasNomina cancels and each amount reduces to rate * hours *
                        // 2. With no record for this convenio category all totals stay zero and
                        // nothing is added.
                        if (totalHorasPagoDocente != null)
                        {
                            HorasDocenteMultiple = totalHorasPagoDocente.TotalHorasPago.Value;
                            HorasClubEstimadas = totalHorasPagoDocente.HorasClub;
                            HorasClubDias = HorasClubEstimadas * DiasNominaTrabajador;
                        }
                    } 
                    if (HorasClubEstimadas > 0)
                    {

                        var costoHoraJornadaConcepto = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.Plazas_ctCategoria.Categoria == "PROF. CECYT I").FirstOrDefault();
                        PercepcionesNominaTrabajador pnt = new PercepcionesNominaTrabajador();//Sueldo Horas Club
                        pnt.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        pnt.IdNomina = NominaTrabajador.IdNomina;
                        // The earlier gate checks only SUELDO JORNADA; a template without SUELDO
                        // HORAS CLUB makes this FirstOrDefault return null and throws here.
                        pnt.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO HORAS CLUB").FirstOrDefault().IdPlantillaNominaPercepcion;
                        pnt.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO HORAS CLUB").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                        pnt.Tipo = "NORMAL";
                        // Worked example: CostoPorHora 100, 4 club hours, DiasNomina 15, truncated
                        // days 10 gives 100*4*2/15*10 = 533.33. The factor 2 and divisor
                        // DiasNomina come from the code as is; when no club item ends inside the
                        // period, every item uses DiasNomina and the proration cancels
                        // out. A DiasNomina of zero throws DivideByZeroException.
                        pnt.Importe = (costoHoraJornadaConcepto.CostoPorHora * HorasClubDias) * (decimal)2 / (decimal)NominaTrabajador.DiasNomina;
                        pnt.EsVariable= NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO HORAS CLUB").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                        pnt.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUELDO HORAS CLUB").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                        // Added whenever club hours exist, with no check that the amount is
                        // positive.
                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(pnt);



                        // The second entry uses the same weighted hours and formula, so both
                        // amounts are prorated identically.
                        PercepcionesNominaTrabajador pnt1 = new PercepcionesNominaTrabajador();//Ayuda Material Docente Horas Club
                        pnt1.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        pnt1.IdNomina = NominaTrabajador.IdNomina;
                        // Requires AYUDA PARA MATERIAL DIDÁCTICO HORAS CLUB in the template;
                        // otherwise this throws after the salary entry has already been added.
                        pnt1.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA MATERIAL DIDÁCTICO HORAS CLUB").FirstOrDefault().IdPlantillaNominaPercepcion;
                        pnt1.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA MATERIAL DIDÁCTICO HORAS CLUB").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                        pnt1.Tipo = "NORMAL";
                        pnt1.Importe = (costoHoraJornadaConcepto.CostoMaterialDidactico * HorasClubDias) * (decimal)2 / (decimal)NominaTrabajador.DiasNomina;
                        pnt1.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA MATERIAL DIDÁCTICO HORAS CLUB").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                        pnt1.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA MATERIAL DIDÁCTICO HORAS CLUB").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(pnt1);
                    }
                }
             }
           


        }
        /// <summary>
        /// Interface entry point; Ajuste is not passed on, so adjustment runs compute exactly like
        /// normal runs.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste) => Calcular(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
    }
}
