using Nova.Models.Nomina;
using System;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Percepciones
{
    /// <summary>
    /// The teaching-staff variant pays by weekly hours times the template Porcentaje instead of a
    /// fixed amount. It also requires EsAplicaGuarderia in the labour parameters.
    /// </summary>
    public class GuarderiaBaseDocente : IPercepcionBehavior
    {
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador,string per = null)
        {
            // se revisa si ese trabajador en la nomina tiene percepcion de guarderia
            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GUARDERIA").FirstOrDefault() is null)
            {

            }
            else
            {

                // se revisa si ese trabajador cumplio debidamente los 6 meses o bien tiene falta injustificada
                Percepciones_stPercepcionesConcedidas percepcion = NominaTrabajador.PercepcionesConcedidas.Where(z => z.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador && z.Percepciones_ctPercepcion.Percepcion == "GUARDERIA").FirstOrDefault();
                if (percepcion != null)
                { 
                // se crea la percepcion, pero por ahora queda en importe cero
                Nova.Models.Nomina.PercepcionesNominaTrabajador dc = new Nova.Models.Nomina.PercepcionesNominaTrabajador();

                // Without EsAplicaGuarderia, no child lookup is done and no line is added, even
                // when the perception has been granted.
                if (NominaTrabajador.ParametrosRelacionLaboral.EsAplicaGuarderia)
                {
                    int hijos = HijosGuarderia(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
                    if (hijos > 0)
                    {
                        dc.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        dc.IdNomina = NominaTrabajador.IdNomina;
                        

                        // se obtiene la plantilla de la percepcion
                        dc.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GUARDERIA").FirstOrDefault().IdPlantillaNominaPercepcion;
                        dc.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GUARDERIA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;

                        //Se busca el calculo sobre horas y si es parte tiempo se calcula sobre artes del sueldo. Aun que ya van a venir calculadas en su totalidad.
                        int horas = (int)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasSemanaMes" && q.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                        int horasExcedentes = (int)NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "HorasExcedentes" && q.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).Select(e => e.Importe).FirstOrDefault();
                        horas = horas + horasExcedentes;
                        //se hace un ciclo para conocer el servicio de guarderia por cada hijo
                        foreach (Nova.Models.Nomina.VariablesNominaTrabajador item in NominaTrabajador.ListaVariablesNominaTrabajador.Where(q => q.Concepto == "GUARDERIAHIJOS" && q.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).ToList())
                        {
                            
                            // A child with the full payroll days gets the whole hourly amount.
                            // Partial days are handled in the else branch.
                            if (item.Importe == NominaTrabajador.DiasNomina)
                            {
                                //se calculo normal.
                                decimal operacion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GUARDERIA").FirstOrDefault().Porcentaje.Value * horas;
                                // The amount is prorated by paid days. For example, 10 per hour
                                // times 40 hours is 400; with 15 of 30 days paid, the result is
                                // 200.
                                operacion = operacion * NominaTrabajador.DiasPagados / NominaTrabajador.DiasNomina;
                                //Si es de tiempo completo se calcula de manera normal.
                                dc.Importe = dc.Importe + operacion;
                            }
                            else
                            {
                                //cuando es medio tiempo la guarderia es proporcional a los dias del mes es decir si el mes tiene 30 dias, pero la persona trabajo solo 4 dias, solo se le da la 4 parte del servicio de guarderia
                                //ya que se debe pagar la parte proporcional del hijo
                                decimal operacion = (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GUARDERIA").FirstOrDefault().Porcentaje.Value * horas) / NominaTrabajador.DiasNomina * item.Importe;
                                // For a partial child this scales twice, by the child's days and
                                // by the paid days. For example, 400 for 10 of 30 days gives
                                // 133.33, and at 15 of 30 days paid it becomes 66.67.
                                operacion = operacion * NominaTrabajador.DiasPagados / NominaTrabajador.DiasNomina;
                                dc.Importe = dc.Importe + operacion;
                            }
                        }

                        dc.Tipo = "NORMAL";

                        // se obtienen las caracteristicas fiscales de la percepcion
                        dc.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GUARDERIA").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                        dc.TratamientoEspecialIncapacidadesSueldoIsr = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GUARDERIA").FirstOrDefault().Percepciones_ctPercepcion.TratamientoEspecialIncapacidadesSueldoIsr;

                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(dc);
                    }
                }
            }
            }
        }
        /// <summary>
        /// Se calculan los hijos menores a 6 años solo se aceptan  3 hijos aunque sean gemelos
        /// </summary>
        private int HijosGuarderia(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
            // This returns only a count. The day variables it adds to the payroll list are what
            // the caller actually reads.
            int idtrabajoador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;
            var familiares = NominaTrabajador.TrabajadoresVigentesKardex_stDatosFamiliares.Where(x => x.IdKardex == idtrabajoador && x.EsAutorizado && (x.Kardex_ctParentesco.Parentesco == "HIJA" || x.Kardex_ctParentesco.Parentesco == "HIJO")).ToList();
            int hijoscontador = 0;
            foreach (var item in familiares)
            {
                // dias is not used.
                int dias = 15;
                Nova.Models.Nomina.VariablesNominaTrabajador dias1 = new VariablesNominaTrabajador();
                dias1.Concepto = "GUARDERIAHIJOS";
                // Unlike Guarderia, the key stored here is the worker's category id, because the
                // caller filters on that id.
                dias1.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                dias1.Importe = NominaTrabajador.DiasNomina;

                // se revisa que solo sea hasta 3 hijos menores a 6 años permitidos
                if (hijoscontador <= 2)
                {
                    DateTimeSpan diferencia = DateTimeSpan.CompareDates(item.FechaNacimiento, NominaTrabajador.Nomina_stNomina.FechaTermino);
                    // A child who turns six during the period is paid up to the day after the
                    // birthday. This uses the same date arithmetic as Guarderia.
                    if (DateTimeSpan.CompareDates(item.FechaNacimiento, NominaTrabajador.Nomina_stNomina.FechaInicio).Years < 6 && diferencia.Years == 6)
                    {
                        // A 29 February birthday falls on 28 February in a year that is not a
                        // leap year.
                        DateTime CumpleaniosNomina = item.FechaNacimiento.Date.AddYears(6);
                        TimeSpan tresextra = ((CumpleaniosNomina.AddDays(1)) - NominaTrabajador.Nomina_stNomina.FechaInicio);
                        dias1.Importe = (decimal)tresextra.TotalDays;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(dias1);
                        hijoscontador++;
                    }
                    else if (diferencia.Years < 6)
                    {
                        hijoscontador++;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(dias1);
                    }
                }
            }
            
            return hijoscontador;
        }
        /// <summary>
        /// This overload is not used by this variant.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// This overload is not used by this variant either.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)
        {
            throw new NotSupportedException();
        }
    }
}
