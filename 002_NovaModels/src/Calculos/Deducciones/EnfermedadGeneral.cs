/*
 * Calculates the general-illness incapacity deduction for one worker category in a payroll run,
 * but only when the worker's payroll template includes the "ENFERMEDAD GENERAL" deduction. It
 * builds a salary base from the worker's perceptions and derives a daily rate from it. From
 * unapplied incapacity calculation rows it works out a new available balance at 60% of that rate
 * for the paid days. That balance is combined with any stored balance to decide the deduction
 * amount. Calculation rows are written to the database immediately through a new context. Balance
 * and day changes are only queued as VariablesNominaTrabajador entries with Concepto codes such as
 * INCIDENCIA_SALDO_UPDATE.
 */
using Nova.Models.Calculos.Percepciones;
using Nova.Models.Nomina;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace Nova.Models.Calculos.Deducciones
{
    /// <summary>
    /// Deduction strategy plugged in through IDeduccionBehavior; it keeps no state between calls,
    /// so every value below is rebuilt from the NominaTrabajador passed in.
    /// </summary>
    public class EnfermedadGeneral : IDeduccionBehavior
    {
        /// <summary>
        /// Adds at most one deduction row for the category, plus balance and day variables, to
        /// NominaTrabajador's lists; apart from the calculation-row updates it writes nothing to
        /// the database itself.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
            // Guard: without an "ENFERMEDAD GENERAL" entry in the worker's deduction template the
            // method does nothing, which also keeps the later template lookups from returning
            // null.
            if (NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "ENFERMEDAD GENERAL").FirstOrDefault() != null)
            {
                // Separate context, used for no-tracking reads of balances and calculation rows
                // and for saving the calculation rows as soon as each one is modified.
                bdNovaEntities ctx = new bdNovaEntities();
                // Text period label stamped onto every incapacity calculation row updated further
                // down.
                string quincenaMes = NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes;
                string ejercicio = NominaTrabajador.Nomina.FechaInicio.Year.ToString();
                // Perception ids whose name contains "ONOMÁSTICO" or "GUARDERIA"; they are
                // excluded from both salary sums below.
                short[] percepcionesQuitarlas = (from c in NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral
                                                 where (c.Percepciones_ctPercepcion.Percepcion.Contains("ONOMÁSTICO") || c.Percepciones_ctPercepcion.Percepcion.Contains("GUARDERIA"))
                                                 select c.IdPercepcion).ToArray();
                // Template-perception ids for food vouchers and food aid outside "PROPORCIONALES"
                // templates, counted in the base even when the perception is not EsGrabable.
                short[] contarestaspercepcione = (from s in NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral
                                                  where (!s.Nomina_ctPlantillaNomina.Plantilla.Contains("PROPORCIONALES") && (s.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA" || s.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA"))
                                                  select s.IdPlantillaNominaPercepcion).ToArray();

                decimal SueldoIntegrado = default(decimal);

                // Base salary is the Suma of this category's perceptions that are grabable,
                // voucher/aid rows or flagged TratamientoEspecialIncapacidadesSueldoIsr, minus the
                // excluded ids; for example grabable perceptions of 3000 and 1500 give 4500.
                SueldoIntegrado = NominaTrabajador.Suma(NominaTrabajador.ListaPercepcionesTrabajadores
                                              .Where(v => (v.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria)
                                              && (v.EsGrabable || contarestaspercepcione.Contains(v.IdPlantillaNominaPercepcion) || v.TratamientoEspecialIncapacidadesSueldoIsr)
                                              && (!percepcionesQuitarlas.Contains(v.IdPercepcion))).ToList());

                decimal sueldoIMSS = SueldoIntegrado;

                //Se calcula la percepcion personalizada para el trabajador
                PercepcionPersonalizada daop = new PercepcionPersonalizada();
                // The personalized, culture/sport and transport perceptions are calculated under
                // the "INCAPACIDADES" label after sueldoIMSS is fixed and before the CCT IMSS list
                // is summed.
                daop.Calcular(ConvenioLaboralTrabajadorCategoria, NominaTrabajador, "INCAPACIDADES", "GASTO ADMINISTRATIVO");
                daop.Calcular(ConvenioLaboralTrabajadorCategoria, NominaTrabajador, "INCAPACIDADES", "APOYO ZONA MARGINAL");

                ApoyoCulturaDeporte acm = new ApoyoCulturaDeporte();
                acm.Calcular(ConvenioLaboralTrabajadorCategoria, NominaTrabajador, "INCAPACIDADES");

                AyudaTransporte at = new AyudaTransporte();
                at.Calcular(ConvenioLaboralTrabajadorCategoria, NominaTrabajador, "INCAPACIDADES");

                // Adds this category's CCT IMSS perceptions, again without the excluded ids, to
                // the base used for the daily rate; sueldoIMSS is not affected.
                SueldoIntegrado += NominaTrabajador.ListaPercepcionesTrabajadoresCCTIMSS
                                                .Where(v => (v.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria))
                                                .Where(v => (!percepcionesQuitarlas.Contains(v.IdPercepcion)))
                                                .Sum(a => a.Importe);

                // Incapacity benefits reported by PrestacionesIncapacidadesSueldoIsr for this
                // category are added to the base as well.
                decimal importeIntegrable = NominaTrabajador.PrestacionesIncapacidadesSueldoIsr(ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria);
                SueldoIntegrado += importeIntegrable;

                // Oldest stored balance (by incidence start date) above zero for a general-illness
                // incapacity of this category, taken from the balances already loaded on
                // NominaTrabajador.
                Nomina_IncidenciasSaldos saldo = NominaTrabajador.Nomina_IncidenciasSaldosBd.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria &&
                                                                                                        s.IncidenciaPermiso_stIncidenciaTrabajador.Catalogos_ctTipoIncidencia.Incidencia == "INCAPACIDAD POR ENFERMEDAD GENERAL" &&
                                                                                                        s.Saldo > 0).OrderBy(s => s.IncidenciaPermiso_stIncidenciaTrabajador.FechaInicio).FirstOrDefault();
                decimal saldoDisponible = default(decimal);
                bool TrabajadorConIncapcidadActiva = false;
                bool TrabajadorConIncapcidadEnSecundaria = false;
                bool TrabajadorConIncapcidadActivaIsr = false;
                decimal saldoDatabase = default(decimal);
                long idIncidenciaPadre = 0;
                long idIncidenciaPadreSaldo = 0;
                decimal importeDeduccionPadreIncapacidad = default(decimal);

                // Worked days come from the DIASLABORADOS variable of this category;
                // FirstOrDefault().Importe requires that variable to exist, otherwise the call
                // throws.
                decimal diasLaborados = NominaTrabajador.ListaVariablesNominaTrabajador
                                                                              .Where(s => (s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "DIASLABORADOS"))
                                                                              .FirstOrDefault().Importe;

                // Cost row for the worker's category among the current ones; it supplies the
                // voucher and food-aid daily costs used only inside the incidence branch.
                Plazas_ctCostoHoraJornada costosVales = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria)
                                                                                                          .FirstOrDefault();

                if (saldo != null)
                {
                    saldoDatabase = saldo.Saldo;
                    idIncidenciaPadreSaldo = saldo.IdIncidenciaTrabajador;
                }

                decimal sueldoNominaEnfermedad = default(decimal);
                // General-illness incidences of this category whose application date equals the
                // payroll start date, ordered by start date so that index 0 is the earliest and
                // serves as the parent incidence.
                List<IncidenciaPermiso_stIncidenciaTrabajador> incidencias = NominaTrabajador.IncidenciasTrabajadores.Where(i => i.Convenios_stConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria &&
                                                                                                                             i.FechaAplicacionIncapacidad == NominaTrabajador.Nomina_stNomina.FechaInicio &&
                                                                                                                             i.Catalogos_ctTipoIncidencia.Incidencia == "INCAPACIDAD POR ENFERMEDAD GENERAL")
                                                                                                                             .OrderBy(j => j.FechaInicio)
                                                                                                                             .ToList();
                EnfermedadControl EnfermedadControl = new EnfermedadControl();

                importeDeduccionPadreIncapacidad = sueldoIMSS;

                // Balance record read directly from the database, matched on this category and
                // DiasSaldo above zero; it feeds only the day-balance variables built later.
                var saldoEnfermedadGeneralTrabajador = ctx.Nomina_IncidenciasSaldos.AsNoTracking()
                                                                              .Where(a => a.IncidenciaPermiso_stIncidenciaTrabajador.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria &&
                                                                                     (a.DiasSaldo > 0)).FirstOrDefault();

                // Only when incidences apply to this payroll is a new available balance derived;
                // otherwise saldoDisponible stays zero.
                if (incidencias.Count() > 0)
                {
                    idIncidenciaPadre = incidencias[0].IdIncidenciaTrabajador;

                    // Total paid days (100% plus 40%) over unapplied calculation rows whose
                    // incidence application date falls on the payroll start date, compared by date
                    // only; DefaultIfEmpty(0) makes an empty set sum to 0.
                    int mn = ctx.Nomina_IncidenciaPermisoCalculo.AsNoTracking().Where(a => a.IncidenciaPermiso_stIncidenciaTrabajador != null &&
                                                                                a.IncidenciaPermiso_stIncidenciaTrabajador.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria &&
                                                                                a.EsAplicada == false &&
                                                                                a.IncidenciaPermiso_stIncidenciaTrabajador.FechaAplicacionIncapacidad != null &&
                                                                                (DbFunctions.TruncateTime(a.IncidenciaPermiso_stIncidenciaTrabajador.FechaAplicacionIncapacidad) == DbFunctions.TruncateTime(NominaTrabajador.Nomina_stNomina.FechaInicio)
                                                                                )).Select(a => a.DiasPagados100 + a.DiasPagados40).DefaultIfEmpty(0).Sum();

                    sueldoNominaEnfermedad = importeDeduccionPadreIncapacidad;

                    decimal incluyeVales = importeDeduccionPadreIncapacidad;

                    // Latest food-voucher template row (highest id) outside "PROPORCIONALES"
                    // templates and marked Calcular; without it the voucher amount stays zero.
                    Percepciones_stPlantillaNominaPercepciones valesDespensa = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(s => !s.Nomina_ctPlantillaNomina.Plantilla.Contains("PROPORCIONALES") && s.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA" && s.Calcular == true)
                                                                                                    .OrderByDescending(q => q.IdPlantillaNominaPercepcion).FirstOrDefault();
                    decimal ValesDespImporteIMSS = default(decimal);
                    if (valesDespensa != null)
                    {
                        decimal ValesDespImporte = default(decimal);
                        // Voucher cost times 7 times worked days, doubled and then halved, so the
                        // IMSS part equals cost × 7 × days; e.g. cost 10 and 15 days give 2100,
                        // then 1050.
                        ValesDespImporte = (costosVales.CostoValesDespensa * 7 * diasLaborados) * 2;
                        ValesDespImporteIMSS = ValesDespImporte / 2;

                    }

                    Percepciones_stPlantillaNominaPercepciones FondoAhorro = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => !x.Nomina_ctPlantillaNomina.Plantilla.Contains("PROPORCIONALES") && x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA")
                                                                                                .FirstOrDefault();
                    decimal FondoAhorroImporteIMSS = default(decimal);
                    if (FondoAhorro != null)
                    {
                        // Food aid counts only when its template row is marked Calcular, at cost ×
                        // 7 × worked days; e.g. cost 5 and 15 days give 525.
                        if (FondoAhorro.Calcular) FondoAhorroImporteIMSS = costosVales.CostoAyudaDespensa * 7 * diasLaborados;
                    }

                    importeDeduccionPadreIncapacidad = incluyeVales;

                    // Only payroll templates whose name contains "ODES" add vouchers and food aid
                    // to the deduction amount; e.g. 4500 + 1050 + 525 = 6075.
                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("ODES"))
                    {
                        incluyeVales = incluyeVales + ValesDespImporteIMSS + FondoAhorroImporteIMSS;
                        importeDeduccionPadreIncapacidad = incluyeVales;
                    }
                    // Daily rate over a 15-day period, including vouchers and food aid for every
                    // template; e.g. (4500 + 1050 + 0) / 15 = 370.
                    decimal PercepcionDiaria = (SueldoIntegrado + ValesDespImporteIMSS + FondoAhorroImporteIMSS) / 15; //SD

                    // Day counter for the parent incidence, holding the total paid days; it is
                    // queued only when days and a parent incidence both exist.
                    VariablesNominaTrabajador vv = new VariablesNominaTrabajador();
                    vv.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    vv.Concepto = "INCIDENCIA_DIAS_IMSS";
                    vv.IdIncidenciaTrabajador = idIncidenciaPadre;
                    vv.Importe = mn;

                    int vvEntero = 0;
                    if (mn > 0 && idIncidenciaPadre > 0)
                    {
                        // Days left after this period are clamped at zero; e.g. 10 paid days with
                        // 15 worked leave 0, while 20 paid days leave 5.
                        if (mn - (int)diasLaborados < 0)
                        {
                            vvEntero = 0;
                        }
                        else
                            vvEntero = mn - (int)diasLaborados;

                        // Three day entries are queued for the parent incidence: the paid days for
                        // IMSS, the paid days for insertion, and the remaining days for the
                        // update.
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(vv);

                        VariablesNominaTrabajador vf = new VariablesNominaTrabajador();
                        vf.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        vf.Concepto = "INCIDENCIA_DIAS_SALDO_INSERT";
                        vf.IdIncidenciaTrabajador = idIncidenciaPadre;
                        vf.Importe = mn;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(vf);


                        VariablesNominaTrabajador vv2 = new VariablesNominaTrabajador();
                        vv2.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        vv2.Concepto = "INCIDENCIA_DIAS_SALDO_UPDATE";
                        vv2.IdIncidenciaTrabajador = idIncidenciaPadre;
                        vv2.Importe = vvEntero;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(vv2);
                    }

                    List<EnfermedadControl> lst1 = new List<EnfermedadControl>();

                    // For "BASE" labour relations only unapplied rows with 40% days count, and
                    // only those days; for other relations every unapplied row counts with its 40%
                    // and 100% days added together into DiasPagados40.
                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("BASE"))
                        lst1 = (from c in incidencias
                                join o in ctx.Nomina_IncidenciaPermisoCalculo on c.IdIncidenciaTrabajador equals o.IdIncidenciaTrabajador
                                where o.EsAplicada == false &&
                                      o.DiasPagados40 > 0
                                select new EnfermedadControl
                                {
                                    IdIncidenciaTrabajadorCalculo = o.IdIncidenciaTrabajadorCalculo,
                                    IdConvenioLaboralTrabajadorCategoria = c.IdConvenioLaboralTrabajadorCategoria,
                                    IdIncidenciaTrabajador = o.IdIncidenciaTrabajador,
                                    QuincenaMes = o.QuincenaMes,
                                    DiasPagados40 = o.DiasPagados40
                                }).ToList();
                    else
                    {
                        lst1 = (from c in incidencias
                                join o in ctx.Nomina_IncidenciaPermisoCalculo on c.IdIncidenciaTrabajador equals o.IdIncidenciaTrabajador
                                where o.EsAplicada == false
                                select new EnfermedadControl
                                {
                                    IdIncidenciaTrabajadorCalculo = o.IdIncidenciaTrabajadorCalculo,
                                    IdConvenioLaboralTrabajadorCategoria = c.IdConvenioLaboralTrabajadorCategoria,
                                    IdIncidenciaTrabajador = o.IdIncidenciaTrabajador,
                                    QuincenaMes = o.QuincenaMes,
                                    DiasPagados40 = o.DiasPagados40 + o.DiasPagados100
                                }).ToList();
                    }

                    // Unapplied rows with 100% days, selected separately so that they also receive
                    // the period and daily rate even when they are left out of lst1 for "BASE"
                    // relations.
                    List<EnfermedadControl> lst1t3t = (from c in incidencias
                                                       join o in ctx.Nomina_IncidenciaPermisoCalculo on c.IdIncidenciaTrabajador equals o.IdIncidenciaTrabajador
                                                       where o.EsAplicada == false && o.DiasPagados100 > 0
                                                       select new EnfermedadControl
                                                       {
                                                           IdIncidenciaTrabajadorCalculo = o.IdIncidenciaTrabajadorCalculo,
                                                           IdConvenioLaboralTrabajadorCategoria = c.IdConvenioLaboralTrabajadorCategoria,
                                                           IdIncidenciaTrabajador = o.IdIncidenciaTrabajador,
                                                           QuincenaMes = o.QuincenaMes,
                                                           DiasPagados40 = o.DiasPagados100 + o.DiasPagados40
                                                       }).ToList();

                    foreach (EnfermedadControl n in lst1t3t)
                    {
                        // Each row is reloaded through the context, stamped with period, year and
                        // daily rate, and saved at once, one SaveChanges per row.
                        Nomina_IncidenciaPermisoCalculo incidenciaCal = ctx.Nomina_IncidenciaPermisoCalculo.Find(n.IdIncidenciaTrabajadorCalculo);
                        incidenciaCal.QuincenaMes = quincenaMes;
                        // The year comes from the payroll start date, so a payroll starting in
                        // December is stamped with that year.
                        incidenciaCal.Año = Convert.ToInt16(NominaTrabajador.Nomina.FechaInicio.Year);
                        incidenciaCal.PercepcionDiaria = PercepcionDiaria;
                        ctx.Entry(incidenciaCal).State = System.Data.Entity.EntityState.Modified;
                        ctx.SaveChanges();
                    }

                    int sd100 = 0;
                    int sd40 = 0;

                    EnfermedadControl = lst1.LastOrDefault();

                    foreach (var item in lst1)
                    {
                        sd40 += item.DiasPagados40;

                        Nomina_IncidenciaPermisoCalculo incidencia = ctx.Nomina_IncidenciaPermisoCalculo.Find(item.IdIncidenciaTrabajadorCalculo);
                        incidencia.QuincenaMes = quincenaMes;
                        incidencia.Año = Convert.ToInt16(NominaTrabajador.Nomina.FechaInicio.Year);
                        incidencia.PercepcionDiaria = PercepcionDiaria;
                        ctx.Entry(incidencia).State = System.Data.Entity.EntityState.Modified;
                        ctx.SaveChanges();
                    }
                    // Outside "BASE" relations the first three days are not paid once the total
                    // exceeds three; e.g. 5 becomes 2 and 4 becomes 1, but 3 stays 3.
                    if (!NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("BASE"))
                    {
                        if (sd40 > 3)
                            sd40 -= 3;
                    }

                    // New balance is the counted days at 60% of the daily rate; e.g. 2 days × 370
                    // = 740, then 444.
                    saldoDisponible = sd40 * PercepcionDiaria;
                    saldoDisponible = saldoDisponible * (decimal)0.60;
                }

                Nova.Models.Nomina.DeduccionesNominaTrabajador deduccion;

                bool Falla = false;

                decimal saldoAjuste = default(decimal);

                // When neither a stored balance nor a new balance is above zero, no deduction is
                // made and only the day balance is carried forward, in the last branch.
                if (saldoDatabase + saldoDisponible > 0)
                {
                    // The concept label is set whenever any balance exists, while
                    // TrabajadorConIncapacipdadActiva is chosen by the comparison below.
                    NominaTrabajador.TrabajadorConIncapacipdadActivaConcepto = "INCAPACIDAD POR ENFERMEDAD GENERAL";

                    // Balance short of the deduction amount: the whole combined balance is
                    // deducted and the worker is not marked as having an active incapacity; e.g.
                    // 1000 + 444 against 4500 deducts 1444.
                    if (saldoDatabase + saldoDisponible < importeDeduccionPadreIncapacidad)
                    {
                        NominaTrabajador.TrabajadorConIncapacipdadActiva = false;

                        if (saldo != null)
                        {
                            var ajuste = saldo.Saldo - saldo.Saldo;
                            saldoAjuste = ajuste;

                            int diasSaldo = 0;
                            VariablesNominaTrabajador vv = new VariablesNominaTrabajador();
                            vv.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            vv.Concepto = "INCIDENCIA_DIAS_IMSS";
                            // Day balances are moved only when the stored balance still has days;
                            // otherwise no day variables are queued in this branch.
                            if (saldo.DiasSaldo > 0)
                            {
                                vv.IdIncidenciaTrabajador = saldo.IdIncidenciaTrabajador;
                                vv.Importe = saldo.DiasSaldo.Value;
                                // Remaining days are clamped at zero; e.g. 12 days against 15
                                // worked leave 0, and 20 leave 5.
                                if (saldo.DiasSaldo - (int)diasLaborados < 0)
                                {
                                    diasSaldo = 0;
                                }
                                else
                                    diasSaldo = saldo.DiasSaldo.Value - (int)diasLaborados;

                                NominaTrabajador.ListaVariablesNominaTrabajador.Add(vv);

                                VariablesNominaTrabajador vv2 = new VariablesNominaTrabajador();
                                vv2.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                vv2.Concepto = "INCIDENCIA_DIAS_SALDO_UPDATE";
                                // Without a parent incidence for this payroll, the stored
                                // balance's incidence becomes the parent, and idIncidenciaPadre
                                // keeps that value afterwards.
                                if (idIncidenciaPadre > 0)
                                    vv2.IdIncidenciaTrabajador = idIncidenciaPadre;
                                else
                                    vv2.IdIncidenciaTrabajador = idIncidenciaPadre = saldo.IdIncidenciaTrabajador;
                                vv2.Importe = diasSaldo;
                                NominaTrabajador.ListaVariablesNominaTrabajador.Add(vv2);
                            }
                        }


                        // The stored balance's incidence gets the update carrying saldoAjuste,
                        // which is zero here.
                        if (idIncidenciaPadreSaldo > 0)
                        {
                            VariablesNominaTrabajador Update = new VariablesNominaTrabajador();
                            Update.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            Update.Concepto = "INCIDENCIA_SALDO_UPDATE";
                            Update.IdIncidenciaTrabajador = idIncidenciaPadreSaldo;
                            Update.Importe = saldoAjuste;
                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(Update);
                        }

                        // A positive saldoDisponible can only come from the incidence branch, so
                        // incidencias holds at least one element whenever index 0 is read below.
                        if (saldoDisponible > 0)
                        {
                            VariablesNominaTrabajador Insert = new VariablesNominaTrabajador();
                            Insert.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            Insert.Concepto = "INCIDENCIA_SALDO_INSERT";
                            if (Falla)
                            {
                                Insert.IdIncidenciaTrabajador = 0;
                            }
                            else
                                Insert.IdIncidenciaTrabajador = incidencias[0].IdIncidenciaTrabajador;
                            Insert.Importe = saldoDisponible;
                            // The new balance is inserted for the parent incidence and then set to
                            // zero by the following update, because this deduction consumes it in
                            // full.
                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(Insert);

                            VariablesNominaTrabajador Update = new VariablesNominaTrabajador();
                            Update.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            Update.Concepto = "INCIDENCIA_SALDO_UPDATE";
                            if (Falla)
                            {
                                Insert.IdIncidenciaTrabajador = 0;
                            }
                            else
                                Update.IdIncidenciaTrabajador = incidencias[0].IdIncidenciaTrabajador;
                            Update.Importe = 0;
                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(Update);
                        }

                        TrabajadorConIncapcidadActiva = true;
                        deduccion = new Nova.Models.Nomina.DeduccionesNominaTrabajador();
                        deduccion.EsImprimibleRecibo = true;
                        deduccion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        deduccion.IdNomina = NominaTrabajador.Nomina_stNomina.IdNomina;
                        deduccion.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "ENFERMEDAD GENERAL").FirstOrDefault().IdPlantillaNominaDeduccion;
                        deduccion.Importe = saldoDatabase + saldoDisponible;
                        NominaTrabajador.ListaDeduccionesTrabajadores.Add(deduccion);
                    }
                    else
                    {
                        // Balance covering the deduction amount: the full amount is deducted and
                        // the worker is marked as having an active incapacity.
                        NominaTrabajador.TrabajadorConIncapacipdadActiva = true;
                        deduccion = new Nova.Models.Nomina.DeduccionesNominaTrabajador();
                        deduccion.EsImprimibleRecibo = true;
                        deduccion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        deduccion.IdNomina = NominaTrabajador.Nomina_stNomina.IdNomina;
                        deduccion.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "ENFERMEDAD GENERAL").FirstOrDefault().IdPlantillaNominaDeduccion;
                        deduccion.Importe = importeDeduccionPadreIncapacidad;
                        NominaTrabajador.ListaDeduccionesTrabajadores.Add(deduccion);

                        // The leftover is taken from the new balance when the stored one alone
                        // falls short; e.g. amount 4500 with stored 1000 and new 4000 gives -500,
                        // and stored 6000 gives 1500.
                        if (saldoDatabase < importeDeduccionPadreIncapacidad)
                            saldoAjuste = saldoDisponible - importeDeduccionPadreIncapacidad;
                        else
                            saldoAjuste = saldoDatabase - importeDeduccionPadreIncapacidad;

                        VariablesNominaTrabajador Update = new VariablesNominaTrabajador();
                        Update.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        Update.Concepto = "INCIDENCIA_SALDO_UPDATE";
                        // The update goes to the stored balance's incidence when one exists, else
                        // to the parent incidence of this payroll.
                        if (idIncidenciaPadreSaldo > 0)
                            Update.IdIncidenciaTrabajador = idIncidenciaPadreSaldo;
                        else
                            Update.IdIncidenciaTrabajador = idIncidenciaPadre;
                        Update.Importe = saldoAjuste;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(Update);

                        if (saldoEnfermedadGeneralTrabajador != null)
                        {
                            if (saldoEnfermedadGeneralTrabajador.DiasSaldo > 0)
                            {
                                VariablesNominaTrabajador vv = new VariablesNominaTrabajador();
                                vv.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                vv.Concepto = "INCIDENCIA_DIAS_IMSS";
                                if (idIncidenciaPadreSaldo > 0)
                                    vv.IdIncidenciaTrabajador = idIncidenciaPadreSaldo;
                                else
                                    vv.IdIncidenciaTrabajador = idIncidenciaPadre;
                                vv.Importe = saldoEnfermedadGeneralTrabajador.DiasSaldo.Value;
                                int diasSaldo = 0;
                                if (saldoEnfermedadGeneralTrabajador.DiasSaldo - (int)diasLaborados < 0)
                                {
                                    diasSaldo = 0;
                                }
                                else
                                    diasSaldo = saldoEnfermedadGeneralTrabajador.DiasSaldo.Value - (int)diasLaborados;

                                NominaTrabajador.ListaVariablesNominaTrabajador.Add(vv);

                                VariablesNominaTrabajador vv2 = new VariablesNominaTrabajador();
                                vv2.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                vv2.Concepto = "INCIDENCIA_DIAS_SALDO_UPDATE";
                                if (idIncidenciaPadreSaldo > 0)
                                    vv2.IdIncidenciaTrabajador = idIncidenciaPadreSaldo;
                                else
                                    vv2.IdIncidenciaTrabajador = idIncidenciaPadre;
                                vv2.Importe = diasSaldo;
                                NominaTrabajador.ListaVariablesNominaTrabajador.Add(vv2);
                            }
                        }

                        // The new balance is recorded in full for the first incidence of this
                        // payroll, or for the stored balance's incidence when incidencias is
                        // empty.
                        if (saldoDisponible > 0)
                        {
                            VariablesNominaTrabajador Insert = new VariablesNominaTrabajador();
                            Insert.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            Insert.Concepto = "INCIDENCIA_SALDO_INSERT";
                            if (Falla)
                            {
                                Insert.IdIncidenciaTrabajador = 0;
                            }
                            else
                            {
                                if (incidencias.Count > 0)
                                    Insert.IdIncidenciaTrabajador = incidencias[0].IdIncidenciaTrabajador;
                                else
                                    Insert.IdIncidenciaTrabajador = saldo.IdIncidenciaTrabajador;
                            }
                            Insert.Importe = saldoDisponible;
                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(Insert);
                        }

                        // Only an exact zero leftover reaches this step, such as stored balance
                        // 4500 against amount 4500; the new balance is then reduced by
                        // SueldoIntegrado minus the stored balance, e.g. 444 − (4800 − 4500) =
                        // 144, and queued as another update.
                        if (saldoAjuste == 0)
                        {
                            saldoDisponible = saldoDisponible - (SueldoIntegrado - saldoDatabase);

                            VariablesNominaTrabajador Update2 = new VariablesNominaTrabajador();
                            Update2.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            Update2.Concepto = "INCIDENCIA_SALDO_UPDATE";
                            if (Falla)
                            {
                                Update2.IdIncidenciaTrabajador = 0;
                            }
                            else
                            {
                                if (incidencias.Count > 0)
                                    Update2.IdIncidenciaTrabajador = incidencias[0].IdIncidenciaTrabajador;
                                else
                                    Update2.IdIncidenciaTrabajador = saldo.IdIncidenciaTrabajador;
                            }
                            Update2.Importe = saldoDisponible;
                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(Update2);
                        }
                    }
                }
                else
                {
                    // No money balance at all, so only the database record's remaining days are
                    // carried forward, tagged with idIncidenciaPadre, which stays 0 when no
                    // incidence applies to this payroll.
                    if (saldoEnfermedadGeneralTrabajador != null)
                    {
                        if (saldoEnfermedadGeneralTrabajador.DiasSaldo > 0)
                        {
                            VariablesNominaTrabajador vv = new VariablesNominaTrabajador();
                            vv.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            vv.Concepto = "INCIDENCIA_DIAS_IMSS";
                            vv.IdIncidenciaTrabajador = idIncidenciaPadre;
                            vv.Importe = saldoEnfermedadGeneralTrabajador.DiasSaldo.Value;
                            int diasSaldo = 0;
                            // Remaining days are clamped at zero; e.g. 8 days against 15 worked
                            // leave 0, and 20 days leave 5.
                            if (saldoEnfermedadGeneralTrabajador.DiasSaldo - (int)diasLaborados < 0)
                            {
                                diasSaldo = 0;
                            }
                            else
                                diasSaldo = saldoEnfermedadGeneralTrabajador.DiasSaldo.Value - (int)diasLaborados;

                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(vv);

                            VariablesNominaTrabajador vv2 = new VariablesNominaTrabajador();
                            vv2.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            vv2.Concepto = "INCIDENCIA_DIAS_SALDO_UPDATE";
                            vv2.IdIncidenciaTrabajador = idIncidenciaPadre;
                            vv2.Importe = diasSaldo;
                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(vv2);
                        }
                    }
                }
            }

        }
    }
}
