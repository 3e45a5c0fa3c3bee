/*
 * Records attendance incidents for the time-clock logic, either as a new record for one
 * worker-category on one day or as an edit that retypes an existing late-arrival record.
 * EditarGuardarIncidencia looks for that day's record whose type text contains "RETARDO". It
 * updates that record when found, and otherwise falls back to GuardaIncidencia to insert a Falta.
 * Both write methods open their own bdNovaEntities context, map TiposdeIncidencia values to type
 * ids held elsewhere in the class, save immediately, and log and rethrow any save error.
 * ObtenFechasIncioTerminoQuincenas gives the half-month bounds for a date.
 */
using System.Data.Entity;
using System.Linq;
using System;
using System.Data;
using System.Data.Entity.Core.EntityClient;
using System.Configuration;
using System.Data.Entity.Infrastructure;

namespace Nova.Models {
    public partial class RelojChecador  {

        // Puntíticos para declaracion de variables
        #region Variables

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(MvcApplication));

        #endregion

        #region Funciones

        /// <summary>
        /// Funcion para obtener las fechas de incio y termino de la quincena en los que cae la asistencia de un trabajador
        /// </summary>
        /// <param name="fecha">fecha de busqueda</param>
        /// <returns>todas las quincenas en las que cae el mes de busqueda</returns>
        private DateTime[] ObtenFechasIncioTerminoQuincenas(DateTime fecha)
        {
            // Index 0 holds the start of the half-month and index 1 its end; only these two values
            // are returned.
            DateTime[] fechas = new DateTime[2];

            int mes = fecha.Month;

            var qna = bd.Catalogos_ctQuincenaMes.Where(x => x.Catalogos_ctMes.IdMes == mes).OrderBy(c => c.QuincenaMes).ToList();

            int dia = fecha.Day;


            // Days 1 to 15 form the first half and day 16 onward the second half. For example, day
            // 20 of a 30-day month gives 16 to 30, and day 15 gives 1 to 15.
            if (fecha.Day > 15)
            {
                fechas[0] = new DateTime((int)fecha.Year, (int)fecha.Month, 16);
                // DaysInMonth makes the end follow the month's length, so a leap-year February
                // ends on 29. Both bounds are built at midnight.
                fechas[1] = new DateTime(fecha.Year, fecha.Month, DateTime.DaysInMonth(fecha.Year, fecha.Month));
            }
            else
            {
                fechas[0] = new DateTime((int)fecha.Year, (int)fecha.Month, 1);
                fechas[1] = new DateTime((int)fecha.Year, (int)fecha.Month, 15);
            }

            return fechas;
        }
        

        /// <summary>
        /// Este Insert está diseñado para los casos en que de cierta manera cambia la incidencia y no se describe bien en la triggered
        /// </summary>
        private void EditarGuardarIncidencia(int IdConvenioLaboralTrabajadorCategoria, DateTime FechaAsistencia, TiposdeIncidencia TipoIncidencia, bool hayfalta = false, int horas = 0)
        {
            // A fresh context separate from any other context in the class, so the lookup and the
            // save below share only this context.
            bdNovaEntities bdd = new bdNovaEntities();
            // TruncateTime compares calendar days only, so a record from any hour of
            // FechaAsistencia matches. Only records whose type name contains "RETARDO" are
            // candidates.
            var incidencia = bdd.IncidenciaPermiso_stIncidenciaTrabajador.Where(d=> d.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria && DbFunctions.TruncateTime(d.FechaInicio) == DbFunctions.TruncateTime(FechaAsistencia) && d.Catalogos_ctTipoIncidencia.Incidencia.Contains("RETARDO")).FirstOrDefault();


            // When hayfalta is true, neither this branch nor the else branch writes anything.
            if (incidencia != null && !hayfalta)
            {
                // With automatic change detection off, the property assignments below would not be
                // found by SaveChanges on their own; the explicit state change further down covers
                // that.
                bdd.Configuration.AutoDetectChangesEnabled = false;
                bdd.Configuration.ValidateOnSaveEnabled = false;

                // Salvar horas de falta por retardo
                if (horas>0) incidencia.Horas = (short)horas;

                // FaltaHoraClub and any value without a case leave the record's current type id
                // unchanged.
                switch (TipoIncidencia)
                {
                    case TiposdeIncidencia.Retardo:
                        incidencia.IdTipoIncidencia = idRetardo;
                        break;
                    case TiposdeIncidencia.RetardoPorHora:
                        incidencia.IdTipoIncidencia = idRetardoPorHora;
                        break;
                    case TiposdeIncidencia.Falta:
                        incidencia.IdTipoIncidencia = idFalta;
                        break;
                    case TiposdeIncidencia.FaltaPorRetardo:
                        incidencia.IdTipoIncidencia = idFaltaRetardo;
                        break;
                    case TiposdeIncidencia.OmisionSalida:
                        incidencia.IdTipoIncidencia = idOmisionSalida;
                        break;
                    case TiposdeIncidencia.FaltaPorHora:
                        incidencia.IdTipoIncidencia = idFaltaPorHora;
                        break;
                    case TiposdeIncidencia.PrimaDominical:
                        incidencia.IdTipoIncidencia = idPrimaDominical;
                        break;
                    case TiposdeIncidencia.DiasDescanso:
                        incidencia.IdTipoIncidencia = idDiasDescanso;
                        break;
                    case TiposdeIncidencia.FaltaPorExcederPases:
                        incidencia.IdTipoIncidencia = idFaltaPorExcederPases;
                        break;
                }

                // Tags the row as edited here, as opposed to "EditarFaltaNueva" for a row inserted
                // by the fallback path.
                incidencia.NivelIncidenciaSistema = "EditarFalta";

                // Marking the entry Modified flags every property, so SaveChanges issues an update
                // of the whole row even though change detection is disabled.
                bdd.Entry(incidencia).State = EntityState.Modified;

                try
                {
                    bdd.SaveChanges();
                }
                catch (Exception ex)
                {
                    // El error se registra y sigue al llamador
                    log.Error(ex.Message, ex);
                    throw;
                }
            }            
            else
            {
                // The fallback always inserts a Falta, whatever TipoIncidencia was, and does not
                // pass horas on.
                if(!hayfalta)
                GuardaIncidencia(IdConvenioLaboralTrabajadorCategoria, FechaAsistencia, TiposdeIncidencia.Falta, "EditarFaltaNueva");
            }
        }

        /// <summary>
        /// Este Insert es para un solo trabajador y se realiza cuando detectamos las incidencias por separado
        /// </summary>
        private void GuardaIncidencia(int IdConvenioLaboralTrabajadorCategoria, DateTime FechaAsistencia, TiposdeIncidencia TipoIncidencia, string nivel, int horas = 0, string tf=null, string cerrar=null, bool autorizar = false, string qna=null, string año=null)
        {
            
            // This local context shadows the class's bd member, so the insert is tracked only
            // here.
            bdNovaEntities bd = new bdNovaEntities();

            IncidenciaPermiso_stIncidenciaTrabajador incidenciapermiso = new IncidenciaPermiso_stIncidenciaTrabajador();

            incidenciapermiso.IdConvenioLaboralTrabajadorCategoria = IdConvenioLaboralTrabajadorCategoria;
            incidenciapermiso.FechaCreacion = DateTime.Now;
            incidenciapermiso.FechaInicio = FechaAsistencia;

            // Start and end are the same value, so each inserted incident covers a single day.
            incidenciapermiso.FechaTermino = FechaAsistencia;

            // Both the registering field and, when authorized, the authorizing field take the
            // IdJefeRecursosHumanos value rather than a caller-supplied id.
            incidenciapermiso.IdConvenioLaboralTrabajadorCategoriaRegistro = IdJefeRecursosHumanos;
            incidenciapermiso.IdIncidenciaJustificacion = 0;
            incidenciapermiso.NivelIncidenciaSistema = nivel;
            // Only the exact string "1" closes the record; null or any other text leaves EsCerrada
            // at its default.
            if (cerrar == "1") incidenciapermiso.EsCerrada = true;
            if (autorizar)
            {
                incidenciapermiso.Autorizo = true;
                incidenciapermiso.IdConvenioLaboralTrabajadorCategoriaAutorizo = IdJefeRecursosHumanos;
                incidenciapermiso.FechaAutorizacion = DateTime.Now;
            }

            // Payroll period fields are set only when supplied; otherwise they keep their
            // defaults.
            if (qna != null) incidenciapermiso.QuincenaParaNomina = qna;
            if (año != null) incidenciapermiso.AñoParaNomina = Nova.Libraries.ConvertToInt.ConvertToInt16(año);

            if (horas > 0) incidenciapermiso.Horas = (short)horas;

            // TimeSpan.Parse turns text such as "01:30" into 1 hour 30 minutes. Malformed text
            // throws FormatException here, before the try block, so that error is not logged by
            // this method.
            if (tf != null)
            {              
                TimeSpan ts = TimeSpan.Parse(tf);
                incidenciapermiso.TiempoFuera = ts;
            }

            // This switch has a FaltaHoraClub case that the edit method lacks; values without a
            // case leave IdTipoIncidencia at its default.
            switch (TipoIncidencia)
            {
                case TiposdeIncidencia.Retardo:
                    incidenciapermiso.IdTipoIncidencia = idRetardo;
                    break;
                case TiposdeIncidencia.FaltaHoraClub:
                    incidenciapermiso.IdTipoIncidencia = idFaltaHoraClub;
                    break;
                case TiposdeIncidencia.RetardoPorHora:
                    incidenciapermiso.IdTipoIncidencia = idRetardoPorHora;
                    break;
                case TiposdeIncidencia.Falta:
                    incidenciapermiso.IdTipoIncidencia = idFalta;
                    break;
                case TiposdeIncidencia.FaltaPorRetardo:
                    incidenciapermiso.IdTipoIncidencia = idFaltaRetardo;
                    break;
                case TiposdeIncidencia.OmisionSalida:
                    incidenciapermiso.IdTipoIncidencia = idOmisionSalida;
                    break;
                case TiposdeIncidencia.FaltaPorHora:
                    incidenciapermiso.IdTipoIncidencia = idFaltaPorHora;
                    break;
                case TiposdeIncidencia.PrimaDominical:
                    incidenciapermiso.IdTipoIncidencia = idPrimaDominical;
                    break;
                case TiposdeIncidencia.DiasDescanso:
                    incidenciapermiso.IdTipoIncidencia = idDiasDescanso;
                    break;
                case TiposdeIncidencia.FaltaPorExcederPases:

                    incidenciapermiso.IdTipoIncidencia = idFaltaPorExcederPases;
                    break;
            }

            // The entity is added as new, so turning off change detection does not stop it from
            // being inserted.
            bd.Configuration.AutoDetectChangesEnabled = false;
            bd.Configuration.ValidateOnSaveEnabled = false;
            bd.IncidenciaPermiso_stIncidenciaTrabajador.Add(incidenciapermiso);

            try
            {
                bd.SaveChanges();
                // The in-memory list of late workers only gains an entry after the save succeeds,
                // and only for the two late-arrival types.
                if (TipoIncidencia == TiposdeIncidencia.Retardo || TipoIncidencia == TiposdeIncidencia.RetardoPorHora)
                    {
                    this.TrabajadoresConRetardos.Add(new TrabajadoresConRetardos()
                    {
                        IdConvenioLaboralTrabajadorCategoria = IdConvenioLaboralTrabajadorCategoria,
                        Fecha = FechaAsistencia
                    });
                }
            }
            catch (Exception ex)
            {
                // El error se registra y sigue al llamador
                log.Error(ex.Message, ex);
                throw;
            }
        }


        #endregion

    }
}
