/*
 * Computes the general-illness sick-leave deduction for one worker's labour agreement in a payroll
 * run. Calcular selects the worker's unapplied general-illness incidences whose application date
 * equals the payroll start, and counts how many days of each fall in the pay period, capped at 15.
 * It splits those days into up to three full-pay days and the remaining accumulated days, counting
 * full-pay days already logged on the incidence and, for follow-on leaves, on its parent chain.
 * Each split is saved at once to the incidence's calculation row through GuardaDiasPago. The
 * summed accumulated days then become a payroll variable and a printable deduction of 60% of the
 * daily pay per accumulated day.
 */
using Nova.Models;
using Nova.Models.Nomina;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Deducciones
{
    /// <summary>
    /// Implements IDeduccionBehavior and keeps no fields, so each call works only from its
    /// arguments and the database.
    /// </summary>
    public class EnfermedadGeneralContrato : IDeduccionBehavior
    {
        /// <summary>
        /// Results are appended to NominaTrabajador's variable and deduction lists. Nothing is
        /// added when no deduction template is named "ENFERMEDAD GENERAL" or no incidence matches,
        /// and SingleOrDefault throws if two templates carry that name.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
            // This context serves only the reads of earlier calculation rows and of the parent
            // chain; the writes go through a separate context in GuardaDiasPago.
            bdNovaEntities _NovaEntities = new bdNovaEntities();

            //Obtiene la Plantilla de Deducciones "ENFERMEDAD GENERAL" 
            //Si nomina.PlantillaNominaDeduccion es null no continua con el proceso
            if (NominaTrabajador.PlantillaNominaDeducciones.Where(z => z.Deducciones_ctDeduccion.Deduccion == "ENFERMEDAD GENERAL").SingleOrDefault() != null)
            {
                //Obtiene todas las incapacidades del trabajador aplican por enfermedad en general

                List<IncidenciaPermiso_stIncidenciaTrabajador> ListaIncidenciasEnfermadGeneral = NominaTrabajador.IncidenciasTrabajadores
                    .Where(i => i.Convenios_stConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria.Equals(ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria)
                        && i.Catalogos_ctTipoIncidencia.Incidencia == "INCAPACIDAD POR ENFERMEDAD GENERAL"
                        && i.FechaAplicacionIncapacidad == NominaTrabajador.Nomina_stNomina.FechaInicio && i.EsAplicada == false).OrderBy(j => j.FechaInicio).ToList();

                //Si la lista de incidencias es mayor a 0 se continua el proceso
                if (ListaIncidenciasEnfermadGeneral.Count > 0)
                {
                    //Inicializa Varibales
                    int DiasAcumuladosTotal = 0;
                    String CadenaQuincena = NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes;
                    // Only perceptions tied to this agreement are summed, so a worker with several
                    // agreements gets a separate deduction for each.
                    decimal PercepcionTotal = NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).Sum(f => f.Importe);
                    // The divisor is a fixed 15 whatever the period's length, e.g. 4500 in
                    // perceptions gives a daily pay of 300.
                    decimal PercepcionDiaria = PercepcionTotal / 15;
                    decimal percepcionActualTotal = PercepcionTotal - NominaTrabajador.ListaDeduccionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).Sum(f => f.Importe);
                    // Incidences run in FechaInicio order, and each one's saved counts are
                    // committed before the next iteration queries the database. A later leave
                    // whose chain includes an earlier one from this run therefore sees the new
                    // counts.
                    foreach (var incidencia in ListaIncidenciasEnfermadGeneral)
                    {
                        int DiasTomados = 0;
                        int DiasAcumuladas = 0;
                        int DiasProcesar = 0;
                        int DiasProcesarTotales = 0;

                        //obtiene los dias de la incapacidad que se han tomado anteriormente
                        if (incidencia.EsSubsecuente)
                        {
                            // A follow-on leave reads the full-pay days already logged on itself
                            // and on every earlier leave of its chain, so the first three days are
                            // shared across the whole chain and not restarted with each extension.
                            DiasTomados = _NovaEntities.Nomina_IncidenciaPermisoCalculo.Where(z => z.IdIncidenciaTrabajador == incidencia.IdIncidenciaTrabajador).Select(z => z.DiasPagados100).Sum();
                            // Se sube por la cadena hasta la incapacidad inicial
                            long? idPadre = incidencia.IdIncidenciaTrabajadorPadre;
                            // The walk ends when a leave has no parent, or when the parent id is
                            // not found and FirstOrDefault yields null.
                            while (idPadre != null)
                            {
                                DiasTomados += _NovaEntities.Nomina_IncidenciaPermisoCalculo.Where(z => z.IdIncidenciaTrabajador == idPadre).Select(z => z.DiasPagados100).Sum();
                                idPadre = _NovaEntities.IncidenciaPermiso_stIncidenciaTrabajador.Where(i => i.IdIncidenciaTrabajador == idPadre).Select(i => i.IdIncidenciaTrabajadorPadre).FirstOrDefault();
                            }
                        }
                        else
                        {
                            // A first leave starts counting from its own row only, so a new
                            // illness gets a fresh set of full-pay days.
                            DiasTomados = _NovaEntities.Nomina_IncidenciaPermisoCalculo.Where(z => z.IdIncidenciaTrabajador == incidencia.IdIncidenciaTrabajador).Select(z => z.DiasPagados100).Sum();
                        }

                        //Compara si las fechas salen del rango de la quincena a procesar
                        //Si es una incapcidad con mas de 15 dias tomara el resto de la quincena correspondiente a los dias.
                        if (EsUnaQna(incidencia.FechaInicio, incidencia.FechaTermino.Value, NominaTrabajador))
                        {
                            //Si la FechaInicio de la incapacidad es mayor a la FechaInicio de la Nomina y la fecha de termino mayor a la de la Nomina
                            if (NominaTrabajador.Nomina.FechaInicio < incidencia.FechaInicio && NominaTrabajador.Nomina.FechaTermino < incidencia.FechaTermino)
                            {
                                // Leave starting inside the period and running past its end, e.g.
                                // period 1–15 and leave 10–20: 15 − 10 + 1 = 6 days.
                                DiasProcesarTotales = (NominaTrabajador.Nomina.FechaTermino - incidencia.FechaInicio).Days + 1;
                            }
                            else
                                //Si la FechaInicio de la incapacidad es menor a la FechaInicio de la Nomina y la fecha de termino menor a la de la Nomina 
                                if (NominaTrabajador.Nomina.FechaInicio > incidencia.FechaInicio && NominaTrabajador.Nomina.FechaTermino > incidencia.FechaTermino)
                            {
                                // Leave that began before the period and ends inside it, e.g.
                                // leave 28 to 5 in a period 1–15: 5 − 1 + 1 = 5 days.
                                DiasProcesarTotales = (incidencia.FechaTermino.Value - NominaTrabajador.Nomina.FechaInicio).Days + 1;
                            }
                            else
                            {
                                // Leave covering the whole period, including one that starts on
                                // the period's first day or ends on its last, counts every day of
                                // the period.
                                DiasProcesarTotales = (NominaTrabajador.Nomina.FechaTermino - NominaTrabajador.Nomina.FechaInicio).Days + 1;
                            }
                        }
                        else
                        {
                            // Leave lying fully inside the period counts all of its own days.
                            // FechaTermino.Value throws if the incidence has no end date.
                            DiasProcesarTotales = (incidencia.FechaTermino.Value - incidencia.FechaInicio).Days + 1;
                        }

                        //Si se encuentran los 15 dias en la incapacidad solo se procesan 15 dias
                        if (DiasProcesarTotales > 15)
                        {
                            // Caps the count at 15 days, matching the 15-day divisor used for the
                            // daily pay.
                            DiasProcesarTotales = 15;
                        }

                        //Asigna los dias que tomaria procesar
                        switch (DiasTomados)
                        {
                            // No full-pay days used yet: up to three are paid in full and the rest
                            // accumulate, e.g. 10 days gives 3 full and 7 accumulated.
                            case 0:
                                if (DiasProcesarTotales > 3)
                                {
                                    DiasProcesar = 3;
                                    DiasAcumuladas = DiasProcesarTotales - 3;
                                }
                                else
                                {
                                    DiasProcesar = DiasProcesarTotales;
                                    DiasAcumuladas = 0;
                                }
                                break;
                            // One full-pay day already used: up to two more are paid in full, e.g.
                            // 10 days gives 2 full and 8 accumulated.
                            case 1:
                                if (DiasProcesarTotales > 2)
                                {
                                    DiasProcesar = 2;
                                    DiasAcumuladas = DiasProcesarTotales - 2;
                                }
                                else
                                {
                                    DiasProcesar = DiasProcesarTotales;
                                    DiasAcumuladas = 0;
                                }
                                break;
                            // Two full-pay days already used: one more is paid in full and the
                            // rest accumulate, e.g. 10 days gives 1 full and 9 accumulated.
                            case 2:
                                if (DiasProcesarTotales == 1)
                                {
                                    DiasProcesar = 1;
                                    DiasAcumuladas = 0;
                                }
                                else
                                {
                                    DiasProcesar = 1;
                                    DiasAcumuladas = DiasProcesarTotales - 1;
                                }
                                break;

                            // Full-pay days are used up, so every day in the period accumulates. A
                            // total above three matches no case and leaves both counts at zero.
                            case 3:
                                DiasProcesar = 0;
                                DiasAcumuladas = DiasProcesarTotales;
                                break;
                        }

                        // Only accumulated days feed the deduction; full-pay days are recorded but
                        // never deducted.
                        DiasAcumuladosTotal += DiasAcumuladas;

                        // Passes the total days, the full-pay days and the accumulated days in
                        // that order, matching GuardaDiasPago's da, dp100 and dp40.
                        GuardaDiasPago(incidencia.IdIncidenciaTrabajador, DiasProcesar+DiasAcumuladas, DiasProcesar, DiasAcumuladas, NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes, NominaTrabajador.Nomina.Año, PercepcionDiaria);

                    }
                    //Genera la variable de la nomina para calcular el importe correspondiente a cada convenio del individuo.
                    Nomina.VariablesNominaTrabajador variableNomina = new Nomina.VariablesNominaTrabajador();
                    variableNomina.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    variableNomina.Concepto = "ENFERMEDAD GENERAL";
                    // Here Importe holds a day count, not a money amount.
                    variableNomina.Importe = DiasAcumuladosTotal;

                    NominaTrabajador.ListaVariablesNominaTrabajador.Add(variableNomina);

                    Nomina.DeduccionesNominaTrabajador deduccionNomina = new Nomina.DeduccionesNominaTrabajador();
                    deduccionNomina.EsImprimibleRecibo = true;
                    deduccionNomina.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    deduccionNomina.IdNomina = NominaTrabajador.Nomina.IdNomina;
                    // Looks up the same template checked at the start, so it is found here.
                    deduccionNomina.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(z => z.Deducciones_ctDeduccion.Deduccion == "ENFERMEDAD GENERAL").SingleOrDefault().IdPlantillaNominaDeduccion;
                    // Deducts 60% of the daily pay per accumulated day, e.g. 7 days × 300 × 0.6 =
                    // 1260.
                    deduccionNomina.Importe = DiasAcumuladosTotal * PercepcionDiaria * 0.6M;

                    NominaTrabajador.ListaDeduccionesTrabajadores.Add(deduccionNomina);
                }

            }

        }

        private Boolean EsUnaQna(DateTime FechaIncial, DateTime FechaFinal, Nomina_stNominaTrabajador NominaTrabajador)
        {
            // Returns false when the leave lies entirely within the payroll period and true when
            // it starts before or ends after it.
            if (FechaIncial >= NominaTrabajador.Nomina.FechaInicio && FechaFinal <= NominaTrabajador.Nomina.FechaTermino)
                return false;
            else
                return true;
        }

        private Int32 DiasIncidenciaQuincena(DateTime FechaIncial, DateTime FechaFinal, Nomina_stNominaTrabajador NominaTrabajador)
        {
            Int32 DiasIncidencia = 0;
            if ((FechaIncial >= NominaTrabajador.Nomina.FechaInicio && FechaFinal <= NominaTrabajador.Nomina.FechaTermino) ||
                (FechaIncial <= NominaTrabajador.Nomina.FechaInicio && FechaFinal >= NominaTrabajador.Nomina.FechaInicio)
                    || FechaIncial <= NominaTrabajador.Nomina.FechaInicio && FechaIncial <= NominaTrabajador.Nomina.FechaInicio
                )
            {
                DiasIncidencia = (FechaFinal - FechaIncial).Days + 1;
                return DiasIncidencia;
            }
            else if (FechaIncial <= NominaTrabajador.Nomina.FechaTermino && FechaFinal >= NominaTrabajador.Nomina.FechaTermino)
            {
                DiasIncidencia = (FechaIncial - NominaTrabajador.Nomina.FechaTermino).Days + 1;
                return DiasIncidencia;
            }
            else
            {
                DiasIncidencia = (NominaTrabajador.Nomina.FechaTermino - FechaIncial).Days + 1;
                return DiasIncidencia;
            }
        }

        /// <summary>
        /// Overwrites the incidence's calculation row with this period's counts, replacing any
        /// earlier values instead of adding to them, and saves at once through its own context.
        /// </summary>
        private void GuardaDiasPago(long IdIT, Int32 da, Int32 dp100, Int32 dp40, String quincenames, Int16 año, decimal percepciondiaria)
        {
            bdNovaEntities _NovaEntities = new bdNovaEntities();
            Nomina_IncidenciaPermisoCalculo _IncidenciaCalculo = new Nomina_IncidenciaPermisoCalculo();

            // Takes the first calculation row for the incidence, so a row must already exist for
            // the update to apply.
            _IncidenciaCalculo = _NovaEntities.Nomina_IncidenciaPermisoCalculo.Where(a => a.IdIncidenciaTrabajador == IdIT).FirstOrDefault();


            // A negative full-pay count aborts the payroll calculation before any field is changed
            // or saved.
            if (dp100 < 0)
            {
                throw new Exception(String.Format("Existe un error al procesar al enfermedad genelar para el convenio: {0}", IdIT));
            }
            _IncidenciaCalculo.IdIncidenciaTrabajador = IdIT;
            _IncidenciaCalculo.DiasAcumulados = da;
            _IncidenciaCalculo.DiasPagados100 = dp100;
            _IncidenciaCalculo.DiasPagados40 = dp40;
            _IncidenciaCalculo.PercepcionDiaria = percepciondiaria;
            _IncidenciaCalculo.QuincenaMes = quincenames;
            _IncidenciaCalculo.Año = año;
            try
            {
                // The entity was loaded by this same context, so marking it Modified makes
                // SaveChanges write every column of the row.
                _NovaEntities.Entry(_IncidenciaCalculo).State = System.Data.Entity.EntityState.Modified;
                _NovaEntities.SaveChanges();
            }
            catch (Exception ex)
            {
                // Rewraps the failure as a plain Exception that carries only the message, not the
                // original exception type.
                throw new Exception(ex.Message);
            }


        }

    }
}
