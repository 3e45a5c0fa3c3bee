/*
 * Computes an advance on the year-end bonus in the period marked "15" for workers found in
 * TrabajadoresConAnticipoAguinaldo, and appends one perception line to the worker's list. The
 * amount is summed over the worker's bonus records. Each record contributes 30% of its daily gross
 * salary divided by its effective days and multiplied by the agreement's bonus days. The salary
 * field read depends on whether the payroll template's labor relation is DOCENTE.
 */
using Nova.Models.Nomina;
using System;
using System.Linq;

namespace Nova.Models.Calculos.Percepciones
{
    public class AguinaldoAnticipo : IPercepcionBehavior
    {
        /// <summary>
        /// Does nothing unless an ANTICIPO DE AGUINALDO template entry exists with Calcular set,
        /// the period is "15" and the worker has an advance entry. Once those hold, the line is
        /// added even if no record contributes an amount.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ANTICIPO DE AGUINALDO").FirstOrDefault() != null)
            {
                Percepciones_stPlantillaNominaPercepciones percepcion = NominaTrabajador.PlantillaNominaPercepciones.      Where(x => x.Percepciones_ctPercepcion.Percepcion == "ANTICIPO DE AGUINALDO").FirstOrDefault();
                if (percepcion.Calcular == true)
                {

                    if (NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes == "15")
                    {
                        var anticipoaguinaldo = NominaTrabajador.TrabajadoresConAnticipoAguinaldo.Where(z => z.IdTrabajador == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador).FirstOrDefault();
                        if (anticipoaguinaldo != null)
                        {

                            int idtrabajador = ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador;
                            Nova.Models.Nomina.PercepcionesNominaTrabajador PercepcionTrabajador = new Nova.Models.Nomina.PercepcionesNominaTrabajador();

                            bdNovaEntities _db = new bdNovaEntities();
                            PercepcionTrabajador.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            PercepcionTrabajador.IdNomina = NominaTrabajador.IdNomina;

                            PercepcionTrabajador.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ANTICIPO DE AGUINALDO").FirstOrDefault().IdPlantillaNominaPercepcion;

                            PercepcionTrabajador.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ANTICIPO DE AGUINALDO").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;

                            // This is declared outside the loop, but each record overwrites it
                            // before it is used.
                            decimal factortrabajador = 0;
                            var listaaguinaldoempleado = NominaTrabajador.ListaAguinaldoTrabajadores.Where(z => z.IdTrabajador == idtrabajador).ToList();
                            foreach (AguinaldoTrabajadores aguinaldotrabajador in listaaguinaldoempleado)
                            {
                                decimal sueldodiario = 0;
                                // Docente payrolls read the docente quinquenio salary field; every
                                // other relation reads the general one.
                                if (NominaTrabajador.Nomina_stNomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.Catalogos_ctRelacionLaboral.RelacionLaboral == "DOCENTE")
                                    sueldodiario = aguinaldotrabajador.SueldoBrutoQuinquenioDiarioDocente;
                                else
                                    sueldodiario = aguinaldotrabajador.SueldoBrutoQuinquenioDiario;
                                
                                // The per-record days divide the daily salary and also scale both
                                // factors below.
                                short diasefectivos = 0;
                                // In a projection every record is taken as 360 effective days.
                                // Otherwise a record with zero effective days adds
                                // nothing.
                                if (NominaTrabajador.EsProyeccion)
                                    diasefectivos = 360;
                                else
                                    diasefectivos = aguinaldotrabajador.DiasEfectivosLaborados;
                                if (diasefectivos == 0)
                                    continue;

                                decimal importepordia= sueldodiario / (decimal)diasefectivos;
                                // The year length comes from the current clock date, not from the
                                // payroll dates.
                                decimal diasano = DateTime.IsLeapYear(DateTime.Now.Year) ? (decimal)366 : (decimal)365;
                                string relacionlaboral = aguinaldotrabajador.RelacionConvenioLaboral;
                                // A missing labor-relation parameter aborts with an
                                // ApplicationException, which nothing here catches.
                                Catalogos_ctParametrosRelacionLaboral parametrorelacionlaboral = NominaTrabajador.ParametrosRelacionesLaborales.Where(a => a.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral == relacionlaboral).FirstOrDefault();
                                int diasconvenio = 0;
                                if (parametrorelacionlaboral != null)
                                    diasconvenio = parametrorelacionlaboral.DiasAguinaldo;
                                else
                                    throw new ApplicationException("No existe configurado para este año los dias de aguinaldo para el convenio laboral : " + relacionlaboral);
                                decimal porcentajefactortrabajador = 0;
                                decimal importedias = 0;
                                // Both factors carry diasefectivos / diasano, which cancels in
                                // pretrabajador and leaves importepordia × diasconvenio. For
                                // example, salary 36000, 360 days, 40 bonus days and a 365-day
                                // year give importepordia 100, factor ≈ 98.63, porcentaje ≈ 39.45,
                                // importedias ≈ 3945.21, pretrabajador 4000 and pretotal 1200.
                                factortrabajador = (diasefectivos * 100) / diasano;
                                porcentajefactortrabajador = (diasefectivos * diasconvenio) / diasano;
                                importedias = importepordia * porcentajefactortrabajador;
                                
                                decimal pretrabajador = (importedias * 100) / factortrabajador;
                                decimal pretotal = pretrabajador * 0.30m;
                                PercepcionTrabajador.Importe = PercepcionTrabajador.Importe + pretotal;
                            }

                            // The single line carries the sum of every record's 30% share.
                            PercepcionTrabajador.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "ANTICIPO DE AGUINALDO").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                            NominaTrabajador.ListaPercepcionesTrabajadores.Add(PercepcionTrabajador);
                        }
                    }
                }
            }
        }

        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null, string concepto = null)
        {
            throw new NotImplementedException();
        }

        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
            throw new NotImplementedException();
        }
    }
}
