/*
 * Computes the work-risk disability deduction for one worker's agreement in a payroll period.
 * Calcular acts only when the worker's deduction template holds a "RIESGO DE TRABAJO" entry. It
 * picks the earliest unapplied, unjustified work-risk disability incidence that touches the period
 * and counts its days inside the period, capped at 15. It stores that count and a daily perception
 * through GuardaDiasPago. When days were counted, it subtracts them from whatever
 * NominaTrabajador.DiasPagados already holds and appends a FALTAS variable, a RIESGO DE TRABAJO
 * variable and a matching deduction to the worker's lists.
 */
using System;
using System.Linq;

namespace Nova.Models.Calculos.Deducciones
{
    public class RiesgoTrabajo : IDeduccionBehavior
    {
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
            var db = new bdNovaEntities();

            // SingleOrDefault throws if the template lists this deduction more than once. A null
            // result means the worker has no such deduction, and the method then changes nothing.
            var riesgo = NominaTrabajador.PlantillaNominaDeducciones.Where(z => z.Deducciones_ctDeduccion.Deduccion == "RIESGO DE TRABAJO").SingleOrDefault();
            if (riesgo != null)
            {
                // Kept incidences belong to this agreement, are not yet applied, have
                // IdIncidenciaJustificacion 0, are of the work-risk disability type and overlap
                // the period in one of the listed ways. Ordering by start puts the earliest first.
                var PIRT = NominaTrabajador.IncidenciaTrabajador.Where(i => i.Convenios_stConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria
                            && i.EsAplicada == false
                            && i.IdIncidenciaJustificacion == 0
                            && i.Catalogos_ctTipoIncidencia.Incidencia == "INCAPACIDAD POR RIESGO DE TRABAJO"
                             && (
                            (NominaTrabajador.Nomina.FechaInicio > i.FechaInicio && NominaTrabajador.Nomina.FechaInicio < i.FechaTermino)
                            || (NominaTrabajador.Nomina.FechaTermino > i.FechaInicio && NominaTrabajador.Nomina.FechaInicio < i.FechaTermino)
                            || (i.FechaInicio < NominaTrabajador.Nomina.FechaInicio && i.FechaTermino >= NominaTrabajador.Nomina.FechaInicio)
                            || (i.FechaInicio >= NominaTrabajador.Nomina.FechaInicio && i.FechaInicio <= NominaTrabajador.Nomina.FechaTermino)
                            )).OrderBy(j => j.FechaInicio).ToList();
                // With IdIncidenciaContar at 1, the check at the top of the loop breaks on the
                // second pass, so only the earliest matching incidence is processed.
                long IdIncidenciaContar = 1;
                int JJ = 0;
                DateTime FF;
                string Quincena = NominaTrabajador.Nomina.IdQuincenaMes.ToString();
                var GG = NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria)
                    .Sum(f => f.Importe);
                // Daily perception is the sum of this agreement's perception amounts over 15. For
                // example, 4,500 in perceptions gives 300 a day.
                decimal DIP = GG / 15;
                foreach (var item in PIRT)
                {
                    if (JJ == IdIncidenciaContar) { break; }

                    int DiasIncapacidad1 = 0;
                    int DiasIncapacidad2 = 0;
                    int DiasIncapacidad3 = 0;
                    int DiasIncapacidad4 = 0;
                    long IdInciden = 0;
                    int cant = 0;
                    bool EXISTENTE = false;
                    int DiasIncapacidad = 0;
                    long IdIT = item.IdIncidenciaTrabajador;
                    var dbt = new bdNovaEntities();
                    // Find uses a fresh context. The incidence must exist there, or fd is null and
                    // the GuardaDiasPago call below throws.
                    var fd = dbt.IncidenciaPermiso_stIncidenciaTrabajador.Find(IdIT);
                    bool Psig = false;
                    // EsUnaQna is true when the leave is not wholly inside the period.
                    // FechaTermino.Value throws if the incidence has no end date.
                    if (EsUnaQna(item.FechaInicio, item.FechaTermino.Value, NominaTrabajador))
                    {
                        if (NominaTrabajador.Nomina.FechaInicio < item.FechaInicio && NominaTrabajador.Nomina.FechaTermino < item.FechaTermino)
                        {
                            // The leave starts inside the period and runs past its end, so the days
                            // from the leave start to the period end count. For example, a leave
                            // starting on the 10th in a period ending on the 15th gives 6 days.
                            DiasIncapacidad = ((NominaTrabajador.Nomina.FechaTermino - item.FechaInicio).Days) + 1;
                        }
                        else if (NominaTrabajador.Nomina.FechaInicio > item.FechaInicio && NominaTrabajador.Nomina.FechaTermino > item.FechaTermino)
                        {
                            // The leave began before the period and ends inside it, so days run
                            // from the period start to the leave end. For example, a period from
                            // the 1st with a leave ending on the 4th gives 4 days.
                            DiasIncapacidad = (item.FechaTermino.Value - NominaTrabajador.Nomina.FechaInicio).Days + 1;
                        }
                        else if (item.FechaInicio < NominaTrabajador.Nomina.FechaInicio)
                        {
                            // Reached when the leave began before the period and lasts at least to
                            // its end, so the whole period counts. A period from the 1st to the
                            // 15th gives 15.
                            DiasIncapacidad = ((NominaTrabajador.Nomina.FechaTermino - NominaTrabajador.Nomina.FechaInicio).Days) + 1;
                        }
                        else if (item.FechaInicio < NominaTrabajador.Nomina.FechaTermino)
                        {
                            // Reached when the leave starts on the period's first day and runs
                            // past its end. This again yields the whole period.
                            DiasIncapacidad = ((NominaTrabajador.Nomina.FechaTermino - item.FechaInicio).Days) + 1;
                        }
                    }
                    else
                    {
                        // When the leave lies wholly inside the period, every day from the leave
                        // start to the leave end counts, edges included.
                        if (item.FechaInicio >= NominaTrabajador.Nomina.FechaInicio && item.FechaTermino.Value <= NominaTrabajador.Nomina.FechaTermino)
                        {
                            DiasIncapacidad = ((item.FechaTermino.Value - item.FechaInicio).Days) + 1;
                        }
                    }

                    // At most 15 days are charged in one period.
                    if (DiasIncapacidad > 15) { DiasIncapacidad = 15; }
                    DiasIncapacidad1 = DiasIncapacidad;
                    FF = item.FechaInicio.AddDays(DiasIncapacidad1 - 1);

                    // The count is saved even when it is 0. Zero is passed for both paid-day
                    // fields, and the quincena label and year come from this payroll.
                    GuardaDiasPago(fd.IdIncidenciaTrabajador, DiasIncapacidad1, 0, 0, NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes, NominaTrabajador.Nomina.Año, DIP);

                    if (DiasIncapacidad > 0 || (Psig == true && DiasIncapacidad2 > 0))
                    {
                        if (DiasIncapacidad > 0)
                        {
                            // The counted days come off the DiasPagados already set, and no lower
                            // bound is applied here. For example, 15 paid days minus 6 leaves 9.
                            NominaTrabajador.DiasPagados = (short)(NominaTrabajador.DiasPagados - (short)DiasIncapacidad);
                            Nova.Models.Nomina.VariablesNominaTrabajador Faltas = new Nomina.VariablesNominaTrabajador();
                            Faltas.Concepto = "FALTAS";
                            Faltas.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            // This variable carries a day count, not a money amount.
                            Faltas.Importe = DiasIncapacidad;
                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(Faltas);
                        }
                        else
                        {
                            NominaTrabajador.DiasPagados = (short)(NominaTrabajador.DiasPagados - (short)(DiasIncapacidad2 % 15));
                            Nova.Models.Nomina.VariablesNominaTrabajador Faltas = new Nomina.VariablesNominaTrabajador();
                            Faltas.Concepto = "faltas";
                            Faltas.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            Faltas.Importe = NominaTrabajador.DiasPagados;
                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(Faltas);
                        }

                        // FirstOrDefault returns null when no current hourly cost matches the
                        // category. The cost then stays 0.
                        var HoraCategoria =
                               NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d =>
                                   d.IdCategoria
                                       == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();

                        decimal Faltas2 = 0;

                        // Amount is minimum daily hours times hourly cost times days. For example,
                        // 8 hours at 50 over 6 days gives 2,400.
                        if (HoraCategoria != null && DiasIncapacidad > 0)
                            Faltas2 = HoraCategoria.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo * HoraCategoria.CostoPorHora * DiasIncapacidad;
                        else if (HoraCategoria != null)
                            Faltas2 = HoraCategoria.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo * HoraCategoria.CostoPorHora * DiasIncapacidad2;

                        Nova.Models.Nomina.VariablesNominaTrabajador VariablesNomina = new Nomina.VariablesNominaTrabajador();
                        VariablesNomina.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        VariablesNomina.Concepto = "RIESGO DE TRABAJO";
                        VariablesNomina.Importe = Faltas2;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(VariablesNomina);

                        // The deduction repeats the same amount, is printed on the receipt and
                        // links to the template entry found at the start. That lookup already
                        // returned a value, so SingleOrDefault is not null here.
                        Nova.Models.Nomina.DeduccionesNominaTrabajador deduccionesNomina = new Nomina.DeduccionesNominaTrabajador();
                        deduccionesNomina.EsImprimibleRecibo = true;
                        deduccionesNomina.Importe = Faltas2;
                        deduccionesNomina.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        deduccionesNomina.IdNomina = NominaTrabajador.Nomina.IdNomina;
                        deduccionesNomina.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones
                                .Where(z => z.Deducciones_ctDeduccion.Deduccion == "RIESGO DE TRABAJO").SingleOrDefault().IdPlantillaNominaDeduccion;

                        NominaTrabajador.ListaDeduccionesTrabajadores.Add(deduccionesNomina);
                    }

                    // JJ counts processed incidences for the break at the loop top.
                    JJ = JJ + 1;
                }
            }
        }

        /// <summary>
        /// Returns false only when the range lies wholly inside the period, edges included. It
        /// returns true for any range that starts before the period or ends after it.
        /// </summary>
        private bool EsUnaQna(DateTime FechaIncial, DateTime FechaFinal, Nomina_stNominaTrabajador NominaTrabajador)
        {
            if (FechaIncial >= NominaTrabajador.Nomina.FechaInicio && FechaFinal <= NominaTrabajador.Nomina.FechaTermino)
                return false;
            return true;
        }

        private int DiasIncidenciaQuincena(DateTime FechaIncial, DateTime FechaFinal, Nomina_stNominaTrabajador NominaTrabajador)
        {
            int DiasIncapacidad = 0;

            // The third condition reduces to a start on or before the period start. So a range
            // inside the period, or one starting by the period start, returns its full length,
            // edges included; the 3rd to the 5th gives 3.
            if ((FechaIncial >= NominaTrabajador.Nomina.FechaInicio && FechaFinal <= NominaTrabajador.Nomina.FechaTermino)
                || (FechaIncial <= NominaTrabajador.Nomina.FechaInicio && FechaFinal >= NominaTrabajador.Nomina.FechaInicio)
                || (FechaIncial <= NominaTrabajador.Nomina.FechaInicio && FechaIncial <= NominaTrabajador.Nomina.FechaInicio))
            {
                DiasIncapacidad = (FechaFinal - FechaIncial).Days + 1;
                return DiasIncapacidad;
            }
            else if (FechaIncial <= NominaTrabajador.Nomina.FechaTermino && FechaFinal >= NominaTrabajador.Nomina.FechaTermino)
            {
                DiasIncapacidad = (FechaIncial - NominaTrabajador.Nomina.FechaTermino).Days + 1;
                return DiasIncapacidad;
            }
            else
            {
                DiasIncapacidad = (NominaTrabajador.Nomina.FechaTermino - FechaIncial).Days + 1;
                return DiasIncapacidad;
            }
        }

        /// <summary>
        /// Keeps one calculation row per incidence id. The first matching row has every field
        /// overwritten, or a new row is added when none exists. Changes are saved in both cases,
        /// and the context is disposed on exit.
        /// </summary>
        private void GuardaDiasPago(long IdIT, int da, int dp100, int dp40, string quincenames, short año, decimal percepciondiaria)
        {
            using (var db = new bdNovaEntities())
            {
                var calculo = db.Nomina_IncidenciaPermisoCalculo.FirstOrDefault(a => a.IdIncidenciaTrabajador == IdIT);
                if (calculo == null)
                {
                    var ipc = new Nomina_IncidenciaPermisoCalculo()
                    {
                        IdIncidenciaTrabajador = IdIT,
                        DiasAcumulados = da,
                        DiasPagados100 = dp100,
                        DiasPagados40 = dp40,
                        PercepcionDiaria = percepciondiaria,
                        QuincenaMes = quincenames,
                        Año = año,
                    };
                    db.Nomina_IncidenciaPermisoCalculo.Add(ipc);
                    db.SaveChanges();
                }
                else
                {
                    calculo.DiasAcumulados = da;
                    calculo.DiasPagados100 = dp100;
                    calculo.DiasPagados40 = dp40;
                    calculo.PercepcionDiaria = percepciondiaria;
                    calculo.QuincenaMes = quincenames;
                    calculo.Año = año;
                    db.SaveChanges();
                }
            }
        }
    }
}
