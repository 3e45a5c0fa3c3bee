/*
 * Computes didactic-material percepciones for a worker whose template includes MATERIAL DIDACTICO
 * DE JORNADA. A base amount is built from weekly hours, the category's material rate and a day
 * count. The day count is the DIASLABORADOS variable, overridden by HorasHHBASE when present. For
 * homologated categories below the jornada's maximum hours, workers over 19 hours get a second
 * excess-hours entry, while others get the base amount recomputed at the excess rate.
 * Non-homologated categories keep the base amount but book it under AYUDA PARA MATERIAL DIDÁCTICO
 * DOCENTE. Each entry is added only when its amount is positive.
 */
using Nova.Models.Calculos.Percepciones;
using Nova.Models.Nomina;
using System;
using System.Linq;

namespace Nova.Models.Calculos.Percepciones
{
    public class MaterialDidacticoJornadaExcedente : IPercepcionBehavior
    {
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = "")
        {

            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "MATERIAL DIDACTICO DE JORNADA").FirstOrDefault() != null)
            {
                var costoHoraJornada = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();
                // A missing cost row for the worker's category stops the calculation with
                // ApplicationException before any entry is built.
                if (costoHoraJornada == null)
                    throw new ApplicationException("No existe costo-hora-jornada para la categoría: " + ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria.ToString());

                    PercepcionesNominaTrabajador pnt = new PercepcionesNominaTrabajador();
                    pnt.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                    pnt.IdNomina = NominaTrabajador.IdNomina;
                    pnt.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "MATERIAL DIDACTICO DE JORNADA").FirstOrDefault().IdPlantillaNominaPercepcion;
                    pnt.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "MATERIAL DIDACTICO DE JORNADA").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                    pnt.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "MATERIAL DIDACTICO DE JORNADA").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                    decimal CostoHora = costoHoraJornada.CostoMaterialDidactico;
                    // DIASLABORADOS must exist for this convenio category, or FirstOrDefault
                    // returns null and this throws; the int cast drops any fractional days.
                    var dias = (int)NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.Concepto == "DIASLABORADOS" && s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault().Importe;
                    var hoDiasHH = NominaTrabajador.ListaVariablesNominaTrabajador.Where(s => s.Concepto == "HorasHHBASE" && s.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();

                    // When present, HorasHHBASE replaces the worked-days count.
                    if (hoDiasHH != null) {
                        dias = (int)hoDiasHH.Importe;
                    }

                    // Divides by a fixed 15, not DiasNomina. Example: 20 weekly hours, rate 10 and
                    // 15 days give 20*10*2/15*15 = 400.0000.
                    pnt.Importe = decimal.Round((decimal)NominaTrabajador.HorasSemanaMes * CostoHora * (decimal)2 / (decimal)15 * dias, 4);

                    //Sólo si es homologado, se calcula las horas excedentes

                    PercepcionesNominaTrabajador pnt1 = new PercepcionesNominaTrabajador();

                    // pnt1 keeps Importe 0 and is filtered out below unless the over-19-hours path
                    // sets it.
                    if (ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado == true)
                    {

                        // Reads the excess rate from the same category row as costoHoraJornada.
                        decimal CostoHoraExcedentes = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault().CostoMaterialDidacticoExcedente; ;
                        // At or above the jornada's HorasMaximo no excess applies, and pnt keeps
                        // its base amount.
                        if (NominaTrabajador.HorasSemanaMes < costoHoraJornada.Plazas_ctCategoria.Catalogos_ctJornadaLaboral.HorasMaximo)
                        {
                            decimal ImportePrueba;


                            if (NominaTrabajador.HorasSemanaMes > 19)
                            {
                                // The excess amount is rounded before proration but not after.
                                // Example: 5 excess hours, rate 8, 10 days and DiasNomina 15 give
                                // 80 * 10 / 15 = 53.33; a DiasNomina of zero throws.
                                ImportePrueba= decimal.Round(((decimal)NominaTrabajador.HorasTrabajadasExcedentes * CostoHoraExcedentes) * 2, 4);
                                pnt1.Importe = ImportePrueba * (decimal)dias / NominaTrabajador.DiasNomina;

                            }
                            else
                            {
                                // This overwrites the base amount, so at 19 hours or fewer all
                                // weekly hours are paid at the excess rate. Example: rate 8, 10
                                // hours and 15 days give 8*20/15*15 = 160.
                                pnt.Importe = decimal.Round(CostoHoraExcedentes * ((decimal)NominaTrabajador.HorasSemanaMes * 2) / (decimal)15 * dias, 4);
                            }

                            // These identifiers are also set on the 19-hours-or-fewer path, but
                            // pnt1 stays at zero there and is not added.
                            pnt1.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            pnt1.IdNomina = NominaTrabajador.IdNomina;
                            pnt1.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "MATERIAL DIDACTICO DE HORAS EXCEDENTES").FirstOrDefault().IdPlantillaNominaPercepcion;
                            pnt1.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "MATERIAL DIDACTICO DE HORAS EXCEDENTES").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                            pnt1.EsPrevisionSocial=NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "MATERIAL DIDACTICO DE HORAS EXCEDENTES").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;

                        }
                    }
                    else
                    {
                        // This re-points the already priced base entry to another template
                        // concept, which must exist or this throws.
                        pnt.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA MATERIAL DIDÁCTICO DOCENTE").FirstOrDefault().IdPlantillaNominaPercepcion;
                        pnt.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA MATERIAL DIDÁCTICO DOCENTE").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                        pnt.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA MATERIAL DIDÁCTICO DOCENTE").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;
                    }
                    
                    // Zero or negative amounts are never recorded.
                    if (pnt.Importe > 0)
                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(pnt);


                    if (pnt1.Importe > 0)
                        NominaTrabajador.ListaPercepcionesTrabajadores.Add(pnt1);
            }
        }
        /// <summary>
        /// Interface entry point; Ajuste is ignored, and per takes its default.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste) => Calcular(ConvenioLaboralTrabajadorCategoria, NominaTrabajador);
    }
}
