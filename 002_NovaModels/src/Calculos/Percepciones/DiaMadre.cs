/*
 * Adds the fixed Mother's Day earning from the payroll template for a worker who qualifies.
 * Calcular checks, in order, that the template holds "DÍA DE LAS MADRES", that the payroll is pay
 * period "08" and that the worker has no active incapacity. It also requires at least one "HIJO"
 * or "HIJA" family record and Sexo "M". Only then does it append one line to
 * NominaTrabajador.ListaPercepcionesTrabajadores, with the amount taken straight from the template
 * rather than from salary. The other two overloads throw NotSupportedException.
 */
using Nova.Models.Nomina;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Percepciones
{
    public class DiaMadre : IPercepcionBehavior
    {

       

        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string per = null)
        {
            // Existence check by exact name; the repeated lookups of the same entry further down
            // depend on it not being null.
            if (NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DÍA DE LAS MADRES").FirstOrDefault() != null)
            {
                // Only pay period "08" pays this earning; other periods add nothing.
                if (NominaTrabajador.Nomina.Catalogos_ctQuincenaMes.QuincenaMes == "08")
                {
                    // Workers flagged with an active incapacity are skipped entirely for this
                    // period.
                    if (NominaTrabajador.TrabajadorConIncapacipdadActiva == false)
                    {
                        Plazas_ctCostoHoraJornada CostoHoraJornada = NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria).FirstOrDefault();
                        if (CostoHoraJornada == null) throw new ApplicationException("No existe costo-hora-jornada para la categoría: " + ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria.ToString());
                        // Family records are matched on the worker's IdKardex from the preloaded
                        // TrabajadoresVigentesKardex_stDatosFamiliares; an empty result fails the
                        // next test.
                        List<Kardex_stDatosFamiliares> trabajadordatosfamiliares= NominaTrabajador.TrabajadoresVigentesKardex_stDatosFamiliares.Where(a => a.IdKardex == ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex).ToList();
                        // Parentesco must equal "HIJO" or "HIJA" exactly, and Sexo is trimmed
                        // before being compared with "M", so a padded value such as "M " still
                        // matches.
                        if ((trabajadordatosfamiliares.Where(w => w.Kardex_ctParentesco.Parentesco == "HIJO").ToList().Count > 0 || trabajadordatosfamiliares.Where(w => w.Kardex_ctParentesco.Parentesco == "HIJA").ToList().Count> 0)  &&  ConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.Sexo.Trim() == "M")
                        {
                            PercepcionesNominaTrabajador nominaPercepcion = new PercepcionesNominaTrabajador();
                            nominaPercepcion.IdConvenioLaboralTrabajadorCategoria = ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria;
                            nominaPercepcion.IdNomina = NominaTrabajador.IdNomina;
                            nominaPercepcion.IdPlantillaNominaPercepcion = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DÍA DE LAS MADRES").FirstOrDefault().IdPlantillaNominaPercepcion;
                            nominaPercepcion.EsGrabable = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DÍA DE LAS MADRES").FirstOrDefault().Percepciones_ctPercepcion.EsGravable;
                            // The template's Importe must be set, since reading .Value on an empty
                            // nullable throws InvalidOperationException.
                            nominaPercepcion.Importe = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DÍA DE LAS MADRES").FirstOrDefault().Importe.Value;
                            nominaPercepcion.Tipo = "NORMAL";
                            nominaPercepcion.EsPrevisionSocial = NominaTrabajador.PlantillaNominaPercepciones.Where(x => x.Percepciones_ctPercepcion.Percepcion == "DÍA DE LAS MADRES").FirstOrDefault().Percepciones_ctPercepcion.EsPrevisionSocial;

                            NominaTrabajador.ListaPercepcionesTrabajadores.Add(nominaPercepcion);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unsupported overload; only the three-argument string overload above does any work.
        /// </summary>
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, string Percepcion = null,string concepto = null)

        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Explicit interface implementation of the adjustment variant; it throws whenever it is
        /// reached.
        /// </summary>
        void IPercepcionBehavior.Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste)
        {
            throw new NotSupportedException();
        }
    }
}
