/*
 * Calculates the pension deductions for one worker category in a pay run and writes them into the
 * worker's payroll lists. Calcular first builds a remaining-salary base. That base is the
 * category's perceptions minus selected deductions, or the SUELDO REMANENTE PENSION variable left
 * by an earlier call. On SUELDO templates that are not CCT it also prices grocery vouchers and
 * grocery aid. Each of the worker's pensions is then applied in turn, as a fixed quota or a
 * percentage, and each one shrinks the base. ValidarDuplicado stops the same pension id and
 * concept from being added twice, and the final remainder is stored back as a variable for the
 * next call.
 */
using Nova.Models.Nomina;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nova.Models.Calculos.Deducciones
{
    /// <summary>
    /// Deduction behavior that turns the worker's registered pensions into PensionesTrabajador
    /// entries on the payroll worker, using a shared remainder so several pensions split one base.
    /// </summary>
    public class Pension : IDeduccionBehavior
    {
        /// <summary>
        /// Returns true when the list already holds an entry with the same pension id and the same
        /// concept. The concepts are compared with string ==, so two null concepts count as equal.
        /// </summary>
        public bool ValidarDuplicado(List<PensionesTrabajador> listaPensiones, int idPensionTrabajador, string concepto)
        {
            return listaPensiones.Any(p => p.IdPensionTrabajador == idPensionTrabajador && p.Concepto == concepto);
        }

       

        /// <summary>
        /// Mutates NominaTrabajador in place. It adds pension entries and AJUSTE entries to
        /// ListaPensionesTrabajador and replaces the SUELDO REMANENTE PENSION variable for this
        /// category. Nothing is done when the worker has an active incapacity or the template does
        /// not enable pension calculation.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
            //Validar si el trabajador tiene una incapacidad activa, de ser así no se calcula la deducción
            if (NominaTrabajador.TrabajadorConIncapacipdadActiva == false)
            {
                // Pension calculation runs only on templates flagged AplicaCalculoPension.
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.AplicaCalculoPension == true)
                {
                    // Category id used to filter every per-worker list below to this category
                    // only.
                    int Idcltc = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;

                    // Days worked come from the DIASLABORADOS variable of this category. They
                    // multiply the daily voucher and aid costs further down.
                    decimal ndias = (from s in NominaTrabajador.ListaVariablesNominaTrabajador
                                    where s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria
                                    && s.Concepto == "DIASLABORADOS"
                                    select s).FirstOrDefault().Importe;

                    // Cost row for the category of the worker's plaza. It supplies the daily cost
                    // of grocery vouchers and grocery aid.
                    Plazas_ctCostoHoraJornada CostoVales = (from d in NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes where d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria select d).FirstOrDefault();

                    // Used only as a gate: when the worker has no entry here, the pension loop is
                    // skipped, but the remainder is still computed and stored.
                    Pensiones_stPensionesTrabajador pension = (from f in NominaTrabajador.PensionesTrabajadores where f.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador select f).FirstOrDefault();

                    // Marks a SUELDO template. Pensions flagged AplicaSoloSueldo are applied only
                    // when this is true.
                    bool esAyudaSueldo = false;
                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("SUELDO"))
                        esAyudaSueldo = true;

                    // Stays 0 when the template has no ISR deduction.
                    int iddeduccionisr = 0;
                    var deducisr = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "ISR").FirstOrDefault();
                    if (deducisr != null)
                        iddeduccionisr = deducisr.IdPlantillaNominaDeduccion;
                    //Si por el momento la plantilla incluye vales de despensa, ayudas de despensa finitas o subsidio al empleo no se incluye ni como remanente
                    //ni tampoco dentro de la deducción por lo que solo se calcula cuando el tipo de nomina es diferente de Extraordinaria
                    decimal imp_valesdespensa = 0;
                    // Grocery aid amount. Like the vouchers, it stays 0 unless the template is
                    // SUELDO and not CCT.
                    decimal imp_ayudadespensa = 0;
                    // Voucher plus aid total. The percentage pensions take their share of it one
                    // after another, so it shrinks inside the loop.
                    decimal imp_totalvyad = 0;
                    // Fixed copy of the voucher plus aid total. Pensions calculated at 100% take
                    // their share from this copy, so earlier pensions do not reduce it.
                    decimal imp_Retroactivovyad = 0;
                    // Both start as empty instances, so the retroactive null checks below catch
                    // only a query that found no matching percepcion.
                    Percepciones_stPlantillaNominaPercepciones ayDespM = new Percepciones_stPlantillaNominaPercepciones();
                    Percepciones_stPlantillaNominaPercepciones despensavariable = new Percepciones_stPlantillaNominaPercepciones();
                    //Los trabajadores de confianza solo se le calcula la ayuda para despensa cuando se dispersa con la plantilla a la que
                    //se le asignó de forma a hoc ejemplo quincena 1 plantilla de cct quincena 2 plantilla normal y la plantilla normal
                    //tiene la percepción asignada
                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("SUELDO"))
                    {
                        esAyudaSueldo = true;
                        // Voucher and aid amounts are computed only for SUELDO templates that are
                        // not CCT.
                        if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("CCT") == false)
                        {
                            // Vouchers are priced only when a VALES DE DESPENSA percepcion is
                            // marked Calcular.
                            var vd = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA" && x.Calcular == true).FirstOrDefault();
                            if (vd != null)
                            {
                                despensavariable = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Nomina_ctPlantillaNomina.Plantilla.Contains("VALES DE DESPENSA")
                                && x.Percepciones_ctPercepcion.Percepcion == "VALES DE DESPENSA" && x.Calcular == true).FirstOrDefault();
                                // Daily cost times 7 times days worked. For example, a cost of 10
                                // over 15 days gives 10 * 7 * 15 = 1050.
                                imp_valesdespensa = (CostoVales.CostoValesDespensa * 7 * ndias);
                            }
                            // Grocery aid percepcion found outside any template whose name
                            // contains PROPORCIONALES. It must exist for aid to be priced.
                            var ayd = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Nomina_ctPlantillaNomina.Plantilla.Contains("PROPORCIONALES") == false
                            && x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA").FirstOrDefault();

                            // For CONFIANZA relations, the answer from
                            // AyudaDespensaExcepciones.Calcular decides whether aid is priced. For
                            // other relations, any AYUDA PARA DESPENSA percepcion marked Calcular
                            // is enough.
                            bool calculaAyudaDespensaConfianza = false;
                            if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("CONFIANZA"))
                            {
                                // primero validar las excepciones
                                if (AyudaDespensaExcepciones.Calcular(ConvenioLaboralTrabajadorCategoria))
                                    calculaAyudaDespensaConfianza = true;
                            }
                            else
                            {
                                if (NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA" && x.Calcular == true).FirstOrDefault() != null)
                                    calculaAyudaDespensaConfianza = true;                                                                
                            }
                            // Aid is priced only when three conditions hold: the pay type is not
                            // EXTRAORDINARIA, the aid percepcion exists, and the flag above is
                            // set. Otherwise imp_ayudadespensa stays 0.
                            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoNomina.TipoNomina != "EXTRAORDINARIA")
                                if (ayd != null)
                                    if (calculaAyudaDespensaConfianza)
                                    {
                                        ayDespM = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Nomina_ctPlantillaNomina.Plantilla.Contains("AYUDA PARA DESPENSA")
                                        && x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA" && x.Calcular == true).FirstOrDefault();


                                        // Same formula as the vouchers, using the aid cost. For
                                        // example, a cost of 4 over 15 days gives 4 * 7 * 15 =
                                        // 420.
                                        imp_ayudadespensa = (CostoVales.CostoAyudaDespensa * 7 * ndias);
                                    }
                            //En el retroactivo el cálculo del importe lo trae diferente
                            if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
                            {
                                //Si existe un % a pagar de la Despensa
                                if (ayDespM != null)
                                    if (ayDespM.PorcentajeRetroActivo != null)
                                        imp_ayudadespensa = imp_ayudadespensa * (ayDespM.PorcentajeRetroActivo.Value);
                                //Si existe un % a pagar de los vales de despensa
                                if (despensavariable != null)
                                    if (despensavariable.PorcentajeRetroActivo != null)
                                        imp_valesdespensa = imp_valesdespensa * (despensavariable.PorcentajeRetroActivo.Value);
                            }
                            // On retroactive runs the scaled amounts are summed. For example, 1050
                            // scaled by 0.5 is 525, and 420 scaled by 0.5 is 210, for a total of
                            // 735.
                            imp_totalvyad = imp_valesdespensa + imp_ayudadespensa;
                            imp_Retroactivovyad = imp_totalvyad;
                        }
           
                    }
                    var deducsubsidie = NominaTrabajador.ListaDeduccionesTrabajadores.Where(z => z.IdConvenioLaboralTrabajadorCategoria == Idcltc && z.IdPlantillaNominaDeduccion == iddeduccionisr).FirstOrDefault();

                    int iddeduccionsubsidio = 0;
                    var subsidievsen = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "SUBSIDIO PARA EL EMPLEO ENTREGADO").FirstOrDefault();
                    if (subsidievsen != null)
                        iddeduccionsubsidio = subsidievsen.IdPlantillaNominaPercepcion;
                    // validar si se tiene deduccion ISR
                    if (deducsubsidie == null)
                    {
                        var subsidietrabajador = NominaTrabajador.ListaPercepcionesTrabajadores.Where(z => z.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && z.IdPlantillaNominaPercepcion == iddeduccionsubsidio).FirstOrDefault();
                        DeduccionesNominaTrabajador ddtrabajador = new DeduccionesNominaTrabajador();
                        if (subsidietrabajador != null)
                        {
                            ddtrabajador.Importe = subsidietrabajador.Importe;
                            deducsubsidie = ddtrabajador;
                        }
                    }
                    DeduccionesNominaTrabajador deduccionimss;
                    deduccionimss = null;
                    if (NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "IMSS").FirstOrDefault() != null)
                        deduccionimss = NominaTrabajador.ListaDeduccionesTrabajadores.Where(z => z.IdConvenioLaboralTrabajadorCategoria == Idcltc && z.IdPlantillaNominaDeduccion == NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "IMSS").FirstOrDefault().IdPlantillaNominaDeduccion).FirstOrDefault();

                    // The id stays 0 when there is no DIFERENCIA deduction. The IMSS difference
                    // sum then matches only entries whose template deduction id is 0.
                    var dif_imss = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "DIFERENCIA").FirstOrDefault();
                    int iddif = 0;
                    if (dif_imss != null)
                        iddif = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "DIFERENCIA").FirstOrDefault().IdPlantillaNominaDeduccion;

                    // IMSS difference entries for this category, totaled with Suma. They are
                    // subtracted from the remainder.
                    var totaldeduccion = NominaTrabajador.Suma(NominaTrabajador.ListaDeduccionesTrabajadores.Where(z => z.IdPlantillaNominaDeduccion == iddif && z.Concepto == "IMSS" && z.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).ToList());

                    decimal vigenteagui = 0;

                    //si es la 24va, le sumamos la canasta navideña
                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("PRIMA VACACIONAL") && NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes == "24")
                    {
                        Percepciones_stPlantillaNominaPercepciones confianza = NominaTrabajador.PlantillaNominaPercepcionesRelacionLaboral.Where(x => x.Nomina_ctPlantillaNomina.Plantilla.Contains("CANASTA NAVIDEÑA")).FirstOrDefault();
                        if (confianza != null)
                            vigenteagui = confianza.Importe.Value;
                    }


                    // Template deduction ids subtracted before pensions: IMSS, ISR, work risk,
                    // maternity, improper payment, general illness, and any deduction whose name
                    // contains FALTA.
                    var deducaDescontar = NominaTrabajador.PlantillaNominaDeduccionesRelacionLaboral.Where(x => x.Deducciones_ctDeduccion.Deduccion == "IMSS" || x.Deducciones_ctDeduccion.Deduccion == "ISR"
                    || x.Deducciones_ctDeduccion.Deduccion == "RIESGO DE TRABAJO" || x.Deducciones_ctDeduccion.Deduccion == "MATERNIDAD"
                    || x.Deducciones_ctDeduccion.Deduccion == "DESCUENTO POR PAGO INDEBIDO" || x.Deducciones_ctDeduccion.Deduccion == "ENFERMEDAD GENERAL" || x.Deducciones_ctDeduccion.Deduccion.Contains("FALTA")).Select(q => q.IdPlantillaNominaDeduccion).ToArray();

                    decimal debuctar = 0;
                    debuctar = NominaTrabajador.Suma(NominaTrabajador.ListaDeduccionesTrabajadores.Where(z => z.IdConvenioLaboralTrabajadorCategoria == Idcltc && deducaDescontar.Contains(z.IdPlantillaNominaDeduccion)).ToList());

                    decimal deducInfonavir;
                    deducInfonavir = 0;

                    // INFONAVIT credit payments are subtracted only when the worker id is 1142.
                    // For every other worker, deducInfonavir stays 0.
                    if (ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador == 1142)
                    {
                        var idcreditoInfonavit = NominaTrabajador.CreditosTrabajador.Where(a => a.Catalogos_ctTipoCredito.TipoCredito == "INFONAVIT").Select(a => a.IdCreditoTrabajador).ToArray();

                        if (idcreditoInfonavit.Count() > 0)
                            deducInfonavir = NominaTrabajador.Suma(NominaTrabajador.ListaCreditosTrabajador.Where(s => idcreditoInfonavit.Contains(s.IdCreditoTrabajador)).ToList());


                    }

                    decimal sueldoremanente = 0;

                    // Remainder = basket + this category's perceptions - (listed deductions +
                    // INFONAVIT + IMSS difference). For example, 500 + 12000 - (2000 + 0 + 100) =
                    // 10400.
                    sueldoremanente = vigenteagui + NominaTrabajador.Suma(NominaTrabajador.ListaPercepcionesTrabajadores.Where(z => z.IdConvenioLaboralTrabajadorCategoria == Idcltc).ToList()) - (debuctar + deducInfonavir + totaldeduccion);


                    // A remainder stored by an earlier call for this category replaces the value
                    // just computed. This is how several calls chain on one shrinking base.
                    var sueldoremanenteanterior = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "SUELDO REMANENTE PENSION").FirstOrDefault();

                    if (sueldoremanenteanterior != null)
                    {
                        sueldoremanente = sueldoremanenteanterior.Importe;
                    }

                    // Base taken before any pension or illness amount is subtracted. Pensions
                    // calculated at 100%, and worker 807, take their percentage from this base.
                    decimal totalPercepciones = sueldoremanente;

                    // Subtracted after totalPercepciones is captured, so only the remainder-based
                    // pensions see this reduction.
                    var enfermedadTermino = NominaTrabajador.ListaVariablesNominaTrabajador.Where(a => a.IdConvenioLaboralTrabajadorCategoria == Idcltc && a.Concepto == "ENFERMEDADGENERAL_TERMINO").FirstOrDefault();
                    if (enfermedadTermino != null)
                        sueldoremanente -= enfermedadTermino.Importe;

                    decimal descuentoDespensaPension;
                    descuentoDespensaPension = 0;
                    // Pensions are processed with the 100% pensions first, then by ascending start
                    // date. Each one reduces the remainder, so a later remainder-based pension
                    // gets less. For example, with 10000 left, a 30% pension takes 3000 and a 20%
                    // pension then takes 1400.
                    if (pension != null)
                    {
                        //Para cada deduccion de la pension
                        int NumRegistros = 0;
                        // The cuota is the amount each pension subtracts from the remainder at the
                        // end of its iteration.
                        decimal cuota;
                        cuota = 0;
                        // Obtiene las pensiones del trabajador
                        foreach (var item in NominaTrabajador.PensionesTrabajador.Where(f => f.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).OrderByDescending(o => o.CalcularPercepcionesal100).ThenBy(o => o.FechaInicio))
                        {

                            // Obtiene la pensión para descontarlo al asimilado de forma proporcional al sueldo
                            // Pero si tiene la característica como sólo sueldo, descarta todo que no sea este concepto
                            Pensiones_stPensionesTrabajador pensiontrabajador = (from f in NominaTrabajador.PensionesTrabajadores where f.IdPensionTrabajador == item.IdPensionTrabajador && f.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador select f).FirstOrDefault();
                            decimal impDeduc;
                            impDeduc = 0;
                            // La cuota es de cada pensión: no se arrastra la de la anterior
                            cuota = 0;

                            // Si tiene la característica de que sólo se aplica a sueldo, y este no existe, termina
                            bool noAplicaSoloSueldo = true;
                            // A pension flagged AplicaSoloSueldo is skipped entirely on templates
                            // that are not SUELDO.
                            if (pensiontrabajador.AplicaSoloSueldo)
                                if (!esAyudaSueldo)
                                    noAplicaSoloSueldo = false;

                            if (noAplicaSoloSueldo)
                            {
                                NumRegistros++;

                                PensionesTrabajador dto = new PensionesTrabajador();
                                dto.IdPensionTrabajador = item.IdPensionTrabajador;
                                decimal impcuotafija;
                                impcuotafija = 0;

                                // A positive fixed quota counts only outside retroactive runs. On
                                // a retroactive run it becomes 0, so the percentage branch can
                                // apply instead.
                                if (item.CuotaFija != null)
                                    if (item.CuotaFija > 0)
                                        if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
                                        {
                                            impcuotafija = 0;
                                        }
                                        else
                                        {
                                            impcuotafija = item.CuotaFija.Value;
                                        }
                                decimal aux;
                                //  los remanentes de las cuotas fijas se prorratean por días
                                if (impcuotafija > 0 && ((NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("SUELDO") && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("CCT") == false)))
                                {
                                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctTipoCalculo.TipoCalculo == "RETROACTIVO")
                                    {
                                        impDeduc = 0;
                                    }
                                    else
                                    {
                                        impDeduc = item.CuotaFija.Value;
                                    }
                                    // La cuota fija también sale del remanente
                                    cuota = impDeduc;
                                }
                                else if (item.Porcentaje != null)
                                {
                                    //Timbra de forma proporcional la pensión respetando los topes
                                    if (ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador == 807 || item.CalcularPercepcionesal100 == true)
                                        cuota = totalPercepciones * item.Porcentaje.Value;
                                    else
                                        cuota = sueldoremanente * item.Porcentaje.Value;
                                    decimal percepcionTotal;
                                    percepcionTotal = 0;
                                    //Timbra de forma proporcional la pensión respetando los topes
                                    if (ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador == 807 || item.CalcularPercepcionesal100 == true)
                                        percepcionTotal = imp_Retroactivovyad * item.Porcentaje.Value;
                                    else
                                        percepcionTotal = imp_totalvyad * item.Porcentaje.Value;
                                    // Collected voucher and aid shares are subtracted from the
                                    // remainder once, after the loop.
                                    descuentoDespensaPension += percepcionTotal;

                                    impDeduc = cuota + percepcionTotal;

                                    // Lowers the voucher and aid base for the remainder-based
                                    // pensions that follow. The 100% pensions keep using
                                    // imp_Retroactivovyad.
                                    imp_totalvyad = imp_totalvyad - percepcionTotal;
                                }

                                decimal cantDiasProp;
                                cantDiasProp = 0;
                                aux = 0;
                                //Si la pensión no ha sido aplicada, calcular la proporcionalidad por días
                                if (item.EsAplicado == false)// nuevo ingreso
                                {
                                    // Si la fecha inicio de la nómina es posterior a la fecha inicio de la pensión
                                    //hace un ajuste        
                                    cantDiasProp = Math.Max(0, (decimal)(NominaTrabajador.Nomina.FechaInicio - item.FechaInicio).TotalDays);
                                    // Prorates the deduction by the days between the pension start
                                    // and the pay-run start. For example, a deduction of 3000 over
                                    // a 15-day run with a 5-day gap gives an AJUSTE of 1000. When
                                    // the pension starts after the run, the day count is zero: no
                                    // AJUSTE is recorded and the remainder is left as it is.
                                    aux = impDeduc / (decimal)NominaTrabajador.DiasNomina * cantDiasProp;
                                    // The AJUSTE entry is added directly, without the duplicate
                                    // check.
                                    if (aux > 0)
                                    {
                                        PensionesTrabajador remanente = new PensionesTrabajador();
                                        remanente.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                        remanente.IdPensionTrabajador = item.IdPensionTrabajador;
                                        remanente.Importe = aux;
                                        remanente.Concepto = "AJUSTE";
                                        NominaTrabajador.ListaPensionesTrabajador.Add(remanente);
                                    }
                                    //La diferencia hasta llegar al 100% se le carga a la pensión alimenticia como sueldo remanente
                                    sueldoremanente = sueldoremanente - aux;
                                }

                                // The pension entry keeps the full deduction. The prorated part is
                                // only recorded separately as AJUSTE.
                                dto.Importe = impDeduc;
                                dto.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                                // valida que la pension alimenticia no existan entidades duplicadas
                                // se requiere para no generar un error en la BD
                                if (impDeduc > 0)
                                {
                                    // When an entry with the same pension id and concept is
                                    // already listed, nothing is added.
                                    if (!ValidarDuplicado(NominaTrabajador.ListaPensionesTrabajador, dto.IdPensionTrabajador, dto.Concepto))
                                    {
                                        NominaTrabajador.ListaPensionesTrabajador.Add(dto);
                                    }
                                }
                                //La diferencia hasta llegar al 100% se le carga a la pensión alimenticia como sueldo remanente
                                sueldoremanente = sueldoremanente - cuota;
                            }
                        }
                    }

                    

                    decimal sumadescuentos;
                    // Union dues are subtracted after the pension loop. They do not lower the base
                    // the pensions were taken from, but they do lower the stored remainder.
                    var cuotan = NominaTrabajador.PlantillaNominaDeduccionesRelacionLaboral.Where(x => x.Deducciones_ctDeduccion.Deduccion == "CUOTA SINDICAL").Select(q => q.IdPlantillaNominaDeduccion).ToArray();

                    sumadescuentos = NominaTrabajador.Suma(NominaTrabajador.ListaDeduccionesTrabajadores.Where(z => z.IdConvenioLaboralTrabajadorCategoria == Idcltc && cuotan.Contains(z.IdPlantillaNominaDeduccion)).ToList());
                    sueldoremanente = sueldoremanente - sumadescuentos;
                    sueldoremanente -= descuentoDespensaPension;

                    // The final remainder is stored for this category so a later call starts from
                    // it. A variable found earlier is removed and replaced with the new amount.
                    if (sueldoremanenteanterior == null)
                    {

                        VariablesNominaTrabajador var = new VariablesNominaTrabajador();
                        var.Concepto = "SUELDO REMANENTE PENSION";
                        var.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        var.Importe = sueldoremanente;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(var);
                    }
                    else
                    {
                        NominaTrabajador.ListaVariablesNominaTrabajador.Remove(sueldoremanenteanterior);
 
                        
                        VariablesNominaTrabajador varconnombre = new VariablesNominaTrabajador();
                        varconnombre.Concepto = "SUELDO REMANENTE PENSION";
                        varconnombre.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        varconnombre.Importe = sueldoremanente;
                        NominaTrabajador.ListaVariablesNominaTrabajador.Add(varconnombre);

                    }



                }
            }
        }
    }
}
