/*
 * Computes the grocery support perception for one worker category. Eligibility depends on the
 * labor relation of the payroll template. CONFIANZA or MANDO relations defer to
 * AyudaDespensaExcepciones.Calcular, and DOCENTE-CONTRATO payrolls on an HORAS EXTRAORDINARIAS
 * template admit only the listed worker ids. Every other relation follows the Calcular flag of the
 * first non-PROPORCIONALES template row. The amount is the category's CostoAyudaDespensa times
 * hours times days, rounded to cents, and it is added to ListaPercepcionesTrabajadores only when
 * positive.
 */
using Nova.Models.Nomina;
using System;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Percepciones
{
    public class AyudaDespensa : IPercepcionBehavior
    {
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per=null)
        {
            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA").FirstOrDefault() != null)
            {
                // Skips template rows whose plantilla contains "PROPORCIONALES"; if only such rows
                // exist, this is null and the else branch adds nothing.
                Percepciones_stPlantillaNominaPercepciones AyudaDespensa = NominaTrabajador.PlantillaNominaPercepciones.Where(x => !x.Nomina_ctPlantillaNomina.Plantilla.Contains("PROPORCIONALES") && x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA").FirstOrDefault();
                // Picks the hourly cost record for the category of this worker's plaza; its
                // CostoAyudaDespensa drives the amount below.
                Plazas_ctCostoHoraJornada HoraJornada = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();
                bool AgregaDespensa = false;

                // Both markers are tested with Contains on the relation name, so any relation
                // whose name includes CONFIANZA or MANDO takes this branch before the other tests.
                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("CONFIANZA") || NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("MANDO"))
                {
                    if (AyudaDespensaExcepciones.Calcular(ConvenioLaboralTrabajadorCategoria))
                        AgregaDespensa = true;
                }
                else if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("DOCENTE-CONTRATO") && NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Plantilla.Contains("HORAS EXTRAORDINARIAS"))
                {
                    // In this branch, eligibility is a fixed list of worker ids compared against
                    // IdTrabajador.
                    int[] TrabConDesp = { 4968 };
                    if (TrabConDesp.Contains(ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador))
                        AgregaDespensa = true;

                }
                else
                {
                    // Here eligibility is the per-row Calcular flag of the template row found
                    // above.
                    if (AyudaDespensa != null && AyudaDespensa.Calcular)
                        AgregaDespensa = true;
                }
                if (AgregaDespensa)
                {
                    PercepcionesNominaTrabajador percepcion = new PercepcionesNominaTrabajador();
                    // Falls back to 0 when the category has no DIASLABORADOS variable. That makes
                    // the non-CONFIANZA amount 0, and the perception is then not added.
                    decimal ddp = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria && s.Concepto == "DIASLABORADOS").FirstOrDefault()?.Importe ?? 0;

                    percepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    percepcion.IdNomina = NominaTrabajador.IdNomina;
                    // This id comes from the first matching row without the PROPORCIONALES filter,
                    // so it can differ from the row used for eligibility.
                    percepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA").FirstOrDefault().IdPlantillaNominaPercepcion;
                    percepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                    percepcion.IdPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == percepcion.IdPlantillaNominaPercepcion).FirstOrDefault().IdPercepcion;
                    percepcion.Percepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.IdPlantillaNominaPercepcion == percepcion.IdPlantillaNominaPercepcion).FirstOrDefault().Percepciones_ctPercepcion.Percepcion;

                    // CONFIANZA pays 8 hours for every payroll day: cost 5 over 15 days gives 5 *
                    // 8 * 15 = 600. All other relations, MANDO included, pay 7 hours per worked
                    // day: 10 DIASLABORADOS gives 5 * 7 * 10 = 350.
                    if(NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("CONFIANZA"))
                        percepcion.Importe = HoraJornada.CostoAyudaDespensa * 8 * (decimal)NominaTrabajador.DiasNomina;
                    else
                        percepcion.Importe = HoraJornada.CostoAyudaDespensa * 7 * ddp;
                    // Decimal Math.Round without a mode uses banker's rounding, so 12.345 becomes
                    // 12.34.
                    percepcion.Importe = Math.Round(percepcion.Importe, 2);
                    percepcion.Tipo = "NORMAL";
                    percepcion.EsVariable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA").FirstOrDefault().Percepciones_ctPercepcion.EsVariable.Value;
                    percepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                    if (percepcion.Importe > 0)
                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(percepcion);
                }
            }
        }
        /// <summary>
        /// The Ajuste flag is ignored; interface callers reach the same calculation with per null,
        /// which this class does not read.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste) => Calcular(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
    }
}
