/*
 * Turns a worker's absence incidences for the payroll's fortnight into proportional deductions on
 * one payroll record. Calcular is the IDeduccionBehavior entry point. It checks that the template
 * has an absence deduction, reads the DIASLABORADOS variable, and picks out the worker's absences
 * for the payroll's fortnight and year. It then groups them by category and calls creaFalta once
 * per group. creaFalta first writes one FaltasTrabajador record per absence and concept into
 * ListaFaltasTrabajador. It then sums those records per concept into DeduccionesNominaTrabajador
 * entries, lowers DiasPagados and writes the INCIDENCIAS and TOTAL_FALTAS_QNA variables. Concepts
 * are matched by their exact names in the payroll template, and all results are written onto the
 * NominaTrabajador passed in, so the per-absence records must exist before the sums read them.
 */
using Nova.Models.Calculos.Deducciones;
using Nova.Models.Nomina;
using System;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Collections.Generic;

namespace Nova.Models.Calculos.Deducciones
{
    /// <summary>
    /// Stateless deduction behavior: it has no fields, and every input and output travels through
    /// the NominaTrabajador and category passed to Calcular.
    /// </summary>
    public class FaltasBase : IDeduccionBehavior
    {
        /// <summary>
        /// Runs in two phases over one group of absences. The loop adds a share record per absence
        /// and concept to ListaFaltasTrabajador. The block after it turns the records belonging to
        /// these absences into one deduction per concept. ConvenioLaboralTrabajadorCategoria
        /// supplies the worker id and the category id written on every record. diaslaborados is the
        /// divisor for the shares based on a perception.
        /// </summary>
        private void creaFalta(Nomina_stNominaTrabajador NominaTrabajador, Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, List<IncidenciaPermiso_stIncidenciaTrabajador> faltastrabajador, int diaslaborados)
        {
            //************************CALCULO FALTAS INJUSTIFICADAS*********************
            int IdTabuladorHora = 15;
            // This starting value is replaced by the rate lookup at the top of each iteration, so
            // every absence uses the rate row found for its own category and dates.
            Plazas_ctCostoHoraJornada Tabulador = new Plazas_ctCostoHoraJornada();
            // totaldiasfaltas sums the days of every absence that has an end date. diasfaltas
            // holds only the current absence's days and keeps the last value after the loop.
            int totaldiasfaltas = 0;
            int diasfaltas = 0;
            foreach (var faltatrabajador in faltastrabajador)
            {
                // The rate row must match the absence's category and cover the whole pay period.
                // If the rate changes inside the period, the row in force on the absence's start
                // date is used. With neither, Tabulador is null and the base salary and efficiency
                // steps fail when they read it.
                Tabulador = NominaTrabajador.Plazas_ctCostoHoraJornadaTodos.Where(c => c.IdCategoria == faltatrabajador.Convenios_stConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.IdCategoria && c.FechaInicio <= NominaTrabajador.Nomina_stNomina.FechaInicio && c.FechaTermino >= NominaTrabajador.Nomina_stNomina.FechaTermino).FirstOrDefault()
                    ?? NominaTrabajador.Plazas_ctCostoHoraJornadaTodos.Where(c => c.IdCategoria == faltatrabajador.Convenios_stConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.IdCategoria && c.FechaInicio <= faltatrabajador.FechaInicio && c.FechaTermino >= faltatrabajador.FechaInicio).FirstOrDefault();

                // Fresh record objects per absence, so every record added to the list is a
                // separate entry. The variable names do not match the concepts:
                // parteProporcionaldias carries the marginal-zone share, parteProporcionalhorasDom
                // the administrative expense, parteProporcionalhorasSab the quinquenio, and
                // parteProporcionaldespensa the transport aid.
                Nova.Models.Nomina.FaltasTrabajador parteProporcionalhorasnormal = new Nova.Models.Nomina.FaltasTrabajador();
                Nova.Models.Nomina.FaltasTrabajador parteProporcionalhorasSab = new Nova.Models.Nomina.FaltasTrabajador();
                Nova.Models.Nomina.FaltasTrabajador parteProporcionalhorasDom = new Nova.Models.Nomina.FaltasTrabajador();
                Nova.Models.Nomina.FaltasTrabajador parteProporcionaldias = new Nova.Models.Nomina.FaltasTrabajador();
                Nova.Models.Nomina.FaltasTrabajador parteProporcionaldespensa = new Nova.Models.Nomina.FaltasTrabajador();
                Nova.Models.Nomina.FaltasTrabajador parteProporcionalEfic = new Nova.Models.Nomina.FaltasTrabajador();

                // An absence with no end date recorded yet has no day count, so it is skipped. The
                // day count includes both ends: for example, an absence from the 3rd to the 5th
                // gives 2 days of difference plus 1, so 3 days.
                if (!faltatrabajador.FechaTermino.HasValue)
                    continue;
                // Convert.ToInt32 rounds TotalDays to the nearest whole number, with halves going
                // to the even number. If the dates carry times, a 2.5-day difference becomes 2,
                // and the absence then counts 3 days.
                TimeSpan restahoras = faltatrabajador.FechaTermino.Value - faltatrabajador.FechaInicio;
                diasfaltas = Convert.ToInt32(restahoras.TotalDays) + 1;
                totaldiasfaltas = totaldiasfaltas + diasfaltas;


                // Concepts are found by exact deduction name in the template. If there is no
                // "FALTA SUELDO" row, no salary share is recorded for any absence.
                Deducciones_stPlantillaNominaDeducciones faltaSueldo = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA SUELDO").FirstOrDefault();
                if (faltaSueldo != null)
                {
                    // The salary share is minimum daily hours of the category's working day × cost
                    // per hour × absence days. For example, 8 hours × 50 × 3 days = 1200. It does
                    // not depend on any perception record of the worker.
                    parteProporcionalhorasnormal.Importe = Tabulador.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMinimo * Tabulador.CostoPorHora * diasfaltas;
                    parteProporcionalhorasnormal.IdIncidenciaTrabajador = faltatrabajador.IdIncidenciaTrabajador;
                    parteProporcionalhorasnormal.IdDeduccion = faltaSueldo.IdDeduccion;
                    parteProporcionalhorasnormal.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    parteProporcionalhorasnormal.IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                    NominaTrabajador.ListaFaltasTrabajador.Add(parteProporcionalhorasnormal);
                }
                //FALTA APOYO ZONA MARGINAL
                Deducciones_stPlantillaNominaDeducciones faltaApoyoZm = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA APOYO ZONA MARGINAL").FirstOrDefault();
                // The marginal-zone share needs two things: the template deduction, and a
                // perception record for the template's "APOYO ZONA MARGINAL" perception already
                // present for this category in ListaPercepcionesTrabajadores. PercApoyoZona
                // records whether that record exists.
                Percepciones_stPlantillaNominaPercepciones regprezm = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO ZONA MARGINAL").FirstOrDefault();

                Boolean PercApoyoZona = false;
                if (regprezm != null)
                {
                    var existe = NominaTrabajador.ListaPercepcionesTrabajadores.Where(x => x.IdPlantillaNominaPercepcion == regprezm.IdPlantillaNominaPercepcion && x.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                    if (existe != null)
                        PercApoyoZona = true;
                }
                // idpernomina is shared by the marginal-zone, administrative and quinquenio
                // blocks. Each later block sets it back to 0 before its own lookup, so a missing
                // template perception never reuses the previous block's id.
                short idpernomina = 0;
                if (faltaApoyoZm != null && PercApoyoZona == true)
                {
                    var aux = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO ZONA MARGINAL").FirstOrDefault();
                    if (aux != null)
                        idpernomina = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO ZONA MARGINAL").FirstOrDefault().IdPlantillaNominaPercepcion;
                    // This repeats the lookup that set PercApoyoZona, so when this point is
                    // reached percApoyoZM is that same perception record.
                    var percApoyoZM = NominaTrabajador.ListaPercepcionesTrabajadores.Where(x => x.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && x.IdPlantillaNominaPercepcion == idpernomina).FirstOrDefault();
                    if (percApoyoZM != null)
                    {
                        // The share is the worker's perception amount divided by days worked and
                        // multiplied by absence days. For example, 1500 / 15 × 3 = 300. The
                        // division happens before the multiplication, in the Importe's numeric
                        // type.
                        parteProporcionaldias.Importe = percApoyoZM.Importe / diaslaborados * diasfaltas;
                        parteProporcionaldias.IdIncidenciaTrabajador = faltatrabajador.IdIncidenciaTrabajador;
                        parteProporcionaldias.IdDeduccion = faltaApoyoZm.IdDeduccion;
                        parteProporcionaldias.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        parteProporcionaldias.IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                        NominaTrabajador.ListaFaltasTrabajador.Add(parteProporcionaldias);
                    }                    
                }
                //FALTA GASTO ADMINISTRATIVO
                Deducciones_stPlantillaNominaDeducciones faltaGasAdministrativo = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA GASTO ADMINISTRATIVO").FirstOrDefault();
                // The administrative expense share is gated only on the template deduction. It is
                // recorded only if the worker has a perception record for the template's "GASTO
                // ADMINISTRATIVO" perception under this category.
                if (faltaGasAdministrativo != null)
                {
                    var aux = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GASTO ADMINISTRATIVO").FirstOrDefault();
                    // Reset so that, with no "GASTO ADMINISTRATIVO" template perception, the
                    // lookup below searches for id 0 instead of the marginal-zone id left from
                    // above.
                    idpernomina = 0;
                    if (aux != null)
                        idpernomina = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GASTO ADMINISTRATIVO").FirstOrDefault().IdPlantillaNominaPercepcion;
                    var percApoyoZM = NominaTrabajador.ListaPercepcionesTrabajadores.Where(x => x.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && x.IdPlantillaNominaPercepcion == idpernomina).FirstOrDefault();
                    if (percApoyoZM != null)
                    {
                        // Same proportion as the marginal-zone share: perception amount / days
                        // worked × absence days. For example, 600 / 15 × 2 = 80.
                        parteProporcionalhorasDom.Importe = percApoyoZM.Importe / diaslaborados * diasfaltas;
                        parteProporcionalhorasDom.IdIncidenciaTrabajador = faltatrabajador.IdIncidenciaTrabajador;
                        parteProporcionalhorasDom.IdDeduccion = faltaGasAdministrativo.IdDeduccion;
                        parteProporcionalhorasDom.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        parteProporcionalhorasDom.IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                        NominaTrabajador.ListaFaltasTrabajador.Add(parteProporcionalhorasDom);
                    }                    
                }
                //QUINQUENIO
                Deducciones_stPlantillaNominaDeducciones faltaQ = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA QUINQUENIO").FirstOrDefault();
                // The quinquenio share follows the administrative expense pattern: template
                // deduction, then the worker's perception record for the template "QUINQUENIO"
                // perception, then amount / days worked × absence days.
                if (faltaQ != null)
                {
                    idpernomina = 0;
                    var QU = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO").FirstOrDefault();
                    if (QU != null)
                        idpernomina = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO").FirstOrDefault().IdPlantillaNominaPercepcion;
                    var perQ = NominaTrabajador.ListaPercepcionesTrabajadores.Where(x => x.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && x.IdPlantillaNominaPercepcion == idpernomina).FirstOrDefault();
                    if (perQ != null)
                    {
                        // For example, a quinquenio perception of 450 with 15 days worked and 1
                        // absence day gives 450 / 15 × 1 = 30.
                        parteProporcionalhorasSab.Importe = perQ.Importe / diaslaborados * diasfaltas;
                        parteProporcionalhorasSab.IdIncidenciaTrabajador = faltatrabajador.IdIncidenciaTrabajador;
                        parteProporcionalhorasSab.IdDeduccion = faltaQ.IdDeduccion;
                        parteProporcionalhorasSab.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        parteProporcionalhorasSab.IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                        NominaTrabajador.ListaFaltasTrabajador.Add(parteProporcionalhorasSab);
                    }                    
                }
                //****************AYUDA PARA TRANSPORTE**********************
                if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA TRANSPORTE").FirstOrDefault() != null && NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA AYUDA PARA TRANSPORTE").FirstOrDefault() != null)
                {
                    // The transport aid uses the template amount divided by the fixed divisor
                    // rather than days worked. For example, 300 / 15 = 20 per day, so 60 for 3
                    // days. This step runs only when the template also holds the matching absence
                    // deduction.
                    parteProporcionaldespensa.Importe = (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA TRANSPORTE").FirstOrDefault().Importe / (decimal)IdTabuladorHora).Value * diasfaltas;
                    parteProporcionaldespensa.IdIncidenciaTrabajador = faltatrabajador.IdIncidenciaTrabajador;
                    parteProporcionaldespensa.IdDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA AYUDA PARA TRANSPORTE").FirstOrDefault().IdDeduccion;
                    parteProporcionaldespensa.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    parteProporcionaldespensa.IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                    NominaTrabajador.ListaFaltasTrabajador.Add(parteProporcionaldespensa);
                }
                //EFICIENCIA
                if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "EFICIENCIA EN EL TRABAJO").FirstOrDefault() != null && NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA EFICIENCIA EN EL TRABAJO").FirstOrDefault() != null)
                {
                    // The efficiency share is efficiency cost × DiasNomina × maximum hours /
                    // DiasNomina × absence days. The DiasNomina factors cancel, so with cost 10,
                    // maximum 8 hours and 3 days it is 10 × 15 × 8 / 15 × 3 = 240.
                    parteProporcionalEfic.Importe = Tabulador.CostoEficienciaJornada * NominaTrabajador.DiasNomina * Tabulador.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo / NominaTrabajador.DiasNomina * diasfaltas;
                    parteProporcionalEfic.IdIncidenciaTrabajador = faltatrabajador.IdIncidenciaTrabajador;
                    // As with transport, this step runs only when the template also holds the
                    // matching absence deduction.
                    parteProporcionalEfic.IdDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA EFICIENCIA EN EL TRABAJO").FirstOrDefault().IdDeduccion;
                    parteProporcionalEfic.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    parteProporcionalEfic.IdTrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                    NominaTrabajador.ListaFaltasTrabajador.Add(parteProporcionalEfic);
                }
            }
            //AGREGO FALTAS
            if (diasfaltas > 0)
            {
                // Created outside the salary block because its Importe is read again for the
                // INCIDENCIAS variable at the end, whether or not the salary deduction was added.
                Nova.Models.Nomina.DeduccionesNominaTrabajador Deduccionfalta = new Nova.Models.Nomina.DeduccionesNominaTrabajador();
                // Each block below sums every record for this worker, deduction id and these absences, so one
                // deduction per concept covers all the absences. Totals of zero or less are not
                // added.
                Deducciones_stPlantillaNominaDeducciones faltaSueldo = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA SUELDO").FirstOrDefault();
                if (faltaSueldo != null)
                {
                    // Only records whose incidence id is in this call's list are summed. Records
                    // written by earlier calls for the worker's other category groups have other
                    // incidence ids and are left out, so each group gets its own totals.
                    decimal importeSueldo = NominaTrabajador.ListaFaltasTrabajador.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador && a.IdDeduccion == faltaSueldo.IdDeduccion && faltastrabajador.Any(f => f.IdIncidenciaTrabajador == a.IdIncidenciaTrabajador)).Sum(a => a.Importe);

                    Deduccionfalta.EsImprimibleRecibo = true;
                    Deduccionfalta.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    // Each summed deduction is tied to the payroll id, the category and the
                    // template deduction row. It is marked to print on the receipt.
                    Deduccionfalta.IdNomina = NominaTrabajador.Nomina.IdNomina;
                    Deduccionfalta.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA SUELDO").FirstOrDefault().IdPlantillaNominaDeduccion;
                    Deduccionfalta.Importe = importeSueldo;

                    if (Deduccionfalta.Importe > 0)
                        NominaTrabajador.ListaDeduccionesTrabajadores.Add(Deduccionfalta);
                }


                //AGREGA QUINQUENIO
                Deducciones_stPlantillaNominaDeducciones faltaQ = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA QUINQUENIO").FirstOrDefault();
                // The quinquenio deduction is built only when the worker has the perception
                // record. That is the same condition under which the loop wrote quinquenio
                // records, so the sum here always has the records it needs.
                if (faltaQ != null)
                {
                    Nova.Models.Nomina.DeduccionesNominaTrabajador dedQ = new Nova.Models.Nomina.DeduccionesNominaTrabajador();
                    Percepciones_stPlantillaNominaPercepciones QU = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO").FirstOrDefault();
                    int IdPlantillaNominaPercepcion = 0;
                    if (QU != null)
                        IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "QUINQUENIO").FirstOrDefault().IdPlantillaNominaPercepcion;
                    var perQ = NominaTrabajador.ListaPercepcionesTrabajadores.Where(x => x.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && x.IdPlantillaNominaPercepcion == IdPlantillaNominaPercepcion).FirstOrDefault();

                    if (perQ != null)
                    {
                        // For example, two absences with quinquenio shares of 30 and 60 give one
                        // deduction of 90.
                        decimal importeQ = NominaTrabajador.ListaFaltasTrabajador.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador && a.IdDeduccion == faltaQ.IdDeduccion && faltastrabajador.Any(f => f.IdIncidenciaTrabajador == a.IdIncidenciaTrabajador)).Sum(a => a.Importe);

                        dedQ.EsImprimibleRecibo = true;
                        dedQ.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        dedQ.IdNomina = NominaTrabajador.Nomina.IdNomina;
                        dedQ.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA QUINQUENIO").FirstOrDefault().IdPlantillaNominaDeduccion;
                        dedQ.Importe = importeQ;

                        if (dedQ.Importe > 0)
                            NominaTrabajador.ListaDeduccionesTrabajadores.Add(dedQ);
                    }
                }

                //AGREGA GASTO ADMINISTRATIVO
                Deducciones_stPlantillaNominaDeducciones faltaGasAdmin = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA GASTO ADMINISTRATIVO").FirstOrDefault();
                // Same structure as the quinquenio block: template deduction, template perception,
                // worker's perception record, then the sum over this group's records.
                if (faltaGasAdmin != null)
                {
                    Nova.Models.Nomina.DeduccionesNominaTrabajador dedGA = new Nova.Models.Nomina.DeduccionesNominaTrabajador();
                    Percepciones_stPlantillaNominaPercepciones GA = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GASTO ADMINISTRATIVO").FirstOrDefault();
                    // The 0 stands for "no template perception", as in the loop, so the perception
                    // lookup below finds a record only when the template row exists.
                    short IdPlantillaNominaPercepcion = 0;
                    if (GA != null)
                        IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "GASTO ADMINISTRATIVO").FirstOrDefault().IdPlantillaNominaPercepcion;
                    var perGA = NominaTrabajador.ListaPercepcionesTrabajadores.Where(x => x.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && x.IdPlantillaNominaPercepcion == IdPlantillaNominaPercepcion).FirstOrDefault();
                    if (perGA != null)
                    {
                        decimal importeGA = NominaTrabajador.ListaFaltasTrabajador.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador && a.IdDeduccion == faltaGasAdmin.IdDeduccion && faltastrabajador.Any(f => f.IdIncidenciaTrabajador == a.IdIncidenciaTrabajador)).Sum(a => a.Importe);
                        dedGA.EsImprimibleRecibo = true;
                        dedGA.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        dedGA.IdNomina = NominaTrabajador.Nomina.IdNomina;
                        dedGA.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA GASTO ADMINISTRATIVO").FirstOrDefault().IdPlantillaNominaDeduccion;
                        dedGA.Importe = importeGA;

                        if (dedGA.Importe > 0)
                            NominaTrabajador.ListaDeduccionesTrabajadores.Add(dedGA);
                    }

                }

                //AGREGA FALTA AYUDA PARA TRANSPORTE
                Deducciones_stPlantillaNominaDeducciones Faltaayudagto = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA AYUDA PARA TRANSPORTE").FirstOrDefault();
                // Here, as in the loop, only the template perception is required, not a perception
                // record of the worker. This matches the condition under which transport records
                // were written.
                if (Faltaayudagto != null)
                {
                    var ayudatrans = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA TRANSPORTE").FirstOrDefault();
                    if (ayudatrans != null)
                    {
                        Nova.Models.Nomina.DeduccionesNominaTrabajador DeduccionFaltaayudagto = new Nova.Models.Nomina.DeduccionesNominaTrabajador();
                        short IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA TRANSPORTE").FirstOrDefault().IdPlantillaNominaPercepcion;

                        // For example, absences of 3 and 2 days with a 300 template amount give 60
                        // + 40 = 100.
                        decimal importeAyudaGto = NominaTrabajador.ListaFaltasTrabajador.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador && a.IdDeduccion == Faltaayudagto.IdDeduccion && faltastrabajador.Any(f => f.IdIncidenciaTrabajador == a.IdIncidenciaTrabajador)).Sum(a => a.Importe);

                        DeduccionFaltaayudagto.EsImprimibleRecibo = true;
                        DeduccionFaltaayudagto.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        DeduccionFaltaayudagto.IdNomina = NominaTrabajador.Nomina.IdNomina;
                        DeduccionFaltaayudagto.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA AYUDA PARA TRANSPORTE").FirstOrDefault().IdPlantillaNominaDeduccion;
                        DeduccionFaltaayudagto.Importe = importeAyudaGto;

                        if (DeduccionFaltaayudagto.Importe > 0)
                        NominaTrabajador.ListaDeduccionesTrabajadores.Add(DeduccionFaltaayudagto);
                    }
                }
                //AGREGA FALTA EFICIENCIA EN EL TRABAJO
                Deducciones_stPlantillaNominaDeducciones faltaefic = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA EFICIENCIA EN EL TRABAJO").FirstOrDefault();
                // Efficiency is summed under the same template-only condition as its per-absence
                // records.
                if (faltaefic != null)
                {
                    Nova.Models.Nomina.DeduccionesNominaTrabajador FaltaEfic = new Nova.Models.Nomina.DeduccionesNominaTrabajador();
                    Percepciones_stPlantillaNominaPercepciones PEf = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "EFICIENCIA EN EL TRABAJO").FirstOrDefault();
                    if (PEf != null)
                    {
                        short IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "EFICIENCIA EN EL TRABAJO").FirstOrDefault().IdPlantillaNominaPercepcion;

                        // Sums the efficiency shares of this group's absences; a group with one
                        // 3-day absence at 240 gives 240.
                        decimal importeFaltaEfic = NominaTrabajador.ListaFaltasTrabajador.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador && a.IdDeduccion == faltaefic.IdDeduccion && faltastrabajador.Any(f => f.IdIncidenciaTrabajador == a.IdIncidenciaTrabajador)).Sum(a => a.Importe);

                        FaltaEfic.EsImprimibleRecibo = true;
                        FaltaEfic.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        FaltaEfic.IdNomina = NominaTrabajador.Nomina.IdNomina;
                        FaltaEfic.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA EFICIENCIA EN EL TRABAJO").FirstOrDefault().IdPlantillaNominaDeduccion;
                        FaltaEfic.Importe = importeFaltaEfic;

                        if (FaltaEfic.Importe > 0)
                            NominaTrabajador.ListaDeduccionesTrabajadores.Add(FaltaEfic);                        
                    }
                }

                //AGREGA FALTA APOYO ZONA MARGINAL
                Deducciones_stPlantillaNominaDeducciones falzonmar = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA APOYO ZONA MARGINAL").FirstOrDefault();
                // The marginal-zone deduction checks only that the template perception exists. Its
                // per-absence records were written only when the worker also had the perception
                // record, so without that record the sum is 0 and nothing is added.
                if (falzonmar != null)
                {
                    Nova.Models.Nomina.DeduccionesNominaTrabajador DeduccionFalapoyozm = new Nova.Models.Nomina.DeduccionesNominaTrabajador();
                    Percepciones_stPlantillaNominaPercepciones percepazm = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO ZONA MARGINAL").FirstOrDefault();
                    if (percepazm != null)
                    {
                        short IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "APOYO ZONA MARGINAL").FirstOrDefault().IdPlantillaNominaPercepcion;

                        // Same filter as the other concepts: this worker, this deduction id and
                        // incidences from this group only.
                        decimal importefaltazm = NominaTrabajador.ListaFaltasTrabajador.Where(a => a.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador && a.IdDeduccion == falzonmar.IdDeduccion && faltastrabajador.Any(f => f.IdIncidenciaTrabajador == a.IdIncidenciaTrabajador)).Sum(a => a.Importe);
                        bool EsImprimibleRecibo = true;
                        DeduccionFalapoyozm.EsImprimibleRecibo = EsImprimibleRecibo;
                        DeduccionFalapoyozm.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                        DeduccionFalapoyozm.IdNomina = NominaTrabajador.Nomina.IdNomina;
                        DeduccionFalapoyozm.IdPlantillaNominaDeduccion = NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion == "FALTA APOYO ZONA MARGINAL").FirstOrDefault().IdPlantillaNominaDeduccion;
                        DeduccionFalapoyozm.Importe = importefaltazm;

                        if (DeduccionFalapoyozm.Importe > 0)
                        NominaTrabajador.ListaDeduccionesTrabajadores.Add(DeduccionFalapoyozm);
                    }
                }

                // DiasPagados drops by the days of every absence in this group with an end date.
                // Calcular may call this once per category group, so the reductions add up across
                // calls. The result is cast back to short.
                NominaTrabajador.DiasPagados = (short)(NominaTrabajador.DiasPagados - totaldiasfaltas);
                Nova.Models.Nomina.VariablesNominaTrabajador VariableIncidencia = new Nova.Models.Nomina.VariablesNominaTrabajador();
                VariableIncidencia.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                // A new INCIDENCIAS variable is added on every call rather than updated. It
                // carries the salary deduction amount built above, so one entry appears per
                // category group.
                VariableIncidencia.Concepto = "INCIDENCIAS";
                VariableIncidencia.Importe = Deduccionfalta.Importe;
                NominaTrabajador.ListaVariablesNominaTrabajador.Add(VariableIncidencia);

                // TOTAL_FALTAS_QNA accumulates across calls for the same category. It adds
                // totaldiasfaltas, the days of all absences in this call.
                Nova.Models.Nomina.VariablesNominaTrabajador VariableTotalFaltas = NominaTrabajador.ListaVariablesNominaTrabajador.Where(x => x.Concepto == "TOTAL_FALTAS_QNA" && x.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
                if (VariableTotalFaltas != null)
                    VariableTotalFaltas.Importe = VariableTotalFaltas.Importe + totaldiasfaltas;
                else
                {
                    Nova.Models.Nomina.VariablesNominaTrabajador VariableTotalracolado = new Nova.Models.Nomina.VariablesNominaTrabajador();
                    VariableTotalracolado.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    VariableTotalracolado.Concepto = "TOTAL_FALTAS_QNA";
                    // The first group to reach this point creates the entry with its own day
                    // total. For example, 3 days gives 3.
                    VariableTotalracolado.Importe = (decimal)totaldiasfaltas;
                    NominaTrabajador.ListaVariablesNominaTrabajador.Add(VariableTotalracolado);

                }
            }
        }
        /// <summary>
        /// Entry point of the deduction behavior. It needs the payroll record with its template,
        /// variables, incidences and rate tables already loaded. Its results are written only into
        /// that record's lists and counters.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
            // Nothing is computed unless at least one template deduction has "FALTA" anywhere in
            // its name. This is a looser test than the exact names matched in creaFalta.
            if (NominaTrabajador.PlantillaNominaDeducciones.Where(x => x.Deducciones_ctDeduccion.Deduccion.Contains("FALTA")).FirstOrDefault() != null)
            {
                // The DIASLABORADOS variable for this category must already be on the payroll
                // record. Its amount is truncated to int and becomes the divisor for the
                // perception-based shares.
                int diaslaborados = (int)NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.Concepto == "DIASLABORADOS" && s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault().Importe;

                int diasfalt = 0;
                int diasfaltas = 0;

                List<IncidenciaPermiso_stIncidenciaTrabajador> faltastrabajador;
                if (NominaTrabajador.IncidenciaTrabajador != null )
                {
                    // The template name selects the incidence source. Templates containing "CCT"
                    // read IncidenciaTrabajadorCCT and take applied and unapplied absences alike.
                    // Other templates read IncidenciaTrabajador and keep only absences not yet
                    // applied.
                    if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("CCT"))
                    {
                        // Both filters keep incidences of this worker whose type name contains
                        // "FALTA" and whose payroll fortnight and year match the payroll's. They
                        // are ordered by start date, which fixes the order of the records written
                        // in creaFalta.
                        faltastrabajador = NominaTrabajador.IncidenciaTrabajadorCCT.Where(s => s.Convenios_stConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador && s.Catalogos_ctTipoIncidencia.Incidencia.Contains("FALTA") && s.QuincenaParaNomina == NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes && s.AñoParaNomina == NominaTrabajador.Nomina_stNomina.Año).OrderBy(g => g.FechaInicio).ToList();
                    }
                    else
                    {
                        faltastrabajador = NominaTrabajador.IncidenciaTrabajador.Where(s => s.Convenios_stConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador && s.Catalogos_ctTipoIncidencia.Incidencia.Contains("FALTA") && s.EsAplicada == false && s.QuincenaParaNomina == NominaTrabajador.Nomina_stNomina.Catalogos_ctQuincenaMes.QuincenaMes && s.AñoParaNomina == NominaTrabajador.Nomina_stNomina.Año).OrderBy(g => g.FechaInicio).ToList();
                    }

                    // Groups the selected absences by the category they were recorded under. Each
                    // category id appears once, so creaFalta runs once per category, and each
                    // run's totals cover only that category's absences.
                    IEnumerable<int> CategoriasQuincena = faltastrabajador.GroupBy(a => a.IdConvenioLaboralTrabajadorCategoria).Select(a => a.Key);

                    Plazas_ctCostoHoraJornada Tabulador = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();

                    foreach (int cat in CategoriasQuincena)
                    {
                        List<IncidenciaPermiso_stIncidenciaTrabajador> cuenta = faltastrabajador.Where(q => q.IdConvenioLaboralTrabajadorCategoria == cat).ToList();
                        // Each call passes the category received by Calcular, not the group's own
                        // category. Records, deductions and variables from every group are
                        // therefore written under that one category id.
                        creaFalta(NominaTrabajador, ConvenioLaboralTrabajadorCategoria, cuenta, (int)diaslaborados);
                    }

                }
            }
        }

    }
}
