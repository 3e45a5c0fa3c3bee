using System;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace Nova.Models.Calculos.Deducciones
{
    /// <summary>
    /// Deduction step that lowers the worker's paid days for each unpaid-leave incidence of this
    /// category that falls in the pay period.
    /// </summary>
    public class PermisoSinGoceSueldoBase : IDeduccionBehavior
    {
        public void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria, Nomina_stNominaTrabajador NominaTrabajador)
        {
          
            if (NominaTrabajador.IncidenciaTrabajador != null)
            {
                // Leaves are kept if they cover the whole period, lie inside it, start inside
                // it and run past its end, or start before the period and end inside it.
                var Incidencias = NominaTrabajador.IncidenciaTrabajador.Where(s =>
                 s.Convenios_stConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria == ConvenioLaboralTrabajadorCategoria.IdConvenioLaboralTrabajadorCategoria &&
                    s.Catalogos_ctTipoIncidencia.Incidencia == "LICENCIA SIN GOCE DE SUELDO" &&
                    (
                    (s.FechaInicio <= NominaTrabajador.Nomina_stNomina.FechaInicio && NominaTrabajador.Nomina_stNomina.FechaTermino <= s.FechaTermino)
                    || (s.FechaInicio >= NominaTrabajador.Nomina_stNomina.FechaInicio && s.FechaTermino <= NominaTrabajador.Nomina_stNomina.FechaTermino)
                    || (s.FechaInicio >= NominaTrabajador.Nomina_stNomina.FechaInicio && s.FechaTermino > NominaTrabajador.Nomina_stNomina.FechaTermino)
                    || (s.FechaInicio < NominaTrabajador.Nomina_stNomina.FechaInicio && s.FechaTermino >= NominaTrabajador.Nomina_stNomina.FechaInicio)
                    )).OrderBy(g => g.FechaInicio).ToList();

                // Counting starts from the period's day count, so any earlier change to
                // DiasPagados is replaced here, not added to.
                int DiasPagados = NominaTrabajador.DiasNomina;
                Nova.Models.Plazas_stDistribucionPlazaCategoria plazas = new Plazas_stDistribucionPlazaCategoria();
                using (bdNovaEntities db2 = new bdNovaEntities())
                {
                    db2.Database.Connection.Open();
                    plazas = db2.Plazas_stDistribucionPlazaCategoria.AsNoTracking()
                        .Where(a => a.IdDistribucionPlazaCategoria == ConvenioLaboralTrabajadorCategoria.IdDistribucionPlazaCategoria)
                        .FirstOrDefault();
                    db2.Database.Connection.Close();
                }

                Nova.Models.Plazas_ctCostoHoraJornada costoHoraJornadaSueldoBase =
                    NominaTrabajador.Plazas_ctCostoHoraJornadaVigentes.Where(d => d.IdCategoria == plazas.IdCategoria).FirstOrDefault();

                foreach (var permiso in Incidencias)
                {
                    // The end date itself is counted, because the loop uses "<=". A leave
                    // from the 3rd to the 5th takes off 3 days.
                    for (DateTime date = permiso.FechaInicio; date <= permiso.FechaTermino; date += TimeSpan.FromDays(1))
                    {
                        if (date >= NominaTrabajador.Nomina_stNomina.FechaInicio && date <= NominaTrabajador.Nomina_stNomina.FechaTermino)
                            DiasPagados--;
                    }
                }

                // If the leave uses up every day of the period, DiasPagados is set to zero,
                // never below.
                if (DiasPagados > 0)
                {
                    NominaTrabajador.DiasPagados = (short)DiasPagados;
                }
                else
                {
                    NominaTrabajador.DiasPagados = 0;
                }
            }



        }

       
    }
}
