/*
 * Grants the toy support perception when the worker has qualifying children, and records per-child
 * day variables as a side effect. Calcular first calls Hijos, which counts up to two authorized
 * sons or daughters who are under 12 at period end or who turn 12 within the period. Hijos appends
 * an APOYOPARAJUGUETES variable for each of them to ListaVariablesNominaTrabajador. A positive
 * count then yields one perception at the flat template amount, whatever the number of children.
 * The variables are appended even when no perception is added afterwards.
 */
using Nova.Models.Nomina;
using System;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Percepciones
{
    public class ApoyoJuguetes : IPercepcionBehavior
    {
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per=null)
        {
            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA JUGUETES").FirstOrDefault() != null)
            {
                PercepcionesNominaTrabajador percepcion = new PercepcionesNominaTrabajador();
                // Hijos runs before anything else and changes the variable list, so each call of
                // Calcular appends its child variables again.
                int hijossender1a12 = Hijos(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
                bool Agregaapoyojugutes = false;
                if (hijossender1a12 > 0)
                {
                    percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    percepcion.IdNomina = NominaTrabajador.IdNomina;
                    percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA JUGUETES").FirstOrDefault().IdPlantillaNominaPercepcion;
                    percepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA JUGUETES").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                    decimal Apoyotump = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA JUGUETES").FirstOrDefault().Importe.Value;
                    // The importe is the template amount unchanged, with no multiplier for the
                    // number of children.
                    percepcion.Importe = Apoyotump;
                    percepcion.Tipo = "NORMAL";
                    percepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA JUGUETES").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                    percepcion.TratamientoEspecialIncapacidadesSueldoIsr = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO PARA JUGUETES").FirstOrDefault().Percepciones_ctPercepcion.TratamientoEspecialIncapacidadesSueldoIsr;
                    Agregaapoyojugutes = true;
                }
                // Both conditions are needed: Importe keeps its default unless a child qualified,
                // and a template amount of zero or less is never added.
                if (Agregaapoyojugutes && percepcion.Importe > 0)
                    NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion);
            }
        }

        private int Hijos(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
            // IdK links the family records to this worker's kardex entry.
            int IdK = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;

            // Only authorized records whose relationship is exactly HIJA or HIJO count.
            var hijos = NominaTrabajador.TrabajadoresVigentesKardex_stDatosFamiliares.Where(z => z.EsAutorizado && z.IdKardex == IdK && (z.Kardex_ctParentesco.Parentesco == "HIJA" || z.Kardex_ctParentesco.Parentesco == "HIJO"));
            int tothijos = 0;
            foreach (Kardex_stDatosFamiliares dxf in hijos)
            {
                Nomina.VariablesNominaTrabajador Apoyojug = new Nomina.VariablesNominaTrabajador();
                Apoyojug.Concepto = "APOYOPARAJUGUETES";
                Apoyojug.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                // Defaults to the payroll's full day count; only a child turning 12 inside the
                // period overrides it.
                Apoyojug.Importe = (decimal)NominaTrabajador.DiasNomina;
                // The counter rises only for qualifying children. Once it reaches 2, the remaining
                // records are skipped, so at most two children are counted and given variables.
                if (tothijos <= 1)
                {

                    DateTimeSpan CompareDate = DateTimeSpan.CompareDates(dxf.FechaNacimiento, NominaTrabajador.Nomina_stNomina.FechaTermino);
                    // Catches a child whose Years value is under 12 at period start but exactly 12
                    // at period end, so the birthday falls within the period.
                    if (DateTimeSpan.CompareDates(dxf.FechaNacimiento, NominaTrabajador.Nomina_stNomina.FechaInicio).Years < 12 && CompareDate.Years == 12)
                    {
                        // Builds the birthday in the period-start year, or in the period-end year
                        // when it would fall before the start; a 29 February birthday in a
                        // non-leap year makes this constructor throw.
                        DateTime MontVer = new DateTime(NominaTrabajador.Nomina_stNomina.FechaInicio.Year, dxf.FechaNacimiento.Month, dxf.FechaNacimiento.Day);
                        if (MontVer < NominaTrabajador.Nomina_stNomina.FechaInicio.Date)
                            MontVer = new DateTime(NominaTrabajador.Nomina_stNomina.FechaTermino.Year, dxf.FechaNacimiento.Month, dxf.FechaNacimiento.Day);

                        // Counts days from period start through the birthday, inclusive. For a
                        // period from 20 December to 4 January and a birthday on 2 January,
                        // MontVer moves to the end year, and 3 January minus 20 December gives 14.
                        TimeSpan tspanuno = MontVer.AddDays(1) - NominaTrabajador.Nomina_stNomina.FechaInicio;
                        Apoyojug.Importe = (decimal)tspanuno.TotalDays;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(Apoyojug);
                        tothijos++;
                    }
                    else if (CompareDate.Years < 12)
                    {
                        // Children still under 12 at period end keep the full-period default
                        // importe.
                        tothijos++;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(Apoyojug);
                    }
                }
            }
            return tothijos;
        }
        /// <summary>
        /// The Ajuste flag is ignored and per stays null, which this class does not read.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste) => Calcular(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
    }
}
