using FastMember;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using log4net;
using MailKit.Net.Smtp;
using MimeKit;
using Nova.Models;
using Nova.Models.Nomina;
using Seguridad;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Dynamic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Web;
using System.Web.Mvc;
using System.Xml.Serialization;
using static SistemaNova.Controllers.NominaController;

namespace Nova.Models
{
    public partial class RelojChecador
    {
        /// <summary>
        /// Returns true on every path that does not throw, so the result says nothing about whether
        /// an incidence was saved. idt is the worker and Fecha the day evaluated.
        /// IdEstructuraOrganicaReloj is passed to GenerarFaltasPersonalSinAsistencias and selects
        /// the control row. UsarHorariosDocentes set to false keeps the teacher class schedule from
        /// replacing the convention entry and exit.
        /// </summary>
        private bool CrearIncidencia(int idt, DateTime Fecha, short IdEstructuraOrganicaReloj, bool UsarHorariosDocentes = true)
        {
            // Kept on the instance as well; this method itself reads the parameter.
            _usaHorariosDocentes = UsarHorariosDocentes;
            bool tieneIncidencia = false;
            bool tieneRetardo = false;
            // Starts as a new object and is replaced only when a teacher schedule is fetched; the
            // hourly calculations read its class list either way.
            var horarioDocente = new HorariosVigenteAnterior();
            vwDatosAspirantesTrabajadoresHistorial trabajador = null;
            // Loads every history row for the worker that starts on or before Fecha and ends on or
            // after it, or has no end. TruncateTime makes both sides date-only, so a row ending on
            // Fecha at any hour still counts.
            List<vwDatosAspirantesTrabajadoresHistorial> query = bd.vwDatosAspirantesTrabajadoresHistorial.AsNoTracking().Where(s => s.IdTrabajador == idt && DbFunctions.TruncateTime(s.FechaInicio) <= DbFunctions.TruncateTime(Fecha) && (DbFunctions.TruncateTime(s.FechaTermino) == null || DbFunctions.TruncateTime(s.FechaTermino) >= DbFunctions.TruncateTime(Fecha))).ToList();

            // When several rows are active, rows with an end date win. With two or more of those,
            // the first with EsPlazaBase false is taken; with exactly one, that one is taken. If
            // several rows match but none qualifies (none has an end date, or all dated rows are
            // base posts), trabajador stays null and nothing below runs.
            if (query.Count() > 1)
            {
                if (query.Where(a => a.FechaTermino != null).Count() > 1)
                {
                    trabajador = query.Where(a => a.FechaTermino != null && a.EsPlazaBase == false).FirstOrDefault();
                }
                else
                {
                    trabajador = query.Where(a => a.FechaTermino != null).FirstOrDefault();
                }
            }
            else
            {
                trabajador = query.FirstOrDefault();
            }

            // With no row chosen, all processing is skipped and the method still returns true.
            if (trabajador != null)
            {
                // convenio is dereferenced below without a null check, so a relation row for the
                // worker's IdRelacionConvenioLaboral is expected in
                // Convenios_stRelacionConvenioLaboral.
                var convenio = this.Convenios_stRelacionConvenioLaboral.Where(z => z.IdRelacionConvenioLaboral == trabajador.IdRelacionConvenioLaboral).FirstOrDefault();

                // A free-monitoring row for the worker's category changes the flow. With EsExima
                // set, the whole evaluation is skipped. Without it, a single punch becomes a
                // Falta, and several punches record nothing in the punch checks.
                var libreMonitoreo = this.Nomina_RelojChecadorLibre.Where(c => c.IdConvenioLaboralTrabajadorCategoria == trabajador.IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();

                // Permits covering Fecha for this worker. Because && binds tighter than ||, the
                // EsCancelada test applies only to the PERMISO type; PERMISO CON GOCE DE SUELDO
                // rows count whether cancelled or not. Incidences whose name contains the LICENCIA
                // SIN GOCE text are left out. Any match skips the evaluation.
                var numeroincidencia = bd.IncidenciaPermiso_stIncidenciaTrabajador.AsNoTracking().Where(c => (c.Catalogos_ctTipoIncidencia.Catalogos_ctTipoIncidenciaPermiso.TipoIncidenciaPermiso == "PERMISO" && c.EsCancelada == false || c.Catalogos_ctTipoIncidencia.Catalogos_ctTipoIncidenciaPermiso.TipoIncidenciaPermiso == "PERMISO CON GOCE DE SUELDO") && !c.Catalogos_ctTipoIncidencia.Incidencia.Contains("LICENCIA SIN GOCE DE SUELDO PARA OCUPAR PUESTO DE CONFIANZA") && c.Convenios_stConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador == idt && DbFunctions.TruncateTime(c.FechaInicio) <= DbFunctions.TruncateTime(Fecha) && DbFunctions.TruncateTime(c.FechaTermino) >= DbFunctions.TruncateTime(Fecha)).ToList();

                // Study-support records active on Fecha: started on or before it, and either
                // open-ended or ending on or after it. Any match also skips the evaluation.
                var permisoApoyo = bd.Nomina_ApoyoEstudios.AsNoTracking().Where(p => (p.IdTrabajador == idt && DbFunctions.TruncateTime(p.FechaInicio) <= DbFunctions.TruncateTime(Fecha) && p.FechaTermino == null)
                || (p.IdTrabajador == idt && DbFunctions.TruncateTime(p.FechaInicio) <= DbFunctions.TruncateTime(Fecha) && DbFunctions.TruncateTime(p.FechaTermino) >= DbFunctions.TruncateTime(Fecha))).ToList();

                int totalhorasdocentes = 0;

                bool esExima = false;

                if (libreMonitoreo != null)
                {
                    if (libreMonitoreo.EsExima) esExima = true;
                }

                var esVigilante = trabajador.Categoria == "VIGILANTE";

                // Relation id 15 (esIntensivo) excludes the worker outright, and a VIGILANTE with
                // a study modality above zero is excluded too; both clear valida.
                bool esIntensivo = trabajador.IdRelacionConvenioLaboral == 15;

                bool valida = true;
                if (esIntensivo)
                {
                    valida = false;
                }
                else if (esVigilante && trabajador.IdModalidadEstudio > 0)
                {
                    valida = false;
                }

                // Only a worker with no permit, no study support, no EsExima setting and valida
                // still true is evaluated. Everyone else goes to the else branch at the bottom,
                // which passes true as the last argument.
                if (numeroincidencia.Count() == 0 && valida && !esExima && permisoApoyo.Count == 0)
                {
                    // DayOfWeek casts to 0 for Sunday through 6 for Saturday, the same numbering
                    // the Dia columns are compared with.
                    int dia = (int) Fecha.DayOfWeek;

                    // Convention schedule rows for this weekday and relation; everything below
                    // treats index 0 as the day's schedule.
                    var horarioconvenio = this.Nomina_HorariosConvenioConfiguracion.Where(z => z.Dia == dia && z.IdRelacionConvenioLaboral == trabajador.IdRelacionConvenioLaboral).ToList();

                    // On weekdays this stays a fresh object with default tolerances. On Saturday
                    // or Sunday it becomes the relation's row with the smallest ToleranciaEntrada
                    // across all weekdays, or null if the relation has none. Its tolerances are
                    // used only when a teacher has classes on a day with no convention row.
                    var PermisoPermanente = new Nomina_HorariosConvenioConfiguracion();

                    if (dia == 0 || dia == 6)
                    {
                        PermisoPermanente = this.Nomina_HorariosConvenioConfiguracion.Where(z => z.IdRelacionConvenioLaboral == trabajador.IdRelacionConvenioLaboral).OrderBy(s => s.ToleranciaEntrada).FirstOrDefault();
                    }

                    // Open-ended special schedules for this worker and weekday that started on or
                    // before Fecha.
                    var horarioconveniotempo = this.Nomina_HorariosEspeciales.Where(c => (c.Dia == dia) && c.IdTrabajador == idt && c.FechaInicio != null && c.FechaInicio.Value.Date <= Fecha.Date && c.FechaTermino == null).ToList();

                    // Special schedules with an end date whose range covers Fecha.
                    var horarioconveniotempotermino = this.Nomina_HorariosEspeciales.Where(c => c.Dia == dia && c.IdTrabajador == idt && c.FechaInicio != null && c.FechaInicio.Value.Date <= Fecha.Date && c.FechaTermino != null && c.FechaTermino.Value.Date >= Fecha.Date).ToList();


                    bool UsarHEConStaffOLCD = true;

                    // Teachers with a study modality above zero ignore special schedules:
                    // horarioespecial then stays empty and the convention schedule is used.
                    if (trabajador.RelacionLaboral.Contains("DOCENTE") && trabajador.IdModalidadEstudio > 0)
                    {
                        UsarHEConStaffOLCD = false;
                    }

                    var horarioespecial = new List<Nomina_HorariosEspeciales>();

                    // Merged and sorted by Entrada, so index 0 is the earliest block and index 1
                    // the next; the entry and exit checks read only these two indexes.
                    if (UsarHEConStaffOLCD) horarioespecial = horarioconveniotempo.Union(horarioconveniotempotermino).OrderBy(v => v.Entrada).ToList();

                    var fechasolaTempo = Fecha.Date;

                    // Only suspension events for the worker's relation whose start and end both
                    // equal this date with no time part are matched, so a multi-day event does not
                    // count.
                    var diasuspencion = this.Nomina_CalendarioEventos.Where(x => x.Nomina_CalendarioTipoEvento.CalendarioTipoEvento == "SUSPENSIÓN DE ACTIVIDADES" && x.FechaInicio == fechasolaTempo && x.FechaTermino == fechasolaTempo && x.IdRelacionConvenioLaboral == trabajador.IdRelacionConvenioLaboral).ToList();

                    bool siLaborateSabado = false;

                    bool siLaborateDomingoBase = false;

                    bool tieneDiaSuspencion = false;

                    // Every element already has Dia equal to dia, so this is simply the earliest
                    // special block, or null when there is none.
                    var horarioespecialsabados = horarioespecial.Where(s => s.Dia == dia).FirstOrDefault();

                    // El domingo o sabado solo aplica en trabajador base
                    if (convenio.Catalogos_ctConvenioLaboral.ConvenioLaboral.Contains("BASE"))
                    {
                        // A suspension day under a BASE convention is flagged so the end of the
                        // method records DiasDescanso instead of an absence.
                        if (diasuspencion.Count > 0)
                        {
                            siLaborateSabado = true;
                            tieneDiaSuspencion = true;
                        }
                        else if (dia == 0 || dia == 6 && horarioespecialsabados == null)
                        {
                            bool tieneHorario = false;

                            // A teacher with classes on this weekend day is treated as working.
                            // Only when no teaching schedule is found is the day flagged as a base
                            // rest day, which also skips the teacher schedule step below.
                            if (convenio.RelacionConvenioLaboral.Contains("DOCENTE"))
                            {
                                horarioDocente = NominaTrabajador.getHorarioActualDocente(trabajador.IdKardex, dia, Fecha.ToString("yyyy-MM-dd"), false);
                                tieneHorario = horarioDocente.TieneHorario;
                            }

                            if (!tieneHorario)
                            {
                                siLaborateSabado = true;
                                siLaborateDomingoBase = true;
                            }
                        }
                    }

                    bool esFalsoUnSoloTiempo = false;

                    // Looks for an existing non-direct Falta, FaltaRetardo or OmisionSalida
                    // incidence for this worker on Fecha. When one exists, the day is evaluated
                    // only if a special schedule applies (see the gate below).
                    var TwoFaltasUnSoloTiempo = bd.IncidenciaPermiso_stIncidenciaTrabajador.AsNoTracking().Where(y => y.EsFaltaDirecta == false && (y.IdTipoIncidencia == idFalta || y.IdTipoIncidencia == idFaltaRetardo || y.IdTipoIncidencia == idOmisionSalida) && y.Convenios_stConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador == idt && DbFunctions.TruncateTime(y.FechaInicio) == DbFunctions.TruncateTime(Fecha)).FirstOrDefault();

                    // Teachers who are not on a base rest day may have the convention entry and
                    // exit replaced by their class schedule.
                    if (convenio.RelacionConvenioLaboral.Contains("DOCENTE") && !siLaborateDomingoBase)
                    {
                        if (UsarHorariosDocentes)
                        {
                            var tiempohoras = HorasDocentes(trabajador, Fecha);

                            totalhorasdocentes = tiempohoras.TotalHoras;
                        }

                        var consultaaasistencia = this.Nomina_RelojChecadorAsistencia.Where(x => x.IdTrabajador == idt).OrderBy(x => x.FechaAsistencia).ToList();

                        if (consultaaasistencia != null)
                        {
                            if (UsarHorariosDocentes)
                            {
                                // The teacher schedule for this weekday and date; when it has any
                                // class rows, it redefines the day's span.
                                horarioDocente = NominaTrabajador.getHorarioActualDocente(trabajador.IdKardex, dia, Fecha.ToString("yyyy-MM-dd"), false);

                                if (horarioDocente.NominaHorariosDocentesDetalle.Count > 0)
                                {
                                    // With no convention row for this weekday, a synthetic row
                                    // carrying PermisoPermanente's tolerances is created so that
                                    // index 0 exists. On a weekday these are the defaults of a new
                                    // object.
                                    if (horarioconvenio.Count == 0)
                                    {
                                        var conv = new Nomina_HorariosConvenioConfiguracion();
                                        conv.ToleranciaEntrada = PermisoPermanente.ToleranciaEntrada;
                                        conv.ToleranciaRetardo = PermisoPermanente.ToleranciaRetardo;
                                        horarioconvenio.Clear();
                                        horarioconvenio.Add(conv);
                                    }

                                    // Entry becomes the HoraInicio of the first class row and exit
                                    // the HoraFinal of the last, so list order defines the span;
                                    // rows 07:00–08:00 and 12:00–13:00 give 07:00 to 13:00. The
                                    // times are written onto the row object itself, so any other
                                    // holder of that object sees them.
                                    var HoraInicial = horarioDocente.NominaHorariosDocentesDetalle.FirstOrDefault();

                                    var HoraI = TimeSpan.Parse(HoraInicial.HoraInicio);

                                    horarioconvenio[0].Entrada = HoraI;

                                    var HoraFin = horarioDocente.NominaHorariosDocentesDetalle.LastOrDefault();

                                    var HoraFina = TimeSpan.Parse(HoraFin.HoraFinal);

                                    horarioconvenio[0].Salida = HoraFina;
                                }
                            }
                        }
                    }

                    // Evaluation runs when the convention requires clocking, there is a schedule
                    // row or a suspension, and no earlier Falta, FaltaRetardo or OmisionSalida
                    // exists. Because || has the lowest precedence, a special schedule on this day
                    // enters on its own, whatever those conditions are.
                    if (convenio.AplicaChecarAsistencia && (horarioconvenio.Count > 0 || tieneDiaSuspencion) && TwoFaltasUnSoloTiempo == null || horarioespecialsabados != null)
                    {
                        // An earlier incidence can reach this point only through the
                        // special-schedule path; marking it stops the gated saves below from
                        // adding another Falta or Retardo.
                        if (TwoFaltasUnSoloTiempo != null) tieneIncidencia = true;

                        // Runs on every evaluated call, before the punches are read, with false as
                        // the last argument; the excluded path passes true.
                        GenerarFaltasPersonalSinAsistencias(Fecha, IdEstructuraOrganicaReloj, false); /* Nueva Función para generar faltas para los trabajadores sin asistencia en el reloj */

                        // The worker's punches in time order: the first is taken as the entry and
                        // the last as the exit throughout.
                        var asistencias = this.Nomina_RelojChecadorAsistencia.Where(x => x.IdTrabajador == idt).OrderBy(x => x.FechaAsistencia).ToList();

                        // Without punches, no punch check runs, but the flags are still examined
                        // at the end.
                        if (asistencias.Count > 0)
                        {
                            // Under free monitoring, a single punch is recorded as a Falta dated
                            // at that punch.
                            if (asistencias.Count == 1 && libreMonitoreo != null)
                            {
                                GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, asistencias[0].FechaAsistencia, TiposdeIncidencia.Falta, "LIBREDEMONITOREO");
                                tieneIncidencia = true;
                            }
                            else if (libreMonitoreo == null)
                            {
                                // An area tolerance for the worker's relation and physical
                                // structure replaces the entry and late tolerances on every
                                // schedule row for the day, again on the row objects themselves.
                                var toleranciaArea = this.Nomina_RelojChecadorAreasEstructuraOrganicaTolerancia.Where(c => c.IdRelacionConvenioLaboral == trabajador.IdRelacionConvenioLaboral && c.Nomina_RelojChecadorAreas.IdEstructuraOrganica == trabajador.IdEstructuraOrganicaFisica).FirstOrDefault();

                                if (toleranciaArea != null)
                                {
                                    foreach (var configuracion in horarioconvenio)
                                    {
                                        configuracion.ToleranciaEntrada = toleranciaArea.Tolerancia;
                                        configuracion.ToleranciaRetardo = toleranciaArea.ToleranciaRetardo;
                                    }
                                }

                                try
                                {
                                    //VALIDAR ENTRADA
                                    if (horarioespecial.Count > 0)
                                    {

                                        // Entry check against the first special block; a first
                                        // punch at or before Entrada is on time.
                                        var hora = asistencias.FirstOrDefault().FechaAsistencia;

                                        if (hora.TimeOfDay > horarioespecial[0].Entrada)
                                        {
                                            // Both limits add one minute. With Entrada 08:00,
                                            // ToleranciaEntrada 10 and ToleranciaRetardo 20 they
                                            // are 08:11 and 08:31, so 08:10 passes, 08:11 to 08:30
                                            // is RetardoHE, and 08:31 or later is FaltaEntradaHE.
                                            // Only TimeOfDay is compared, so a limit past midnight
                                            // wraps to the early hours.
                                            var horafechaentrada = DateTime.Parse(horarioespecial[0].Entrada.ToString()).AddMinutes(horarioespecial[0].ToleranciaEntrada + 1);
                                            var horafechaentrada2 = DateTime.Parse(horarioespecial[0].Entrada.ToString()).AddMinutes(horarioespecial[0].ToleranciaEntrada + horarioespecial[0].ToleranciaRetardo + 1);
                                            if (hora.TimeOfDay >= horafechaentrada.TimeOfDay)
                                            {
                                                if (hora.TimeOfDay >= horafechaentrada2.TimeOfDay)
                                                {
                                                    if (tieneIncidencia == false)
                                                    {
                                                        GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, (DateTime)asistencias.FirstOrDefault().FechaAsistencia, TiposdeIncidencia.Falta, "FaltaEntradaHE");
                                                        tieneIncidencia = true;
                                                    }
                                                }
                                                else
                                                {
                                                    if (tieneIncidencia == false)
                                                    {
                                                        GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, (DateTime)asistencias.FirstOrDefault().FechaAsistencia, TiposdeIncidencia.Retardo, "RetardoHE");
                                                        tieneRetardo = true;
                                                    }
                                                }
                                            }
                                        }

                                        // With a second special block, its entry is checked
                                        // against the first punch at or after both entries, which
                                        // means at or after the later one.
                                        if (horarioespecial.Count > 1)
                                        {
                                            var horaentrada2 = asistencias.Where(b => b.FechaAsistencia.TimeOfDay >= horarioespecial[0].Entrada && b.FechaAsistencia.TimeOfDay >= horarioespecial[1].Entrada).OrderBy(v => v.FechaAsistencia).ToList();

                                            var primeraentradajalona = horaentrada2.FirstOrDefault();

                                            // The second block uses the convention row's
                                            // tolerances with no extra minute: entry 15:00 with 10
                                            // and 20 gives a Retardo from 15:10 and a Falta from
                                            // 15:30. horarioconvenio must hold a row at this
                                            // point.
                                            var horafechaentrada = DateTime.Parse(horarioespecial[1].Entrada.ToString()).AddMinutes(horarioconvenio[0].ToleranciaEntrada);
                                            var horafechaentrada2 = DateTime.Parse(horarioespecial[1].Entrada.ToString()).AddMinutes(horarioconvenio[0].ToleranciaEntrada + horarioconvenio[0].ToleranciaRetardo);

                                            // No punch after the second entry counts as a Falta
                                            // dated at the first punch of the day.
                                            if (primeraentradajalona == null)
                                            {
                                                if (tieneIncidencia == false)
                                                {
                                                    GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, (DateTime)asistencias.FirstOrDefault().FechaAsistencia, TiposdeIncidencia.Falta, "FaltaSinEntradaHorarioEspecial");
                                                    tieneIncidencia = true;
                                                }
                                            }
                                            else
                                            {
                                                if (primeraentradajalona.FechaAsistencia.TimeOfDay >= horafechaentrada.TimeOfDay)
                                                {
                                                    if (primeraentradajalona.FechaAsistencia.TimeOfDay >= horafechaentrada2.TimeOfDay)
                                                    {
                                                        if (tieneIncidencia == false)
                                                        {
                                                            GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, primeraentradajalona.FechaAsistencia, TiposdeIncidencia.Falta, "FaltaEntradaHorarioEspecial");
                                                            tieneIncidencia = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (tieneIncidencia == false)
                                                        {
                                                            GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, primeraentradajalona.FechaAsistencia, TiposdeIncidencia.Retardo, "RetardoHorarioEspecial");
                                                            tieneRetardo = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without special blocks, a convention with no hourly load
                                        // uses the same one-minute-later limits as the special
                                        // block: entry 08:00 with tolerances 10 and 20 gives
                                        // RetardoNormal from 08:11 and FaltaEntradaNormal from
                                        // 08:31.
                                        if (!convenio.AplicaCargaHoraria && horarioconvenio[0].Entrada != null)
                                        {
                                            var hora = asistencias.FirstOrDefault().FechaAsistencia;

                                            if (hora.TimeOfDay > horarioconvenio[0].Entrada)
                                            {
                                                var horafechaentrada = DateTime.Parse(horarioconvenio[0].Entrada.ToString()).AddMinutes((double)horarioconvenio[0].ToleranciaEntrada).AddMinutes(1);
                                                var horafechaentrada2 = DateTime.Parse(horarioconvenio[0].Entrada.ToString()).AddMinutes((double)horarioconvenio[0].ToleranciaEntrada + (double)horarioconvenio[0].ToleranciaRetardo).AddMinutes(1);
                                                if (hora.TimeOfDay >= horafechaentrada.TimeOfDay)
                                                {
                                                    if (hora.TimeOfDay >= horafechaentrada2.TimeOfDay)
                                                    {
                                                        if (tieneIncidencia == false)
                                                        {
                                                            GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, (DateTime)asistencias.FirstOrDefault().FechaAsistencia, TiposdeIncidencia.Falta, "FaltaEntradaNormal");
                                                            tieneIncidencia = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (tieneIncidencia == false)
                                                        {
                                                            GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, (DateTime)asistencias.FirstOrDefault().FechaAsistencia, TiposdeIncidencia.Retardo, "RetardoNormal");
                                                            tieneRetardo = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (convenio.AplicaCargaHoraria && horarioconvenio[0].Entrada != null)
                                        {
                                            var hora = asistencias.FirstOrDefault().FechaAsistencia;

                                            if (hora.TimeOfDay > horarioconvenio[0].Entrada)
                                            {
                                                var horafechaentrada = DateTime.Parse(horarioconvenio[0].Entrada.ToString()).AddMinutes((double)horarioconvenio[0].ToleranciaEntrada);
                                                var horafechaentrada2 = horafechaentrada.AddMinutes(1);
                                                var horafechaentrada3 = DateTime.Parse(horarioconvenio[0].Entrada.ToString()).AddMinutes((double)horarioconvenio[0].ToleranciaEntrada + (double)horarioconvenio[0].ToleranciaRetardo);
                                                var horafechaentrada4 = horafechaentrada3.AddMinutes(1);


                                                if (hora.TimeOfDay >= horafechaentrada2.TimeOfDay)
                                                {
                                                    if (hora.TimeOfDay >= horafechaentrada4.TimeOfDay)
                                                    {
                                                        if (tieneIncidencia == false)
                                                        {
                                                            string fechhora = horarioconvenio[0].Entrada.ToString();

                                                            var fechhora3 = DateTime.Parse(hora.TimeOfDay.ToString());

                                                            // horatotal is the delay from the scheduled entry,
                                                            // found by parsing both times onto today's date and
                                                            // subtracting.
                                                            var horatotal = fechhora3.Subtract(DateTime.Parse(fechhora));

                                                            // Read from horarioDocente, which is the object
                                                            // created at the top unless a teacher schedule was
                                                            // fetched above.
                                                            var horasclub = CalcularHorasSinClases(horarioDocente.NominaHorariosDocentesDetalle);

                                                            var horadetallada = horatotal.ToString(@"hh\:mm\:ss");

                                                            int cuantafalta = 0;

                                                            // Minutes and Hours are components of the delay, not
                                                            // totals. A first punch at 08:31 against 08:00 gives
                                                            // 0 h 31 min; with tolerances 10 and 20, the 31
                                                            // minutes exceed 30, so FaltaHorasDocenteNormal is
                                                            // saved with 1 and 00:31:00. A delay of 1 h 25 min
                                                            // instead saves a RetardoPorHora for the 25 minutes
                                                            // and counts the hour below.
                                                            if (horatotal.Minutes > 0)
                                                            {
                                                                if (horatotal.Minutes > horarioconvenio[0].ToleranciaEntrada + horarioconvenio[0].ToleranciaRetardo)
                                                                {
                                                                    cuantafalta = 1;
                                                                }
                                                                else if (horatotal.Minutes > horarioconvenio[0].ToleranciaEntrada)
                                                                {
                                                                    GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, (DateTime)asistencias.FirstOrDefault().FechaAsistencia, TiposdeIncidencia.RetardoPorHora, "RetardoPorHoraNormal", 1);
                                                                }
                                                            }

                                                            // Whole hours of delay are added, then set against
                                                            // the hours without classes: 1 hour with 0 such
                                                            // hours stays 1, while 1 hour with 2 becomes 2 - 1 =
                                                            // 1.
                                                            if (horatotal.Hours > 0)
                                                            {
                                                                cuantafalta = cuantafalta + horatotal.Hours;
                                                                if (cuantafalta > horasclub.TotalHours) cuantafalta = cuantafalta - (int)horasclub.TotalHours;
                                                                else cuantafalta = (int)horasclub.TotalHours - cuantafalta;
                                                            }

                                                            // Saved only for a positive count, with the delay as
                                                            // hh:mm:ss.
                                                            if (cuantafalta > 0)
                                                                GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, (DateTime)asistencias.FirstOrDefault().FechaAsistencia, TiposdeIncidencia.FaltaPorHora, "FaltaHorasDocenteNormal", cuantafalta, horadetallada);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Between the two limits, a one-hour RetardoPorHora
                                                        // is saved; this save does not check
                                                        // tieneIncidencia.
                                                        GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, (DateTime)asistencias.FirstOrDefault().FechaAsistencia, TiposdeIncidencia.RetardoPorHora, "ReatrdoHoraDoente", 1);
                                                        tieneRetardo = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Exit check. When validaSalidaSinHorario ends up false, the
                                    // day goes to EditarGuardarIncidencia instead of the
                                    // early-exit calculation.
                                    bool validaSalidaSinHorario = true;

                                    // With two special blocks, having no punch at or after the
                                    // second block's exit is enough to clear the flag.
                                    if (horarioespecial.Count > 1)
                                    {
                                        var horasalida2 = asistencias.Where(x => x.FechaAsistencia.TimeOfDay >= horarioespecial[1].Salida).FirstOrDefault();
                                        if (horasalida2 == null)
                                            validaSalidaSinHorario = false;
                                    }
                                    else
                                    {
                                        // With one special block, a VIGILANTE always gets a Falta
                                        // here, whatever the punches.
                                        if (horarioespecial.Count > 0)
                                        {
                                            if (trabajador.Categoria == "VIGILANTE")
                                            {
                                                GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, (DateTime)asistencias.FirstOrDefault().FechaAsistencia, TiposdeIncidencia.Falta, "FaltaVigilante");
                                                tieneIncidencia = true;
                                            }
                                            else
                                            {
                                                // Other workers are checked for a punch at or after
                                                // the block's exit; a teacher without one is charged
                                                // from the last punch.
                                                var horasalida = asistencias.Where(x => x.FechaAsistencia.TimeOfDay >= horarioespecial[0].Salida).FirstOrDefault();
                                                if (horasalida == null)
                                                {
                                                    if (convenio.RelacionConvenioLaboral.Contains("DOCENTE"))
                                                    {
                                                        var ultimovalor = asistencias.LastOrDefault();
                                                        var uno = ultimovalor.FechaAsistencia.TimeOfDay.ToString();
                                                        var dos = horarioespecial[0].Salida.ToString();

                                                        // res is the time from the last punch to the block's
                                                        // exit; a last punch at 12:40 with exit 15:00 gives
                                                        // 2 h 20 min.
                                                        var res = DateTime.Parse(dos).Subtract(DateTime.Parse(uno));

                                                        int cuantasfaltas = 0;

                                                        if (res.Minutes > 0)
                                                        {
                                                            if (res.Minutes > horarioconvenio[0].ToleranciaEntrada)
                                                            {
                                                                if (convenio.RelacionConvenioLaboral.Contains("DOCENTE"))
                                                                {
                                                                    if (horarioespecial.Count == 0)
                                                                    {
                                                                        GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, (DateTime)asistencias.FirstOrDefault().FechaAsistencia, TiposdeIncidencia.RetardoPorHora, "RetardoHoraDocenteCL", 1);
                                                                        tieneRetardo = true;
                                                                    }
                                                                }
                                                            }
                                                            else if (res.Minutes > horarioconvenio[0].ToleranciaEntrada + horarioconvenio[0].ToleranciaRetardo) cuantasfaltas = 1;
                                                        }

                                                        if (res.Hours > 0) cuantasfaltas = cuantasfaltas + res.Hours;

                                                        if (horarioespecial.Count == 0)
                                                        {
                                                            if (tieneIncidencia == false)
                                                            {
                                                                GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, (DateTime)ultimovalor.FechaAsistencia, TiposdeIncidencia.FaltaPorHora, "FaltaHoraDocenteSinHE", cuantasfaltas);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Saves a Falta with count 8 when nothing has been
                                                            // recorded yet, and sets esFalsoUnSoloTiempo so the
                                                            // early-exit step below does not save a second Falta
                                                            // for the same exit.
                                                            esFalsoUnSoloTiempo = true;
                                                            if (tieneIncidencia == false)
                                                            {
                                                                GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, (DateTime)ultimovalor.FechaAsistencia, TiposdeIncidencia.Falta, "FaltaHoraDocenteConHE", 8);
                                                            }
                                                        }
                                                        validaSalidaSinHorario = true;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (validaSalidaSinHorario)
                                    {

                                        // Early-exit check on the last punch; it runs only while
                                        // nothing has been recorded.
                                        var salida = asistencias.LastOrDefault();

                                        if (tieneIncidencia == false)
                                        {
                                            if (horarioespecial.Count > 0)
                                            {
                                                // Leaving before the first special block's exit
                                                // charges one unit for leftover minutes plus one per
                                                // whole hour: exit 15:00 and last punch 12:40 give 3
                                                // and 02:20:00. The save is skipped after the
                                                // teacher Falta above, but tieneIncidencia is set
                                                // either way.
                                                if (salida.FechaAsistencia.TimeOfDay < horarioespecial[0].Salida)
                                                {

                                                    var ultimovalor = asistencias.LastOrDefault();
                                                    var uno = ultimovalor.FechaAsistencia.TimeOfDay.ToString();
                                                    var dos = horarioespecial[0].Salida.ToString();

                                                    var res = DateTime.Parse(dos).Subtract(DateTime.Parse(uno));

                                                    int cuantasfaltas = 0;

                                                    if (res.Minutes > 0) cuantasfaltas = 1;
                                                    if (res.Hours > 0) cuantasfaltas = cuantasfaltas + res.Hours;

                                                    var horadetallada = res.ToString(@"hh\:mm\:ss");

                                                    if (!esFalsoUnSoloTiempo)
                                                    {
                                                        GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, (DateTime)asistencias.FirstOrDefault().FechaAsistencia, TiposdeIncidencia.Falta, "FaltaHoraTiempoFuera", cuantasfaltas, horadetallada);
                                                    }

                                                    tieneIncidencia = true;
                                                }
                                            }
                                            else
                                            {
                                                // Without special blocks, the convention exit is
                                                // used.
                                                if (salida.FechaAsistencia.TimeOfDay < horarioconvenio[0].Salida)
                                                {

                                                    var ultimovalor = asistencias.LastOrDefault();
                                                    var uno = ultimovalor.FechaAsistencia.TimeOfDay.ToString();
                                                    var dos = horarioconvenio[0].Salida.ToString();

                                                    var horasclub = CalcularHorasSinClases(horarioDocente.NominaHorariosDocentesDetalle);

                                                    var res = DateTime.Parse(dos).Subtract(DateTime.Parse(uno));

                                                    var si = true;

                                                    var obtenerhora = ultimovalor.FechaAsistencia.TimeOfDay;

                                                    // If even the last punch is before the scheduled
                                                    // entry, the whole shift is charged and leftover
                                                    // minutes add no hour. Entry 08:00, exit 14:00 and a
                                                    // last punch at 07:50 give 6. A last punch at 12:40
                                                    // instead gives 1 h 20 min, counted as 2.
                                                    if (obtenerhora < horarioconvenio[0].Entrada)
                                                    {
                                                        res = horarioconvenio[0].Salida.Subtract((TimeSpan)horarioconvenio[0].Entrada);
                                                        si = false;
                                                    }

                                                    int cuantasfaltas = 0;

                                                    if (res.Minutes > 0 && si == true) cuantasfaltas = 1;
                                                    if (res.Hours > 0) cuantasfaltas = cuantasfaltas + res.Hours;

                                                    var horadetallada = "";

                                                    // A gap under an hour is reported as 01:00:00 to
                                                    // match its count of 1; 45 minutes gives 1 and
                                                    // 01:00:00.
                                                    if (res.Minutes > 0 && res.Hours == 0)
                                                    {
                                                        var r = new TimeSpan(1, 0, 0);
                                                        horadetallada = r.ToString(@"hh\:mm\:ss");
                                                    }
                                                    else horadetallada = res.ToString(@"hh\:mm\:ss");

                                                    if (convenio.RelacionConvenioLaboral.Contains("DOCENTE"))
                                                    {

                                                        //SE AGREGÓ ESTA LÍNEA PARA OBTENER LAS CLUBES MÁS ACTUALIZADAS PARA DOCENTES
                                                        horarioDocente = NominaTrabajador.getHorarioActualDocente(trabajador.IdKardex, dia, Fecha.ToString("yyyy-MM-dd"), false);

                                                        // Club-hour rows of the refreshed teacher schedule
                                                        // that end after the exit punch each count as one
                                                        // hour.
                                                        var horarioClubesAutorizados = horarioDocente.NominaHorariosDocentesDetalle.Where(z => z.TipoHoras == "HORAS CLUB" && TimeSpan.Parse(z.HoraFinal) > salida.FechaAsistencia.TimeOfDay).ToList();

                                                        if (horarioClubesAutorizados.Count > 0)
                                                        {
                                                            // Each such row moves one hour from the absence to a
                                                            // FaltaHoraClub. With 2 h 20 min (count 3) and two
                                                            // club rows, FaltaHoraClub gets 2 and 02:00:00, and
                                                            // the remaining FaltaPorHora gets 1 and 00:20:00.
                                                            cuantasfaltas = cuantasfaltas - horarioClubesAutorizados.Count;

                                                            var horadetalladociclos = TimeSpan.FromHours(horarioClubesAutorizados.Count).ToString(@"hh\:mm\:ss");
                                                            GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, (DateTime)ultimovalor.FechaAsistencia, TiposdeIncidencia.FaltaHoraClub, "FaltaDocenteHorasCLUBAUT", horarioClubesAutorizados.Count, horadetalladociclos);

                                                            TimeSpan horadetalladantesdoc = TimeSpan.Parse(horadetallada);

                                                            var novatiempo2 = horadetalladantesdoc.Subtract(TimeSpan.FromHours(horarioClubesAutorizados.Count));

                                                            horadetallada = novatiempo2.ToString(@"hh\:mm\:ss");
                                                        }

                                                        // For teachers, this save is not conditioned on a
                                                        // positive count and leaves tieneIncidencia
                                                        // unchanged, so whether the justification at the end
                                                        // runs depends on the other flags.
                                                        GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, (DateTime)ultimovalor.FechaAsistencia, TiposdeIncidencia.FaltaPorHora, "FaltaDocenteHorasRealesRC", cuantasfaltas, horadetallada);
                                                    }
                                                    else
                                                    {
                                                        // Non-teachers get a Falta carrying the counted
                                                        // hours and the detail text, and the day is marked
                                                        // as having an incidence.
                                                        GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, (DateTime)asistencias.FirstOrDefault().FechaAsistencia, TiposdeIncidencia.Falta, "FaltaDocenteHorasReales", cuantasfaltas, horadetallada);
                                                        tieneIncidencia = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // When a required exit punch is missing,
                                        // EditarGuardarIncidencia receives the current
                                        // tieneIncidencia value together with the Falta.
                                        this.EditarGuardarIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, (DateTime)asistencias.FirstOrDefault().FechaAsistencia, TiposdeIncidencia.Falta, tieneIncidencia, 0);
                                        tieneIncidencia = true;
                                    }
                                }
                                catch (Exception)
                                {
                                    // Any exception, such as a FormatException from parsing a
                                    // schedule time, is rethrown unchanged to the caller.
                                    throw;
                                }
                            }
                        }

                        //ESTO SE USA PARA LAS SUSPENSIONES
                        if (siLaborateSabado && !tieneIncidencia)
                        {
                            // On a flagged weekend or suspension day with nothing recorded, only a
                            // suspension produces DiasDescanso, dated at Fecha; a base weekend
                            // without a suspension records nothing.
                            if (tieneDiaSuspencion)
                            {
                                GuardaIncidencia(trabajador.IdConvenioLaboralTrabajadorCategoria.Value, Fecha, TiposdeIncidencia.DiasDescanso, "DiasDescanso");
                            }
                        }
                        else if ((tieneIncidencia == true || tieneRetardo == true) && !tieneDiaSuspencion)
                        {
                            // Otherwise, a Falta or Retardo flagged on a non-suspension day sends
                            // the worker and date to automatic justification. Saves made without
                            // setting a flag do not trigger this call.
                            JustificaFaltasAutomaticamenteTrabajador(Fecha, trabajador);
                        }
                    }
                    else
                    {
                        // When the day is not evaluated, the clock control row for this date and
                        // structure is marked as processed. It is first read without tracking,
                        // then loaded by key through Find so that the change is tracked.
                        var controlReloj = bd.Nomina_RelojChecadorControl.AsNoTracking().Where(d => DbFunctions.TruncateTime(d.FechaRegistro) == DbFunctions.TruncateTime(Fecha) && d.IdEstructuraOrganica == IdEstructuraOrganicaReloj).FirstOrDefault();

                        if (controlReloj != null)
                        {
                            var control = bd.Nomina_RelojChecadorControl.Find(controlReloj.IdControlAsistencia);
                            control.ProcesoDeFaltasCompletado = true;
                            bd.Nomina_RelojChecadorControl.Attach(control);
                            bd.Entry(control).State = EntityState.Modified;
                        }

                        try
                        {
                            // SaveChanges writes every pending change in bd, not just this flag,
                            // and runs even when no control row was found; errors are rethrown
                            // unchanged.
                            bd.SaveChanges();
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                }
                else
                {
                    // Excluded workers still go through GenerarFaltasPersonalSinAsistencias, with
                    // true as the last argument. These are workers with a permit, study support,
                    // EsExima, relation 15, or a VIGILANTE with a study modality.
                    GenerarFaltasPersonalSinAsistencias(Fecha, IdEstructuraOrganicaReloj,true);
                }
            }

            return true;
        }
    }
}
