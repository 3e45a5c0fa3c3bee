/*
 * Turns one worker's clock-in records for a day into attendance incidents, and also offers two
 * helpers: one marks positions ending today as vacant, the other totals the free gaps in a
 * teaching schedule. ProcesarIncidenciasTestingId loads the worker's records for the date into the
 * shared Nomina_RelojChecadorAsistencia field. It can refresh teacher schedules first. With no
 * records, it generates absences for staff without attendance, at most once per run and on
 * weekdays only, reporting this through the ref flag. Otherwise it creates incidents, flags the
 * records as processed, and marks the day's control row complete once the clock's organizational
 * unit has nothing left unprocessed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using Dapper;
using Nova.Libraries;

namespace Nova.Models
{
    public partial class RelojChecador
    {
        public void ActualizaPlazasQueTerminanHoy()
        {
            var conn = new DapperQuery("bdNovaEntities");

            // Sets EsVacante=1 on every distribution row whose entry in the aspirant/worker view
            // has a FechaTermino equal to the supplied date.
            var qry = @"update  Plazas_stDistribucionPlazaCategoria 
set EsVacante=1 
where IdDistribucionPlazaCategoria in(
SELECT 
      [IdDistribucionPlazaCategoria]
        FROM [vwDatosAspirantesTrabajadores]
  where FechaTermino=@FechaTermino
)";
            // The date is sent as an eight-digit year-month-day string, so matching depends on
            // FechaTermino being stored in that same format.
            var result = conn.connection.Execute(qry, new { FechaTermino = DateTime.Now.ToString("yyyyMMdd") });
            conn.Close();
        }

        public TimeSpan CalcularHorasSinClases(List<NominaHorariosDocentesDetalle> horarios)
        {
            TimeSpan horasSinClases = TimeSpan.Zero;


            // Null or empty input yields zero rather than an exception.
            if (horarios == null) return horasSinClases;
            if (horarios.Count == 0)  {  return horasSinClases; }
            // The expected span runs from the first entry's start to the last entry's end, so the
            // list must be ordered by time; TimeSpan.Parse throws on unparseable text.
            TimeSpan horaInicioEsperada = TimeSpan.Parse(horarios[0].HoraInicio);
            TimeSpan horaFinEsperada = TimeSpan.Parse(horarios[horarios.Count - 1].HoraFinal);

            TimeSpan horaFinAnterior = horaInicioEsperada;


            // Example: blocks 08:00-09:00 and 10:00-11:00 give a one-hour gap, because 10:00 is
            // later than the previous end of 09:00.
            foreach (var horario in horarios)
            {
                TimeSpan horaInicio = TimeSpan.Parse(horario.HoraInicio);
                TimeSpan horaFin = TimeSpan.Parse(horario.HoraFinal);

                // Si hay un hueco entre el fin del horario anterior y el inicio del actual
                if (horaInicio > horaFinAnterior)
                {
                    horasSinClases += horaInicio - horaFinAnterior;
                }

                // The previous end is replaced by the current block's end even if an earlier block
                // ended later.
                horaFinAnterior = horaFin; // Actualizar el fin anterior
            }

            if (horaFinAnterior < horaFinEsperada)
            {
                horasSinClases += horaFinEsperada - horaFinAnterior;
            }

            return horasSinClases;
        }

        public bool ProcesarIncidenciasTestingId(int id, string fecha, short idEstructuraOrganicaReloj, ref bool yaprocesofaltasunavez ,bool UsarHorariosDocentes  = true)
        {
            // Stored in a field so that later calls in the class can read the flag.
            _usaHorariosDocentes = UsarHorariosDocentes;
            Boolean cambios = false;
            DateTime FechaReg = DateTime.Parse(fecha);
            TransactionOptions options;
            options = new TransactionOptions();
            // ReadUncommitted inside a RequiresNew scope isolates this work from any ambient
            // transaction and lets it read uncommitted rows.
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted;
            using (var scope = new TransactionScope(TransactionScopeOption.RequiresNew, options))
            {

                var db = new bdNovaEntities();
                // Matching on year, month and day ignores the time of day of each check.
                Nomina_RelojChecadorAsistencia = db.Nomina_RelojChecadorAsistencia.Where(c => c.IdTrabajador == id &&
                    c.FechaAsistencia.Year == FechaReg.Year &&
                   c.FechaAsistencia.Month == FechaReg.Month &&
                   c.FechaAsistencia.Day == FechaReg.Day).ToList();
                DateTime fechaproceso = FechaReg;
                

                TransactionOptions options1;
                options1 = new TransactionOptions();
                options1.IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted;
                // Teacher schedules are refreshed only when they are in use and absences have not
                // yet been generated in this run.
                if (UsarHorariosDocentes && yaprocesofaltasunavez==false)
                {
                    using (new TransactionScope( TransactionScopeOption.RequiresNew, options1))
                    {
                        NominaTrabajador.setHorariosDocentes(fechaproceso.ToString("yyyyMMdd"), false, false, true);
                    }
                }



                // Since the query is already filtered by one worker id, this grouping yields
                // either zero entries or one.
                var IdTrabajadorChequeos = Nomina_RelojChecadorAsistencia.GroupBy(d => d.IdTrabajador).Select(r => new hg<int?>(r.Key)).ToList();
                if (IdTrabajadorChequeos.Count == 0)
                {
                    // The ref flag keeps a caller looping over many workers from generating the
                    // same day's absences more than once.
                    if (yaprocesofaltasunavez == false)
                    {
                        if (!(fechaproceso.DayOfWeek == DayOfWeek.Saturday || fechaproceso.DayOfWeek == DayOfWeek.Sunday))
                        {

                            GenerarFaltasPersonalSinAsistencias(fechaproceso, idEstructuraOrganicaReloj, true);
                            yaprocesofaltasunavez = true;
                        }
                    }
                }
                else
                {
                    foreach (var trabajadorChequeos in IdTrabajadorChequeos)
                    {
                        // Only the result of the last worker is kept in cambios.
                        cambios = CrearIncidencia(trabajadorChequeos.IdTrabajador.Value, fechaproceso, idEstructuraOrganicaReloj, UsarHorariosDocentes);
                        CreaFaltasPorRetardosYPases(fechaproceso, trabajadorChequeos.IdTrabajador.Value);
                    }
                    // With change detection off, each record is flagged explicitly as Modified
                    // below so that SaveChanges updates it.
                    db.Configuration.AutoDetectChangesEnabled = false;
                    db.Configuration.ValidateOnSaveEnabled = false;
                    var asis = db.Nomina_RelojChecadorAsistencia.Where(c => c.IdTrabajador == id &&
                        c.FechaAsistencia.Year == FechaReg.Year &&
                       c.FechaAsistencia.Month == FechaReg.Month &&
                       c.FechaAsistencia.Day == FechaReg.Day).ToList();
                    foreach (var x in asis)
                    {

                        x.EsProcesada = true;
                        // Add followed by setting the state to Modified makes SaveChanges update
                        // the existing row instead of inserting it.
                        db.Nomina_RelojChecadorAsistencia.Add(x);
                        db.Entry(x).State = System.Data.Entity.EntityState.Modified;
                    }

                    db.SaveChanges();

                    // Checks the whole organizational unit for that day, not only this worker,
                    // before the control row is marked complete.
                    var asis2 = db.Nomina_RelojChecadorAsistencia.Where(c =>
                        c.IdEstructuraOrganica == idEstructuraOrganicaReloj && c.EsProcesada == false &&
                        c.FechaAsistencia.Year == FechaReg.Year &&
                       c.FechaAsistencia.Month == FechaReg.Month &&
                       c.FechaAsistencia.Day == FechaReg.Day).ToList();

                    if (asis2.Count == 0)
                    {
                        var control = db.Nomina_RelojChecadorControl
                           .Where(v => v.IdEstructuraOrganica == idEstructuraOrganicaReloj && System.Data.Entity.DbFunctions.TruncateTime(v.FechaRegistro) == fechaproceso.Date)
                           .FirstOrDefault();
                        if (control != null)
                        {
                            control.ProcesoIncidenciasCompletado = true;
                            db.Nomina_RelojChecadorControl.Attach(control);
                            db.Entry(control).State = System.Data.Entity.EntityState.Modified;
                        }
                    }
                    try
                    {
                        db.SaveChanges();

                    }
                    catch (Exception ex)
                    {
                        var daaaaa = ex.Message;
                    }






                }

                // Without Complete, disposing the scope rolls back every save made above.
                scope.Complete();
            }

            return cambios;


        }

    }
}
