using Nova.Libraries;
using Nova.Models.Nomina;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Percepciones
{
    /// <summary>
    /// Se calculan todos los dias del mes indpendientemente de dias habiles y dias trabajados
    /// El pago se hace despues de los 6 meses de antiguedad
    /// si son gemelos se pagan los dos
    /// si un trabajador entro a media nomina se calcula el dia a dia
    /// </summary>
    public class Guarderia : IPercepcionBehavior
    {
        /// <summary>
        /// Entry point for the child-care benefit. It does nothing unless the payroll template has
        /// a "GUARDERIA" perception and the worker has a granted "GUARDERIA" perception. When both
        /// exist, it may add up to two payroll lines: the daily-share benefit and an "AJUSTE" line
        /// for back days.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador,string per = null)
        {
            // se revisa si ese trabajador en la nomina tiene percepcion de guarderia
            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GUARDERIA").FirstOrDefault() is null)
            {
                
            }else
            {
                
// se revisa si ese trabajador cumplio debidamente los 6 meses o bien tiene falta injustificada
            Percepciones_stPercepcionesConcedidas percepcion = NominaTrabajador.PercepcionesConcedidas.Where(z => z.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador && z.Percepciones_ctPercepcion.Percepcion == "GUARDERIA").FirstOrDefault();
            if (percepcion != null)
            {
                // se crea la percepcion, pero por ahora queda en importe cero
                Nova.Models.Nomina.PercepcionesNominaTrabajador percepcionNomina = new Nova.Models.Nomina.PercepcionesNominaTrabajador();
                // The cast truncates any fraction of DIASLABORADOS. This value is the divisor of
                // the back-day adjustment, so a missing variable or a zero here stops the
                // calculation before or at that division.
                int baseCalculo = (int)NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.Concepto == "DIASLABORADOS" && s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault().Importe;

                //esta variable cambia el concepto en el recibo de nomina
                List<Kardex_stDatosFamiliares> familiaresHijos = HijosGuarderia(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
                string concepto = "";
                bool siagregopercepcion = false;
                decimal ajuste = 0;
                decimal d = 0;
                    // With no eligible children, no benefit line is added. The adjustment also
                    // stays at zero, so no adjustment line is added either.
                    if (familiaresHijos.Count() > 0)
                {
                    
                    
                    percepcionNomina.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    percepcionNomina.IdNomina = NominaTrabajador.IdNomina;
                    

                    

                    // se obtiene la plantilla de la percepcion
                    percepcionNomina.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GUARDERIA").FirstOrDefault().IdPlantillaNominaPercepcion;
                    percepcionNomina.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GUARDERIA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                    percepcionNomina.IdPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == percepcionNomina.IdPlantillaNominaPercepcion).FirstOrDefault().IdPercepcion;
                    percepcionNomina.Percepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == percepcionNomina.IdPlantillaNominaPercepcion).FirstOrDefault().Percepciones_ctPercepcion.Percepcion;


                    Percepciones_stPlantillaNominaPercepciones plantilla = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GUARDERIA").FirstOrDefault();
                    concepto = plantilla.Percepciones_ctPercepcion.Percepcion;

                        // Each child adds its own daily share. For example, with a template amount
                        // of 900, 30 payroll days and one child with 30 days, the child adds 30
                        // per day times 30, which is 900.
                        foreach (var item in familiaresHijos)
                    {
                        // The lookup matches the child's IdKardexFamiliares against
                        // IdConvenioLaboralTrabajadorCategoria, because HijosGuarderia stores the
                        // child id in that field.
                        var servicioGuarderia = NominaTrabajador.ListaVariablesNominaTrabajador.Where(a => a.IdConvenioLaboralTrabajadorCategoria == item.IdKardexFamiliares & a.Concepto == "GUARDERIAHIJOS").FirstOrDefault();
                            //se revisa si el servicio de guarderia existe, sino se asume el total de dias
                            int dias = NominaTrabajador.DiasNomina;
                            // If no day variable is found for the child, the full payroll period
                            // is paid.
                            if (servicioGuarderia != null)
                            {
                                dias = (int)servicioGuarderia.Importe;
                            }
                        decimal pagoPorDia;
                        // The template amount is divided by the payroll days, not by the days
                        // actually worked. A DiasNomina of zero would fail here.
                        pagoPorDia = (plantilla.Importe / NominaTrabajador.DiasNomina).Value;
                        //se multiplica el pago percapita por los dias del mes del trabajador
                        d = pagoPorDia * dias;
                        percepcionNomina.Importe = percepcionNomina.Importe + d;


                        //se revisa si el hijo entro antes de la fecha de inicio de nomina y se le hace un ajuste 
                        ///se calcula el  total de dias desde su fecha de ingreso hasta la fecha de inicio de nomina restandole +1 por cada mes
                        if (item.AjusteRealizado == false)
                        {
                            // The back-day adjustment applies only to children not yet adjusted
                            // and with an application date. The day count itself is measured from
                            // the later of the child's application date and the grant start.
                            if (item.FechaAplicacion != null)
                            {

                                int Mesescon31dias = 0;
                                int Diasasumar = 0;
                                int Diasextra = 0;
                                Plazas_ctCategoria Categoria = NominaTrabajador.Plazas_ctCategoria.Where(s => s.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.IdCategoria).FirstOrDefault();
                                // Los días atrasados corren desde la fecha del hijo, si es posterior a la concesión
                                DateTime inicioAjuste = item.FechaAplicacion.Value > percepcion.FechaInicio ? item.FechaAplicacion.Value : percepcion.FechaInicio;
                                // This counts calendar days from that date to the payroll start.
                                // If it is after the payroll start, the result is negative and
                                // only lowers the adjustment.
                                decimal diasAjuste = (decimal)(NominaTrabajador.Nomina_stNomina.FechaInicio - inicioAjuste).TotalDays;
                               
                                // Categories not paid on calendar days use 30-day months. For
                                // example, over a span that holds one 31-day month, the 31st is
                                // removed, and the February shortfall is added back.
                                if (!Categoria.CalcularNominaDiasCalendario)
                                {
                                    Mesescon31dias = Libraries.Meses.NumeroDeMesesCon31Dias(inicioAjuste, NominaTrabajador.Nomina_stNomina.FechaInicio);
                                    //se suman los dias que yan son de febrero
                                    Diasasumar = Meses.SumarDiasSiEsFebreroa30(inicioAjuste, NominaTrabajador.Nomina_stNomina.FechaInicio);
                                }

                                diasAjuste = diasAjuste - Mesescon31dias + Diasasumar;
                                    // The daily rate here is this child's amount divided by the
                                    // days worked. For example, d = 900 with baseCalculo = 30 and
                                    // 10 back days gives an adjustment of 300.
                                    ajuste = ajuste + ((d / baseCalculo) * diasAjuste);

                                // This variable marks the child as already adjusted. Its Importe
                                // holds the child id, not an amount.
                                Nova.Models.Nomina.VariablesNominaTrabajador dias1 = new VariablesNominaTrabajador();
                                dias1.Concepto = "ajusteguarderia";
                                dias1.Importe = item.IdKardexFamiliares;

                                dias1.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                NominaTrabajador.ListaVariablesNominaTrabajador.Add(dias1);

                            }
                        }
                    }

                    percepcionNomina.Tipo = "NORMAL"; 

                    // se obtienen las caracteristicas fiscales de la percepcion
                    percepcionNomina.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GUARDERIA").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                    percepcionNomina.TratamientoEspecialIncapacidadesSueldoIsr = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GUARDERIA").FirstOrDefault().Percepciones_ctPercepcion.TratamientoEspecialIncapacidadesSueldoIsr;

                    siagregopercepcion = true;
                }

                // se agrega la percepcion a la lista de percepciones del trabajador
                if (siagregopercepcion)
                    NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcionNomina);


                // The adjustment goes on its own "AJUSTE" line. That line carries the GUARDERIA
                // concept text, so it reads as child care on the pay slip.
                if (ajuste > 0)
                    {
                        Nova.Models.Nomina.PercepcionesNominaTrabajador percepcionNomina2 = new Nova.Models.Nomina.PercepcionesNominaTrabajador();
                        percepcionNomina2.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        percepcionNomina2.IdNomina = NominaTrabajador.Nomina_stNomina.IdNomina;
                        percepcionNomina2.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AJUSTE").FirstOrDefault().IdPlantillaNominaPercepcion;
                        percepcionNomina2.Importe = ajuste;
                        percepcionNomina2.Tipo = "NORMAL";
                        percepcionNomina2.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AJUSTE").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                        percepcionNomina2.Concepto = concepto;
                        percepcionNomina2.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AJUSTE").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                        percepcionNomina2.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AJUSTE").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcionNomina2);
                    }
            }
            }
        }
        /// <summary>
        /// Se calculan los hijos menores a 6 años solo se aceptan  3 hijos aunque sean gemelos
        /// </summary>
        private List<Kardex_stDatosFamiliares> HijosGuarderia(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
            // This selects the authorised sons and daughters of the worker and keeps at most three
            // who are under six during the period. Every child it accepts gets a GUARDERIAHIJOS
            // day variable.
            List<Kardex_stDatosFamiliares> familiarone = new List<Kardex_stDatosFamiliares>(); ;
            int idtrabajoador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;
            var familiares = NominaTrabajador.TrabajadoresVigentesKardex_stDatosFamiliares.Where(z => z.EsAutorizado && z.IdKardex == idtrabajoador && (z.Kardex_ctParentesco.Parentesco == "HIJA" || z.Kardex_ctParentesco.Parentesco == "HIJO"));
            int hijoscontador = 0;
            foreach (var item in familiares)
            {
                // dias is not used; the day count lives in dias1.Importe.
                int dias = 15;
                Nova.Models.Nomina.VariablesNominaTrabajador dias1 = new VariablesNominaTrabajador();
                dias1.Concepto = "GUARDERIAHIJOS";
                // The field named for the labour agreement holds the child id. Guarderia.Calcular
                // relies on this to match each child to its days.
                dias1.IdConvenioLaboralTrabajadorCategoria = item.IdKardexFamiliares;
                dias1.Importe = NominaTrabajador.DiasNomina;
                
                // se revisa que solo sea hasta 3 hijos menores a 6 años permitidos
                if (hijoscontador <= 2)
                {
                    DateTimeSpan diferencia = DateTimeSpan.CompareDates(item.FechaNacimiento, NominaTrabajador.Nomina_stNomina.FechaTermino);
                    // This case is a child who turns six within the period. The child is paid only
                    // from the payroll start to the day after the birthday.
                    if (DateTimeSpan.CompareDates(item.FechaNacimiento, NominaTrabajador.Nomina_stNomina.FechaInicio).Years < 6 && diferencia.Years == 6)
                    {
                        
                        DateTime CumpleaniosNomina = item.FechaNacimiento.Date.AddYears(6);
                        // For example, with a period starting on the 1st and a birthday on the
                        // 10th, this gives 10 days.
                        TimeSpan tresextra = ((CumpleaniosNomina.AddDays(1)) - NominaTrabajador.Nomina_stNomina.FechaInicio);
                        dias1.Importe = (decimal)tresextra.TotalDays;
                        // dias1 is added twice to the list, once here and once below. A lookup
                        // with FirstOrDefault still finds the same object.
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(dias1);
                        familiarone.Add(item);
                        hijoscontador++;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(dias1);

                    }
                    else if (diferencia.Years < 6)
                    {
                        
                        familiarone.Add(item);
                        hijoscontador++;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(dias1);
                    }
                }
                       
                
            }
            return familiarone;
        }

        /// <summary>
        /// This overload is not used by this behaviour. Only the string overload computes the
        /// benefit.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// This overload is not used by this behaviour either.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)
        {
            throw new NotSupportedException();
        }
    }
}
