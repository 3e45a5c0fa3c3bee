/*
 * MVC controller for a teacher's class schedules and student attendance. Index lists the signed-in
 * worker's schedules, and Asistencia and Semana load the students of one schedule id. Semana also
 * adds the attendance already recorded and the seven dates of the week that holds the given date.
 * GrabaAsistencia parses the posted checkbox string through AlumnosSeleccionados, saves it and
 * answers with JSON.
 */
using Nova.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Nova.Controllers.Acreditacion
{
    public class DocentesController : Controller
    {
        public ActionResult Index()
        {
            List<DocentesHorarios> l = Docentes.Horarios(Seguridad.Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex);

            // Distinct school cycles, in order of first appearance, for the view's cycle selector.
            ViewBag.ciclos = l.GroupBy(f => f.CicloEscolar).Select(g => g.Key).ToArray();
            return View(l);
        }


        public ActionResult Asistencia(int id)
        {

            List < AlumnosPorHorario >  l = Docentes.AlumnosPorHorario(id);

            ViewBag.id = id;
            
            return View(l);
        }

        public ActionResult Semana(int id,string date)
        {
            List<AlumnosPorHorario> l = Docentes.AlumnosPorHorario(id);
            ViewBag.AsistenciasAlumnos = Docentes.AsistenciasAlumnosPorHorario(id);
            ViewBag.id = id;
            ViewBag.date = date;
            ViewBag.Fechas = DiasSemana(date);
            return PartialView(l);
        }

        /// <summary>
        /// Días de lunes a domingo de la semana de la fecha.
        /// </summary>
        public static List<DateTime> DiasSemana(string date)
        {
            // A string that does not parse as a date under the current culture throws a
            // FormatException.
            DateTime actual = Convert.ToDateTime(date);
            // El domingo es el último día de su semana
            int week = actual.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)actual.DayOfWeek;
            // Shifts back to Monday: Wednesday gives week 3 and weekstart -2, and Sunday gives 7
            // and -6.
            int weekstart = (-1) * (week - 1);

            DateTime startOfWeek = actual.AddDays(weekstart);
            DateTime endofweek = startOfWeek.AddDays(6);

            List<DateTime> TotalDay = new List<DateTime>();

            // The time of day is kept, and the loop yields exactly seven dates because endofweek
            // is startOfWeek plus six days.
            for (DateTime i = startOfWeek; i <= endofweek; i = i.AddDays(1))
            {
                TotalDay.Add(i);
            }
            return TotalDay;
        }

        [HttpPost]
        public JsonResult GrabaAsistencia(Int64 id, string data)
        {
            bool r = Docentes.GrabarAsistencia(id, AlumnosSeleccionados(data));
            // The error flag is the inverse of the save result.
            var exito = new { error = !r, msg = r ? "Se han grabado las asistencias de los alumnos exitosamente" : "No se pudieron grabar las asistencias de los alumnos" };

            return Json(exito, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Lee las casillas "IdHorarioAlumno_yyyymmdd_x_sel" separadas por "|".
        /// </summary>
        public static List<HorarioAlumnosSeleccionados> AlumnosSeleccionados(string data)
        {
            string[] valores = data.Split('|');
            List<HorarioAlumnosSeleccionados> alumnosSeleccionados = new List<HorarioAlumnosSeleccionados>();
            foreach(string s in valores)
            {
                var asiste = new HorarioAlumnosSeleccionados();
                string[] valor = s.Split('_');
                // Skips empty segments, such as the one left by a trailing '|'.
                if (valor[0] != "")
                {
                    asiste.IdHorarioAlumno = Nova.Libraries.ConvertToInt.ConvertToInt64(valor[0]);
                    // Rebuilds the eight-digit yyyymmdd field as "yyyy/mm/dd" before converting
                    // it.
                    asiste.Fecha = Convert.ToDateTime(valor[1].Substring(0, 4)+"/"+ valor[1].Substring(4,2) + "/"+ valor[1].Substring(6, 2));
                    // Takes the fourth field, so the third field is never read.
                    asiste.Seleccionado = valor[3];
                    alumnosSeleccionados.Add(asiste);
                }
            }
            return alumnosSeleccionados;
        }
    }
}
