/*
 * Computes the ENFERMEDAD GENERAL deduction for one worker category in a payroll run and tracks
 * how much incapacity balance and how many incapacity days remain. It builds a taxable pay base
 * from the worker's perceptions and reads the most recent positive carried balance from the
 * database. When an incapacity's application date equals the payroll start date, it values the
 * newly paid incapacity days at a daily rate taken from the period's pay. The carried balance plus
 * the new amount is then compared with the pay base: below it, the whole sum is deducted; at or
 * above it, the deduction is capped and the rest is carried. Balance and day changes are queued as
 * concept-tagged entries in ListaVariablesNominaTrabajador, while incapacity calculation rows are
 * saved to the database at once.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Nova.Models.Nomina;

namespace Nova.Models.Calculos.Deducciones
{
    /// <summary>
    /// Deduction strategy used through IDeduccionBehavior. It holds no fields, so every value lives
    /// in locals, in the NominaTrabajador lists it appends to, or in the database context created
    /// on each call.
    /// </summary>
    public class EnfermedadGeneralConfianza : IDeduccionBehavior
    {

        /// <summary>
        /// Returns nothing. Each call adds at most one deduction to ListaDeduccionesTrabajadores,
        /// plus variable entries. It expects NominaTrabajador to already hold its perceptions,
        /// variables, incidences and cost records for this category.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
            #region metaclass conceptos
            // Nothing happens unless the worker's deduction template contains the ENFERMEDAD
            // GENERAL concept. This check also guarantees that the later FirstOrDefault lookups of
            // that concept return a row.
            if (NominaTrabajador.PlantillaNominaDeducciones.Where(
                x => x.Deducciones_ctDeduccion.Deduccion == "ENFERMEDAD GENERAL").FirstOrDefault() != null)
            {
                // This context is created on each call. It serves the balance queries and the
                // immediate updates of incapacity calculation rows.
                bdNovaEntities bd = new bdNovaEntities();
                // Fortnight-of-month value stamped onto each calculation row updated below.
                var quincenames = NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes;

                // Perceptions whose name contains ONOMÁSTICO or GUARDERIA are kept out of the pay
                // base even when they are taxable.
                var percepcionesQuitarlas = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(c => c.Percepciones_ctPercepcion.Percepcion.Contains("ONOMÁSTICO") || c.Percepciones_ctPercepcion.Percepcion.Contains("GUARDERIA")).Select(x => x.IdPercepcion).ToArray();

                // Pantry vouchers and pantry aid from templates whose name lacks PROPORCIONALES
                // are forced into the pay base even when not taxable. These are
                // plantilla-perception ids, unlike the perception ids above.
                var contarestaspercepcione = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral
                    .Where(s => !s.Nomina_ctPlantillaNomina.Plantilla.Contains("PROPORCIONALES") &&
                    (s.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA" || s.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA")).Select(d => d.IdPlantillaNominaPercepcion).ToArray();

                // The pay base is this category's perceptions that are taxable, are one of the
                // pantry items above, or carry the special incapacity flag. The name exclusion
                // applies last, so it overrides any of those inclusions.
                var saldoisr = NominaTrabajador.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && (v.EsGrabable || contarestaspercepcione.Contains(v.IdPlantillaNominaPercepcion) || v.TratamientoEspecialIncapacidadesSueldoIsr) && !percepcionesQuitarlas.Contains(v.IdPercepcion)).ToList());

                // Snapshot of the base before the extra amount is added. It is what gets deducted
                // when the sum reaches the base and no incapacity starts this period.
                var sueldoisr = saldoisr;

                // The value from PrestacionesIncapacidadesSueldoIsr is added only to the threshold
                // saldoisr, not to sueldoisr, so the threshold and the capped amount can differ.
                var saldoisrprestacionespartproporcionales = NominaTrabajador.PrestacionesIncapacidadesSueldoIsr(ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria);

                saldoisr += saldoisrprestacionespartproporcionales;

                // Latest carried balance: the positive-Saldo general illness row for this category
                // whose payroll ended last. It is null when none remains.
                var IncidenciasIncapacidadConSaldo = bd.Nomina_IncidenciasSaldos.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.IncidenciaPermiso_stIncidenciaTrabajador.Catalogos_ctTipoIncidencia.Incidencia == "INCAPACIDAD POR ENFERMEDAD GENERAL" && s.Saldo > 0).OrderByDescending(s => s.Nomina_stNomina.FechaTermino).FirstOrDefault();

                decimal ValorSaldoDibujoMayor = 0;

                decimal SalarioDiario = 0;

                long IdIncidenciaTrabajadorIncapacidad = 0;

                long InsertaIdIncidenciaTrabajador = 0;

                decimal diasgenerarsaldo = 0;

                // This holds the Importe of the DIASLABORADOS variable, the days worked this
                // period. That variable must exist. It is the divisor for the daily rate and the
                // number of days subtracted from day balances.
                var SalarioDiarioIntegrado = NominaTrabajador.ListaVariablesNominaTrabajador.FirstOrDefault(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "DIASLABORADOS").Importe;

                // Cost record for the category of this position. It supplies the pantry unit
                // costs, so it must be found whenever a pantry amount is computed.
                var plazaConvenio = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();

                // A carried balance seeds the running total, and its incidence id is kept for the
                // balance update later on.
                if (IncidenciasIncapacidadConSaldo != null)
                {

                    ValorSaldoDibujoMayor = IncidenciasIncapacidadConSaldo.Saldo;

                    InsertaIdIncidenciaTrabajador = IncidenciasIncapacidadConSaldo.IdIncidenciaTrabajador;
                }

                decimal quitarsaldo = 0;

                // Incapacities whose application date is exactly this payroll's start date, taken
                // from the in-memory incidence list. They are ordered by start date, so index 0 is
                // the earliest.
                var incidenciasempezaronquincena = NominaTrabajador.IncidenciasTrabajadores.Where(i => i.Convenios_stConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && i.FechaAplicacionIncapacidad == NominaTrabajador.Nomina_stNomina.FechaInicio && i.Catalogos_ctTipoIncidencia.Incidencia == "INCAPACIDAD POR ENFERMEDAD GENERAL").OrderBy(j => j.FechaInicio).ToList();

                // Default capped amount. It is replaced by the full period pay when an incapacity
                // starts this period.
                diasgenerarsaldo = sueldoisr;

                // Any balance row of this category with pending days, of any incidence type and in
                // no set order. It is only used when there is nothing to deduct.
                var incidenciasimss = bd.Nomina_IncidenciasSaldos.AsNoTracking().Where(a => a.IncidenciaPermiso_stIncidenciaTrabajador.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria &&
                                                                        a.DiasSaldo > 0).FirstOrDefault();

                // An incapacity starts this period, so its paid days are valued and its
                // calculation rows are stamped.
                if (incidenciasempezaronquincena.Count() > 0)
                {
                    //el mismo siempre porque los registros están traqueados
                    IdIncidenciaTrabajadorIncapacidad = incidenciasempezaronquincena[0].IdIncidenciaTrabajador;

                    // Total of 100%-paid plus 40%-paid days over unapplied calculation rows whose
                    // incidence application day matches the payroll start day. Dates are compared
                    // without their time part, and the result is 0 when no row matches.
                    var diasacalcularImss = bd.Nomina_IncidenciaPermisoCalculo.AsNoTracking().Where(a => a.IncidenciaPermiso_stIncidenciaTrabajador != null &&
                                                                        a.IncidenciaPermiso_stIncidenciaTrabajador.IdConvenioLaboralTrabajadorCategoria ==
                                                                        ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria
                                                                        && a.EsAplicada == false
                                                                        && a.IncidenciaPermiso_stIncidenciaTrabajador.FechaAplicacionIncapacidad != null &&

                                                                        DbFunctions.TruncateTime(a.IncidenciaPermiso_stIncidenciaTrabajador.FechaAplicacionIncapacidad)

                                                                    == DbFunctions.TruncateTime(NominaTrabajador.Nomina_stNomina.FechaInicio)).Select(a => a.DiasPagados100 + a.DiasPagados40).DefaultIfEmpty(0).Sum();

                    // Full period pay of this category, with no taxable filter. It is the basis
                    // for the daily rate.
                    decimal decideSueldos = NominaTrabajador.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(v => v.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).ToList());

                    // Pantry vouchers only count when the template marks them to be calculated. If
                    // several match, the highest id wins.
                    Percepciones_stPlantillaNominaPercepciones percepcionvales =
                        NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(s =>
                        !s.Nomina_ctPlantillaNomina.Plantilla.Contains("PROPORCIONALES") &&
                        s.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA" && s.Calcular).OrderByDescending(q => q.IdPlantillaNominaPercepcion).FirstOrDefault();

                    decimal pagovalesdespensa = 0;

                    if (percepcionvales != null)
                    {
                        // Doubling and then halving cancel out, so the payment is
                        // CostoValesDespensa × 7 × days worked. For example, cost 10 and 15 days
                        // give 2100, halved to 1050.
                        decimal valorvalesdespensa = plazaConvenio.CostoValesDespensa * 7 * SalarioDiarioIntegrado * 2;


                        pagovalesdespensa = valorvalesdespensa / 2;
                    }

                    decimal pagoayudadesp = 0;

                    // Pantry aid applies when the row is present and flagged Calcular, and either
                    // the exception check passes or the labour relation name contains CONTRATO.
                    Percepciones_stPlantillaNominaPercepciones percepcionayudades =
                        NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x =>
                        !x.Nomina_ctPlantillaNomina.Plantilla.Contains("PROPORCIONALES") &&
                        x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA").FirstOrDefault();

                    if (percepcionayudades != null)
                        if (percepcionayudades.Calcular)
                            if (AyudaDespensaExcepciones.Calcular(ConvenioLaboralTrabajadorCategoria) || NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("CONTRATO"))
                            {
                                // CONFIANZA relations use 8 units per day worked and all others
                                // use 7. For example, cost 5 and 15 days give 600 or 525.
                                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("CONFIANZA"))
                                    pagoayudadesp = plazaConvenio.CostoAyudaDespensa * 8 * SalarioDiarioIntegrado;
                                else
                                    pagoayudadesp = plazaConvenio.CostoAyudaDespensa * 7 * SalarioDiarioIntegrado;
                            }

                    diasgenerarsaldo = decideSueldos;

                    // ODES templates fold both pantry amounts into the pay before diasgenerarsaldo
                    // is taken below.
                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("ODES"))
                    {
                        decideSueldos = decideSueldos + pagovalesdespensa + pagoayudadesp;

                    }

                    // Built here, but only added to the list when both the IMSS days and the
                    // incidence id are positive.
                    VariablesNominaTrabajador variableDiasImms = new VariablesNominaTrabajador();

                    variableDiasImms.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;

                    variableDiasImms.Concepto = "INCIDENCIA_DIAS_IMSS";

                    variableDiasImms.IdIncidenciaTrabajador = IdIncidenciaTrabajadorIncapacidad;

                    variableDiasImms.Importe = diasacalcularImss;

                    int diasrestant = 0;

                    if (diasacalcularImss > 0 && IdIncidenciaTrabajadorIncapacidad > 0)
                    {

                        // Remaining days are the IMSS days minus the whole days worked, floored at
                        // zero. For example, 20 days with 15 worked leave 5, and 10 days leave 0.
                        // The cast drops any fraction of the days worked.
                        if ((diasacalcularImss - (int)SalarioDiarioIntegrado) < 0)
                        {
                            diasrestant = 0;
                        }
                        else
                            diasrestant = diasacalcularImss - (int)SalarioDiarioIntegrado;


                        // Three entries are queued for the new incidence: the total IMSS days, the
                        // same total as the day balance to insert, and the remaining days as the
                        // balance update.
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(variableDiasImms);

                        VariablesNominaTrabajador variableSaldoDias = new VariablesNominaTrabajador();

                        variableSaldoDias.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;

                        variableSaldoDias.Concepto = "INCIDENCIA_DIAS_SALDO_INSERT";

                        variableSaldoDias.IdIncidenciaTrabajador = IdIncidenciaTrabajadorIncapacidad;

                        variableSaldoDias.Importe = diasacalcularImss;

                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(variableSaldoDias);

                        VariablesNominaTrabajador variableSaldoDiasActualiza = new VariablesNominaTrabajador();

                        variableSaldoDiasActualiza.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;

                        variableSaldoDiasActualiza.Concepto = "INCIDENCIA_DIAS_SALDO_UPDATE";

                        variableSaldoDiasActualiza.IdIncidenciaTrabajador = IdIncidenciaTrabajadorIncapacidad;

                        variableSaldoDiasActualiza.Importe = diasrestant;

                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(variableSaldoDiasActualiza);
                    }

                    // Amount deducted if capped: the period pay, which includes the pantry amounts
                    // only for ODES templates.
                    diasgenerarsaldo = decideSueldos;

                    // The pantry amounts are added again for the rate, so ODES templates count
                    // them twice and all others once.
                    decideSueldos = decideSueldos + pagovalesdespensa + pagoayudadesp;

                    // Daily value of the incapacity, which is pay divided by days worked; for
                    // example, 9000 over 15 days is 600. Days worked must be nonzero, or the
                    // decimal division throws.
                    decimal diarioparainsertar = decideSueldos / SalarioDiarioIntegrado;

                    //inicializar el control
                    List<EnfermedadControl> enfermedadControl1 = new List<EnfermedadControl>();

                    // BASE relations keep only rows that have 40%-paid days, while others keep
                    // every unapplied row. In both lists, DiasPagados40 holds the sum of the 40%
                    // and 100% days.
                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("BASE"))
                        enfermedadControl1 = (from a in incidenciasempezaronquincena
                                              join o in bd.Nomina_IncidenciaPermisoCalculo on a.IdIncidenciaTrabajador equals o.IdIncidenciaTrabajador
                                              where o.EsAplicada == false && o.DiasPagados40 > 0
                                              select new { i = a, o }).Select(a => new EnfermedadControl()
                                              {
                                                  IdIncidenciaTrabajadorCalculo =
                                                      a.o.IdIncidenciaTrabajadorCalculo,
                                                  IdConvenioLaboralTrabajadorCategoria =
                                                      a.i.IdConvenioLaboralTrabajadorCategoria,
                                                  IdIncidenciaTrabajador =
                                                      a.o.IdIncidenciaTrabajador,
                                                  QuincenaMes =
                                                      a.o.QuincenaMes,
                                                  DiasPagados40 =
                                                  a.o.DiasPagados40 + a.o.DiasPagados100
                                              }).ToList();
                    else
                        enfermedadControl1 = (from a in incidenciasempezaronquincena
                                              join o in bd.Nomina_IncidenciaPermisoCalculo on a.IdIncidenciaTrabajador equals o.IdIncidenciaTrabajador
                                              where o.EsAplicada == false
                                              select new { i = a, o }).Select(a => new EnfermedadControl()
                                              {
                                                  IdIncidenciaTrabajadorCalculo =
                                                      a.o.IdIncidenciaTrabajadorCalculo,
                                                  IdConvenioLaboralTrabajadorCategoria =
                                                      a.i.IdConvenioLaboralTrabajadorCategoria,
                                                  IdIncidenciaTrabajador =
                                                      a.o.IdIncidenciaTrabajador,
                                                  QuincenaMes =
                                                      a.o.QuincenaMes,
                                                  DiasPagados40 =
                                                  a.o.DiasPagados40 + a.o.DiasPagados100
                                              }).ToList();

                    // Unapplied rows with 100%-paid days. This list is only used to stamp rows,
                    // not to count days.
                    List<EnfermedadControl> enfermedadControl2 = new List<EnfermedadControl>();

                    enfermedadControl2 = (from a in incidenciasempezaronquincena
                                          join o in bd.Nomina_IncidenciaPermisoCalculo on a.IdIncidenciaTrabajador equals o.IdIncidenciaTrabajador
                                          where o.EsAplicada == false
                                          && o.DiasPagados100 > 0
                                          select new { i = a, o }).Select(a => new EnfermedadControl()
                                          {
                                              IdIncidenciaTrabajadorCalculo =
                                                      a.o.IdIncidenciaTrabajadorCalculo,
                                              IdConvenioLaboralTrabajadorCategoria =
                                                      a.i.IdConvenioLaboralTrabajadorCategoria,
                                              IdIncidenciaTrabajador =
                                                      a.o.IdIncidenciaTrabajador,
                                              QuincenaMes =
                                                      a.o.QuincenaMes,
                                              DiasPagados40 =
                                              a.o.DiasPagados100 + a.o.DiasPagados40
                                          }).ToList();

                    // Stamps fortnight, year and daily value on each row, saving one row at a
                    // time. A row that is in both lists is written twice with the same values.
                    foreach (var incidencia in enfermedadControl2)
                    {
                        Nomina_IncidenciaPermisoCalculo incidenciaPermisoCalculoI = bd.Nomina_IncidenciaPermisoCalculo.Find(incidencia.IdIncidenciaTrabajadorCalculo);

                        incidenciaPermisoCalculoI.QuincenaMes = quincenames;

                        incidenciaPermisoCalculoI.Año = Convert.ToInt16(NominaTrabajador.Nomina.FechaInicio.Year);

                        incidenciaPermisoCalculoI.PercepcionDiaria = diarioparainsertar;

                        bd.Entry(incidenciaPermisoCalculoI).State = EntityState.Modified;

                        bd.SaveChanges();
                    }



                    int sumaDiasPagados40 = 0;

                    // Days are summed over the first list only, while the same fields are stamped.
                    // For example, rows (40%: 3, 100%: 2) and (40%: 0, 100%: 4) give 5 days for
                    // BASE and 9 otherwise.
                    foreach (var incidencia in enfermedadControl1)
                    {
                        sumaDiasPagados40 = sumaDiasPagados40 + incidencia.DiasPagados40;

                        Nomina_IncidenciaPermisoCalculo incidenciaPermisoCalculoI = bd.Nomina_IncidenciaPermisoCalculo.Find(incidencia.IdIncidenciaTrabajadorCalculo);

                        incidenciaPermisoCalculoI.QuincenaMes = quincenames;

                        incidenciaPermisoCalculoI.Año = Convert.ToInt16(NominaTrabajador.Nomina.FechaInicio.Year);

                        incidenciaPermisoCalculoI.PercepcionDiaria = diarioparainsertar;

                        bd.Entry(incidenciaPermisoCalculoI).State = EntityState.Modified;

                        bd.SaveChanges();
                    }

                    // New incapacity amount. At 600 per day, 5 days give 3000 and 9 days give
                    // 5400.
                    SalarioDiario = sumaDiasPagados40 * diarioparainsertar;


                }

                // There is something to deduct when the carried balance plus the new amount is
                // positive. Otherwise only pending IMSS days are handled.
                if (((ValorSaldoDibujoMayor + SalarioDiario) > 0))
                {

                    NominaTrabajador.TrabajadorConIncapacipdadActivaConcepto = "INCAPACIDAD POR ENFERMEDAD GENERAL";

                    // The total is below the pay base, so all of it is deducted, the incapacity is
                    // left inactive and nothing is carried.
                    if (((ValorSaldoDibujoMayor + SalarioDiario) < saldoisr))
                    {
                        NominaTrabajador.TrabajadorConIncapacipdadActiva = false;

                        // Saldo minus itself is always 0, so the carried balance is cleared.
                        if (IncidenciasIncapacidadConSaldo != null)
                            quitarsaldo = IncidenciasIncapacidadConSaldo.Saldo - IncidenciasIncapacidadConSaldo.Saldo;

                        int DiasRestantes = 0;
                        VariablesNominaTrabajador variableDias = new VariablesNominaTrabajador();
                        variableDias.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        variableDias.Concepto = "INCIDENCIA_DIAS_IMSS";
                        // If the carried balance row still has days, its days are queued as IMSS
                        // days, along with the remainder after days worked floored at zero; for
                        // example, 10 days with 15 worked leave 0.
                        if (IncidenciasIncapacidadConSaldo != null)
                        {
                            if (IncidenciasIncapacidadConSaldo.DiasSaldo > 0)
                            {
                                variableDias.IdIncidenciaTrabajador = IncidenciasIncapacidadConSaldo.IdIncidenciaTrabajador;

                                variableDias.Importe = (IncidenciasIncapacidadConSaldo.DiasSaldo.Value);

                                if ((IncidenciasIncapacidadConSaldo.DiasSaldo.Value - (int)SalarioDiarioIntegrado) < 0)
                                {
                                    DiasRestantes = 0;
                                }
                                else
                                    DiasRestantes = IncidenciasIncapacidadConSaldo.DiasSaldo.Value - (int)SalarioDiarioIntegrado;

                                NominaTrabajador.ListaVariablesNominaTrabajador.Add(variableDias);

                                VariablesNominaTrabajador variableDiasUpdate = new VariablesNominaTrabajador();
                                variableDiasUpdate.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                variableDiasUpdate.Concepto = "INCIDENCIA_DIAS_SALDO_UPDATE";

                                // The update targets this period's incidence when one started.
                                // Otherwise it targets the carried incidence, whose id is also
                                // written back into IdIncidenciaTrabajadorIncapacidad.
                                if (IdIncidenciaTrabajadorIncapacidad > 0)
                                    variableDiasUpdate.IdIncidenciaTrabajador = IdIncidenciaTrabajadorIncapacidad;
                                else
                                    variableDiasUpdate.IdIncidenciaTrabajador = IdIncidenciaTrabajadorIncapacidad = IncidenciasIncapacidadConSaldo.IdIncidenciaTrabajador;
                                variableDiasUpdate.Importe = DiasRestantes;

                                NominaTrabajador.ListaVariablesNominaTrabajador.Add(variableDiasUpdate);
                            }
                        }

                        // The carried balance is set to zero on its own incidence.
                        if (InsertaIdIncidenciaTrabajador > 0)
                        {
                            VariablesNominaTrabajador variable = new VariablesNominaTrabajador();

                            variable.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;

                            variable.Concepto = "INCIDENCIA_SALDO_UPDATE";

                            variable.IdIncidenciaTrabajador = InsertaIdIncidenciaTrabajador;

                            variable.Importe = quitarsaldo;

                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(variable);
                        }

                        // SalarioDiario is only positive when a new incidence was found above, so
                        // index 0 exists. The new amount is inserted and then set to 0, because it
                        // is fully deducted now.
                        if (SalarioDiario > 0)
                        {
                            VariablesNominaTrabajador variableInsert = new VariablesNominaTrabajador();
                            variableInsert.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            variableInsert.Concepto = "INCIDENCIA_SALDO_INSERT";
                            variableInsert.IdIncidenciaTrabajador = incidenciasempezaronquincena[0].IdIncidenciaTrabajador;
                            variableInsert.Importe = SalarioDiario;
                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(variableInsert);

                            VariablesNominaTrabajador variableINSERTupdate = new VariablesNominaTrabajador();
                            variableINSERTupdate.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            variableINSERTupdate.Concepto = "INCIDENCIA_SALDO_UPDATE";
                            variableINSERTupdate.IdIncidenciaTrabajador = incidenciasempezaronquincena[0].IdIncidenciaTrabajador;
                            variableINSERTupdate.Importe = 0;
                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(variableINSERTupdate);
                        }

                        // One printable deduction for the whole sum, tied to the template's
                        // ENFERMEDAD GENERAL row, which the opening check ensures exists.
                        DeduccionesNominaTrabajador deduccionesNominaTrabajador = new DeduccionesNominaTrabajador();
                        deduccionesNominaTrabajador.EsImprimibleRecibo = true;
                        deduccionesNominaTrabajador.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        deduccionesNominaTrabajador.IdNomina = NominaTrabajador.Nomina_stNomina.IdNomina;
                        deduccionesNominaTrabajador.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(
x => x.Deducciones_ctDeduccion.Deduccion == "ENFERMEDAD GENERAL").FirstOrDefault().IdPlantillaNominaDeduccion;
                        deduccionesNominaTrabajador.Importe = (ValorSaldoDibujoMayor + SalarioDiario);

                        NominaTrabajador.ListaDeduccionesTrabajadores.Add(deduccionesNominaTrabajador);
                    }
                    else
                    {
                        // The sum reaches the pay base, so the incapacity stays active, the
                        // deduction is capped at diasgenerarsaldo and the rest becomes the
                        // balance.
                        NominaTrabajador.TrabajadorConIncapacipdadActiva = true;

                        DeduccionesNominaTrabajador deduccionesNominaTrabajador = new DeduccionesNominaTrabajador();
                        deduccionesNominaTrabajador.EsImprimibleRecibo = true;
                        deduccionesNominaTrabajador.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        deduccionesNominaTrabajador.IdNomina = NominaTrabajador.Nomina_stNomina.IdNomina;
                        deduccionesNominaTrabajador.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(
                            x => x.Deducciones_ctDeduccion.Deduccion == "ENFERMEDAD GENERAL").FirstOrDefault().IdPlantillaNominaDeduccion;
                        deduccionesNominaTrabajador.Importe = diasgenerarsaldo;

                        NominaTrabajador.ListaDeduccionesTrabajadores.Add(deduccionesNominaTrabajador);

                        // Leftover balance: new amount minus cap when the carried amount is below
                        // the cap, otherwise carried minus cap. For example, carried 2000, new
                        // 5400 and cap 4500 give 900, while carried 8000, new 0 and cap 4000 give
                        // 4000.
                        if (ValorSaldoDibujoMayor < diasgenerarsaldo)
                            quitarsaldo = ((SalarioDiario) - diasgenerarsaldo);
                        else
                            quitarsaldo = ValorSaldoDibujoMayor - diasgenerarsaldo;


                        VariablesNominaTrabajador Variable = new VariablesNominaTrabajador();
                        Variable.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        Variable.Concepto = "INCIDENCIA_SALDO_UPDATE";

                        // The balance update goes to the carried incidence when there was one,
                        // otherwise to this period's first incidence.
                        if (InsertaIdIncidenciaTrabajador > 0)
                            Variable.IdIncidenciaTrabajador = InsertaIdIncidenciaTrabajador;
                        else
                            Variable.IdIncidenciaTrabajador = incidenciasempezaronquincena[0].IdIncidenciaTrabajador;

                        Variable.Importe = quitarsaldo;

                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(Variable);

                        // The new amount is also inserted as a balance, on this period's incidence
                        // when one exists, otherwise on the carried one.
                        if (SalarioDiario > 0)
                        {
                            VariablesNominaTrabajador Variable2 = new VariablesNominaTrabajador();
                            Variable2.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            Variable2.Concepto = "INCIDENCIA_SALDO_INSERT";

                            if (incidenciasempezaronquincena.Count > 0)
                                Variable2.IdIncidenciaTrabajador = incidenciasempezaronquincena[0].IdIncidenciaTrabajador;
                            else
                                Variable2.IdIncidenciaTrabajador = IncidenciasIncapacidadConSaldo.IdIncidenciaTrabajador;

                            Variable2.Importe = SalarioDiario;

                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(Variable2);
                        }

                        // A zero leftover adds one more update: the new amount minus the part of
                        // the base that the carried balance did not cover. For example, carried
                        // 1000, new 3000, cap 3000 and base 4000 give a leftover of 0, and then
                        // 3000 − (4000 − 1000) = 0.
                        if (quitarsaldo == 0)
                        {
                            SalarioDiario = (SalarioDiario - (saldoisr - ValorSaldoDibujoMayor));

                            VariablesNominaTrabajador Variable3 = new VariablesNominaTrabajador();
                            Variable3.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            Variable3.Concepto = "INCIDENCIA_SALDO_UPDATE";

                            if (incidenciasempezaronquincena.Count > 0)
                                Variable3.IdIncidenciaTrabajador = incidenciasempezaronquincena[0].IdIncidenciaTrabajador;
                            else
                                Variable3.IdIncidenciaTrabajador = IncidenciasIncapacidadConSaldo.IdIncidenciaTrabajador;

                            Variable3.Importe = SalarioDiario;

                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(Variable3);
                        }
                    }
                }
                else
                {
                    // Nothing to deduct. If some balance row still has pending days, they are
                    // queued as IMSS days with the remainder after days worked floored at zero.
                    // Both entries use IdIncidenciaTrabajadorIncapacidad, which is 0 unless a new
                    // incidence was found above.
                    if (incidenciasimss != null)
                        if (incidenciasimss.DiasSaldo > 0)
                        {
                            VariablesNominaTrabajador variableDias = new VariablesNominaTrabajador();
                            variableDias.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            variableDias.Concepto = "INCIDENCIA_DIAS_IMSS";
                            variableDias.IdIncidenciaTrabajador = IdIncidenciaTrabajadorIncapacidad;

                            variableDias.Importe = incidenciasimss.DiasSaldo.Value;

                            int Dias = 0;

                            if ((incidenciasimss.DiasSaldo.Value - (int)SalarioDiarioIntegrado) < 0)
                            {
                                Dias = 0;
                            }
                            else
                                Dias = incidenciasimss.DiasSaldo.Value - (int)SalarioDiarioIntegrado;

                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(variableDias);

                            VariablesNominaTrabajador variableDiasUpdate = new VariablesNominaTrabajador();
                            variableDiasUpdate.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            variableDiasUpdate.Concepto = "INCIDENCIA_DIAS_SALDO_UPDATE";
                            variableDiasUpdate.IdIncidenciaTrabajador = IdIncidenciaTrabajadorIncapacidad;
                            variableDiasUpdate.Importe = Dias;

                            NominaTrabajador.ListaVariablesNominaTrabajador.Add(variableDiasUpdate);
                        }
                }
            #endregion



            }
        }
    }
}
