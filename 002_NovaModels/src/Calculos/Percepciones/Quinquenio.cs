/*
 * Computes a seniority bonus for a worker's category relation and, when enabled, adds it as a
 * "QUINQUENIO" line to NominaTrabajador.ListaPercepcionesTrabajadores. The amount comes from
 * ImporteQuinquenioTrabajador. It takes a salary base, either the salary lines already in that
 * list or fifteen times the truncated hourly figure, and multiplies it by a rate that grows with
 * years of service. Because the base reads existing lines, salary concepts must be calculated
 * earlier in the run for them to count. PuntualidadyAsistenciaGasto also calls
 * ImporteQuinquenioTrabajador directly.
 */
using System;
using System.Linq;
using System.Web;
using Nova.Libraries;

namespace Nova.Models.Calculos.Percepciones
{
    public class Quinquenio : IPercepcionBehavior
    {
      

        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = "")
        {

            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO").FirstOrDefault() != null)
            {
                Models.Nomina.PercepcionesNominaTrabajador percepcion = new Nomina.PercepcionesNominaTrabajador();

                // The template concept alone is not enough; the relation's EsCalcularQuinquenio
                // parameter must also be true.
                if(NominaTrabajador.ParametrosRelacionLaboral.EsCalcularQuinquenio)
                { 
                    percepcion.Importe = ImporteQuinquenioTrabajador(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
                    // For year 2024 with QuincenaMes "02", two worker ids receive fixed amounts
                    // that replace the computed one.
                    if (NominaTrabajador.Nomina_stNomina.Año == 2024 && NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes == "02")
                    {
                        if (ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador == 2018)
                            percepcion.Importe = 1140.06m;
                        if (ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador == 2830)
                            percepcion.Importe = 845.78m;
                    }
                    // A zero amount adds no line, for instance when seniority is below
                    // AñosQuinquenio.
                    if (percepcion.Importe != 0)
                    {
                        percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        percepcion.IdNomina = NominaTrabajador.IdNomina;
                        percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO").FirstOrDefault().IdPlantillaNominaPercepcion;
                        percepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                        // IdPercepcion and Percepcion are read from the template row found by the
                        // IdPlantillaNominaPercepcion just assigned.
                        percepcion.IdPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == percepcion.IdPlantillaNominaPercepcion).FirstOrDefault().IdPercepcion;
                        percepcion.Percepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == percepcion.IdPlantillaNominaPercepcion).FirstOrDefault().Percepciones_ctPercepcion.Percepcion;
                        percepcion.Tipo = "NORMAL";
                        percepcion.EsPrevisionSocial = false;
                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion);
                    }
                }
            }
        }


        /// <summary>
        /// Returns base × rate. A cost-per-hour row for the category must exist, because the
        /// FirstOrDefault result is dereferenced directly.
        /// </summary>
        public decimal ImporteQuinquenioTrabajador(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
            int IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdTrabajador;
            decimal SueldoTrabajador = 0;
            Plazas_ctCostoHoraJornada CostoPorHora = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();
           

            SueldoTrabajador = NominaTrabajador.Truncate(((decimal)CostoPorHora.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo * CostoPorHora.CostoPorHora),2);
            SueldoTrabajador = SueldoTrabajador * 15;

            // Collects the template ids whose concept name contains "SUELDO". The sum below counts
            // only lines of this same category relation, and any positive total replaces the
            // hourly-based base.
            short[] sueldopercep = NominaTrabajador.PlantillaNominaPercepciones.Where(s => s.Percepciones_ctPercepcion.Percepcion.Contains("SUELDO")).Select(x => x.IdPlantillaNominaPercepcion).ToArray();
            decimal sueldo = NominaTrabajador.ListaPercepcionesTrabajadores.Where(x => sueldopercep.Contains(x.IdPlantillaNominaPercepcion) && x.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).Sum(a => a.Importe);

            if (sueldo > 0)
            {
                SueldoTrabajador = sueldo;
            }


            decimal MultiplicadorAnio = 0;
            
            Antiguedad antiguedadTrabajador;
        
            try
            {
                antiguedadTrabajador = NominaTrabajador.QuinquenioTrabajadorAntiguedad.getAntiguedadPorTrabajador(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador);
                // The rate is zero below AñosQuinquenio years, PorcentajeQuinquenio × years up to
                // 20 years, and 0.025 × years from 21 on. With a base of 6000 and
                // PorcentajeQuinquenio 0.02, 10 years gives 6000 × 0.2 = 1200 and 25 years gives
                // 6000 × 0.625 = 3750.
                if (antiguedadTrabajador.Years >= NominaTrabajador.ParametrosRelacionLaboral.AñosQuinquenio)
                {
                    if (antiguedadTrabajador.Years < 21)
                        MultiplicadorAnio = (Convert.ToDecimal(NominaTrabajador.ParametrosRelacionLaboral.PorcentajeQuinquenio)) * (antiguedadTrabajador.Years);
                    else
                        MultiplicadorAnio = ((Decimal).025) * (antiguedadTrabajador.Years);
                }
            }catch(Exception e)
            {
                // Rethrows unchanged, so any failure of the seniority lookup reaches the caller
                // with its original stack.
                throw;
            }

            return SueldoTrabajador * MultiplicadorAnio;
        }




        /// <summary>
        /// Both remaining overloads always throw NotSupportedException; only the string overload
        /// computes.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
            throw new NotSupportedException();
        }

        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)
        {
            throw new NotSupportedException();
        }
    }
}
