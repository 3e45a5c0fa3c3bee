/*
 * Runs a job candidate's hiring-process pages, each keyed by a token that
 * ObtenKardexSolicitudEvaluaciones resolves to an evaluation-request record. Index builds the view
 * model from that record, its completed tasks and any existing appointment. Four JSON actions each
 * mark one task done through guardaTareaTerminada. The appointment actions list bookable weekdays
 * from the school cycle's configured window, return the hours already booked on a date, and save a
 * new appointment. Booking and the completion notice share one pattern: inside a new ReadCommitted
 * transaction scope they set the record's status to 5, insert an appointment row, record the task,
 * and only then complete the scope.
 */
using Nova.Models;
using Nova.Models.IngresoPersonal;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.Mvc;

namespace Nova.Controllers.IngresoPersonal

{    using IngresoPersonal = Nova.Models.IngresoPersonal.IngresoPersonal;

    /// <summary>
    /// Every action carries AllowAnonymous, so access is governed by the token and not by a
    /// signed-in user.
    /// </summary>
    public class SeleccionController : BaseController
    {
        /// <summary>
        /// One context per controller instance, used by the actions that query or save directly;
        /// entities loaded or added through it stay tracked for the rest of the request.
        /// </summary>
        bdNovaEntities db = new bdNovaEntities();

        // GET: Seleccion
        [AllowAnonymous]
        [OutputCache(Duration = 0)]
        public ActionResult Index(string token)
        {
            Kardex_SolicitudEvaluaciones modelo = new Kardex_SolicitudEvaluaciones();

            // The instance created on the previous line is discarded and replaced by the record
            // found for the token.
            modelo = Nova.Models.IngresoPersonal.IngresoPersonal.ObtenKardexSolicitudEvaluaciones(token);

            ViewBag.IdKardex = modelo.IdKardexCandidato;
            List<Kardex_stAspiranteProceso> tareasTerminadas = new List<Kardex_stAspiranteProceso>();
            // Completed-task rows for this request, sorted by Tarea, so the view can show which
            // steps are already done.
            tareasTerminadas =
                db.Kardex_stAspiranteProceso.Where(q => q.IdKardexSolicitudEvaluacion == modelo.IdKardexSolicitudEvaluacion).OrderBy(a => a.Tarea).ToList();

            // Spaces are removed on both sides before comparing, so a cycle stored as "A - B"
            // matches "A-B"; only the first matching appointment is used.
            Kardex_CitasContratacion citasContratacion = db.Kardex_CitasContratacion.Where(q => q.CicloEscolar.Replace(" ", "") == modelo.CicloEscolar.Replace(" ", "") && q.IdKardexSolicitudEvaluacion == modelo.IdKardexSolicitudEvaluacion).FirstOrDefault();

            Kardex_SolicitudEvaluacionesDto modelodto = new Kardex_SolicitudEvaluacionesDto(modelo);
            modelodto.TareasTerminadas = tareasTerminadas;
            // Without an appointment, TieneCita, FechaCita and HoraCita keep the DTO's default
            // values.
            if (citasContratacion != null)
            {
                modelodto.TieneCita = true;
                modelodto.FechaCita = citasContratacion.FechaCita;
                modelodto.HoraCita = citasContratacion.HoraCita;
            }

            // The token goes back to the view so its later calls can send it to the JSON actions.
            ViewBag.token = token;

            return View(modelodto);
        }

        [AllowAnonymous]
        public JsonResult GetAvailableHours(string fechaCita)
        {
            // DateTime.Parse uses the server's current culture and throws on text it cannot read;
            // the parsed value must equal FechaCita exactly, time of day included.
            var fecha = DateTime.Parse(fechaCita);
            var horas = db.Kardex_CitasContratacion
                          .Where(c => c.FechaCita == fecha).ToList();

            // Grouping by hour collapses duplicates; every group has at least one row, so each
            // booked hour is returned once, formatted for example as "9:30" or "14:00", inside a
            // one-item tuple.
            var list = horas.GroupBy(x => x.HoraCita)
                            .Where(g => g.Count() >= 1)
                            .Select(c => new Tuple<string>(c.Key.ToString("h\\:mm")))
                            .ToList();

            // AllowGet lets the date picker fetch this list with a plain GET request.
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        [AllowAnonymous]
        public JsonResult EditarDatosPersonales(string token)
        {
            Kardex_SolicitudEvaluaciones modelo = new Kardex_SolicitudEvaluaciones();

            modelo = Nova.Models.IngresoPersonal.IngresoPersonal.ObtenKardexSolicitudEvaluaciones(token);
            try
            {
                // The token lookup sits outside the try, so only failures while recording the task
                // become a JSON error carrying the message from GetOriginalException.
                var guardado = Nova.Models.IngresoPersonal.IngresoPersonal.guardaTareaTerminada(modelo.IdKardexSolicitudEvaluacion, AspiranteTareasContratacion.DatosPersonales);
            }

            catch (Exception ex)
            {
                return JsonView(false, ex.GetOriginalException().Message);
            }

            return JsonView(true, "Datos personales actualizados exitosamente");
        }

        [AllowAnonymous]
        public JsonResult InformacionDigital(string token)
        {
            Kardex_SolicitudEvaluaciones modelo = new Kardex_SolicitudEvaluaciones();
            modelo = Nova.Models.IngresoPersonal.IngresoPersonal.ObtenKardexSolicitudEvaluaciones(token);
            try
            {
                // Same flow as the personal-data action, but it records the digital-file task.
                var guardado = Nova.Models.IngresoPersonal.IngresoPersonal.guardaTareaTerminada(modelo.IdKardexSolicitudEvaluacion, AspiranteTareasContratacion.ExpedienteDigital);
            }

            catch (Exception ex)
            {
                return JsonView(false, ex.GetOriginalException().Message);
            }

            return JsonView(true, "Infdrmacion digital actualizada exitosamente");
        }

        [AllowAnonymous]
        public JsonResult NotificarTareasCompletadas(string token)
        {
            Kardex_SolicitudEvaluaciones modelo = new Kardex_SolicitudEvaluaciones();

            //jalar la info del kardex mediante el token
            modelo = Nova.Models.IngresoPersonal.IngresoPersonal.ObtenKardexSolicitudEvaluaciones(token);

            //aqui esta el resto de la info
            Kardex_CitasContratacion cita = new Kardex_CitasContratacion();

            //igualar la info
            cita.IdKardexSolicitudEvaluacion = modelo.IdKardexSolicitudEvaluacion;
            // The appointment row doubles as the record of the notice, so it is stamped with the
            // current date and time and not with a chosen slot.
            cita.CicloEscolar = modelo.CicloEscolar;
            cita.FechaCita = DateTime.Now;
            cita.FechaRegistro = DateTime.Now;
            cita.HoraCita = DateTime.Now.TimeOfDay;
            cita.FechaUltimaModificacion = DateTime.Now;

            try
            {
                // RequiresNew opens a transaction independent of any ambient one; if Complete is
                // never reached, the status change and the insert are both rolled back.
                var opts = default(TransactionOptions);

                opts.IsolationLevel = IsolationLevel.ReadCommitted;
                using (var ts = new TransactionScope(TransactionScopeOption.RequiresNew, opts))
                {
                    //actualizamos el kardex y le ponemos el estatus "Confirma el 100%"
                    var kardex = db.Kardex_SolicitudEvaluaciones.Find(cita.IdKardexSolicitudEvaluacion);
                    kardex.IdEstatusContratacion = 5;
                    db.Entry(kardex).State = System.Data.Entity.EntityState.Modified;
                    // The status is saved before the insert, inside the same scope, so either both
                    // changes survive or neither does.
                    db.SaveChanges();

                    //guardamos la cita (notificacion de tareas completadas)
                    db.Entry(cita).State = System.Data.Entity.EntityState.Added;
                    // Marking the entry Added and then calling Add both register the same insert;
                    // SaveChanges writes one row.
                    db.Kardex_CitasContratacion.Add(cita);
                    db.SaveChanges();

                    //actualizamos el estatus para que de por hecho que la tarea de la notificacion ya se actualizo.
                    var guardado = Nova.Models.IngresoPersonal.IngresoPersonal.guardaTareaTerminada(cita.IdKardexSolicitudEvaluacion, AspiranteTareasContratacion.NotificarTareasCompletadas);

                    // Reached only if all three steps succeeded; any exception before this line
                    // skips it and the scope rolls everything back.
                    ts.Complete();
                }
            }

            catch (Exception ex)
            {
                var msjError = ex.GetOriginalException().Message;
                // A database error whose message contains this phrase is reported as an earlier
                // notice; any other message is returned unchanged.
                if (msjError.Contains("una fila de clave"))
                    msjError = "Ya fue notificado anteriormente.";
                return JsonView(false, msjError);
            }
            return JsonView(true, "Notificación enviada. Ha completado la actualización de datos y las tareas previas requeridas.");
        }

        [AllowAnonymous]
        public JsonResult EditarDatosAcademicos(string token)
        {
            Kardex_SolicitudEvaluaciones modelo = new Kardex_SolicitudEvaluaciones();
            modelo = Nova.Models.IngresoPersonal.IngresoPersonal.ObtenKardexSolicitudEvaluaciones(token);
            try
            {
                var guardado = Nova.Models.IngresoPersonal.IngresoPersonal.guardaTareaTerminada(modelo.IdKardexSolicitudEvaluacion, AspiranteTareasContratacion.DatosAcademicos);
            }

            catch (Exception ex)
            {
                return JsonView(false, ex.GetOriginalException().Message);
            }

            return JsonView(true, "Datos Academicos actualizados exitosamente");
        }

        [AllowAnonymous]
        public JsonResult InformacionAdicional(string token)
        {
            Kardex_SolicitudEvaluaciones modelo = new Kardex_SolicitudEvaluaciones();
            modelo = Nova.Models.IngresoPersonal.IngresoPersonal.ObtenKardexSolicitudEvaluaciones(token);
            try
            {
                var guardado = Nova.Models.IngresoPersonal.IngresoPersonal.guardaTareaTerminada(modelo.IdKardexSolicitudEvaluacion, AspiranteTareasContratacion.InformacionAdicional);
            }

            catch (Exception ex)
            {
                return JsonView(false, ex.GetOriginalException().Message);
            }

            return JsonView(true, "Informacion adiconal actualizada exitosamente");
        }

        [AllowAnonymous]
        public ActionResult CrearCita(string token)
        {
            var totalHorasAFiltrar = 0;
            // Any appointment built here is tied to the token's request and its school cycle,
            // which the view posts back.
            Kardex_SolicitudEvaluaciones datos = Nova.Models.IngresoPersonal.IngresoPersonal.ObtenKardexSolicitudEvaluaciones(token);
            Kardex_CitasContratacionDto cita = new Kardex_CitasContratacionDto();
            cita.IdKardexSolicitudEvaluacion = datos.IdKardexSolicitudEvaluacion;
            cita.CicloEscolar = datos.CicloEscolar;

            // 1) Traemos las fechas de inicio/fin desde Nomina_ContratosConfiguracion
            var conf = db.Nomina_ContratosConfiguracion
                         .Where(q => q.CicloEscolar == datos.CicloEscolar)
                         .FirstOrDefault();
            // Without a configuration row for the cycle no window exists, so the request fails
            // instead of showing an empty list.
            if (conf == null)
                throw new ApplicationException("No hay fechas aun configuradas para iniciar el proceso");

            // Both window dates are nullable; .Value throws InvalidOperationException if either is
            // missing.
            DateTime inicio = conf.FechaInicioCita.Value;
            DateTime fin = conf.FechaTerminoCita.Value;
            DateTime hoy = DateTime.Today;

            // 2) Cargar días excluidos como texto CSV, y parsear a DateTime
            //    Asumimos formato "yyyyMMdd" en FechasExcluidasCitas
            string exclCsv = conf.FechasExcluidasCitas ?? string.Empty;
            var setExcluidos = new HashSet<DateTime>();
            // Entries are split on commas with empty pieces dropped, trimmed, and parsed strictly
            // as yyyyMMdd; anything else is skipped, so one bad entry does not block the rest.
            foreach (var s in exclCsv.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var t = s.Trim();
                if (!DateTime.TryParseExact(t, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var exclDate))
                {
                    continue; // ignora entradas inválidas
                }
                setExcluidos.Add(exclDate.Date);
            }

            // 3) Validar rango
            if (inicio > fin)
                throw new ApplicationException("Rango de fechas inválido en la configuración.");

            // 4) Construir la lista de fechas válidas
            var fechasDisponibles = new List<string>();
            // Walks the window one day at a time. Example: a window running Monday to Sunday,
            // viewed on Wednesday, offers Wednesday, Thursday and Friday, less any excluded day;
            // past days and weekends never appear.
            for (var d = inicio.Date; d <= fin.Date; d = d.AddDays(1))
            {
                if (d < hoy.Date) continue;
                if (setExcluidos.Contains(d)) continue;
                if (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday) continue;
                fechasDisponibles.Add(d.ToString("dd/MM/yyyy"));
            }

            // 5) Pasamos la lista al ViewBag
            ViewBag.FechasDisponibles = new SelectList(fechasDisponibles);

            // The view receives only the id and cycle; date and hour are chosen in the form.
            return View(cita);
        }

        [AllowAnonymous]
        [HttpPost]
        public JsonResult CrearCita(Kardex_CitasContratacionDto cita, string token)
        {
            cita.FechaRegistro = DateTime.Now;
            cita.FechaUltimaModificacion = DateTime.Now;

            // ct is the entity actually saved; it copies the posted values before validation runs.
            Kardex_CitasContratacion ct = new Kardex_CitasContratacion();

            ct.CicloEscolar = cita.CicloEscolar;
            ct.IdKardexSolicitudEvaluacion = cita.IdKardexSolicitudEvaluacion;
            ct.FechaCita = cita.FechaCita;
            ct.HoraCita = cita.HoraCita;
            ct.FechaRegistro = cita.FechaRegistro;
            ct.FechaUltimaModificacion = cita.FechaUltimaModificacion;

            if (ModelState.IsValid)
            {
                // One appointment per request per cycle: an existing one is reported with its date
                // and hour instead of being replaced.
                var check = db.Kardex_CitasContratacion.Where(c => 
                                                                    c.IdKardexSolicitudEvaluacion == cita.IdKardexSolicitudEvaluacion &&
                                                                    c.CicloEscolar == cita.CicloEscolar)
                .FirstOrDefault();

                if (check != null)
                {
                    return JsonView(false, $"Ya tienes una cita para este ciclo escolar en fecha {check.FechaCita.ToString("dd/MM/yyyy")} a las {check.HoraCita}");
                }
                // A slot counts as taken when another appointment in the same cycle has the same
                // date and the same hour.
                var check2 = db.Kardex_CitasContratacion.Where(c =>
                                                                    c.FechaCita == cita.FechaCita &&
                                                                    c.HoraCita == cita.HoraCita &&
                                                                    c.CicloEscolar == cita.CicloEscolar)
                .FirstOrDefault();

                if (check2 != null)
                {
                    return JsonView(false, $"Ya existe una cita reservada por alguien mas, para este ciclo escolar en fecha {check2.FechaCita.ToString("dd/MM/yyyy")} a las {check2.HoraCita}, elige otro horario.");
                }


                // parámetros de rango
                var lowerLimit = 9;   // 09:00
                var upperLimit = 17;  // 17:00

                // Only the hour part is checked, so 9:00 up to 16:59 passes; for example 16:45 is
                // accepted, 17:00 is rejected, and 8:59 is rejected.
                if (cita.HoraCita.Hours < lowerLimit || cita.HoraCita.Hours >= upperLimit)
                {
                    return JsonView(false, "La hora de la cita debe estar entre las 9 am y las 5 pm.");
                }

                // La cita es de la solicitud del token de la liga
                if (IngresoPersonal.ObtenKardexSolicitudEvaluaciones(token).IdKardexSolicitudEvaluacion != cita.IdKardexSolicitudEvaluacion)
                    throw new HttpException(403, "No estas autorizado para realizar esta acción");

                cita.FechaRegistro = DateTime.Now;

                // By this point the posted id has been compared with the token's request; a
                // mismatch throws HttpException 403 rather than returning JSON.
                try
                {
                    var opts = default(TransactionOptions);

                    opts.IsolationLevel = IsolationLevel.ReadCommitted;
                    using (var ts = new TransactionScope(TransactionScopeOption.RequiresNew, opts))
                    {
                        //actualizamos el kardex y le ponemos el estatus "Confirma el 100%"
                        var kardex = db.Kardex_SolicitudEvaluaciones.Find(cita.IdKardexSolicitudEvaluacion);
                        kardex.IdEstatusContratacion = 5;
                        db.Entry(kardex).State = System.Data.Entity.EntityState.Modified;
                        // The status change is saved before the appointment, inside the same scope
                        // as the insert.
                        db.SaveChanges();

                        //Guarda cita
                        db.Entry(ct).State = EntityState.Added;
                        // As in the notice action, Added and Add register one insert of ct.
                        db.Kardex_CitasContratacion.Add(ct);
                        db.SaveChanges();

                        //actualizamos el estatus para que de por hecho que la tarea de la cita ya se actualizo.
                        var guardado = Nova.Models.IngresoPersonal.IngresoPersonal.guardaTareaTerminada(ct.IdKardexSolicitudEvaluacion, AspiranteTareasContratacion.Cita);

                        //Enviar email de confirmacion de cita:
                        IngresoPersonal.enviaMailConfirmacionCita(ct.IdKardexSolicitudEvaluacion);


                        // The confirmation email is sent inside the scope, so if sending throws,
                        // Complete is skipped and the status, appointment and task are all rolled
                        // back.
                        ts.Complete();
                        return JsonView(true, "La cita fue agregada con exito");

                    }
                }

                catch (Exception e)
                {
                    // Here the message comes from the caught exception itself, not from
                    // GetOriginalException as in the other actions.
                    return JsonView(false, e.Message);
                }
            }
            // Reached only when model binding failed; all validation messages are joined with ", "
            // into one error.
            return JsonView(false, String.Join(", ", ModelState.Values
                                     .SelectMany(v => v.Errors)
                                     .Select(e => e.ErrorMessage)));
        }
    }
}
