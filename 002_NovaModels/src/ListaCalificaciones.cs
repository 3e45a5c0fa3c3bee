/*
 * Builds the list of grade entities for an MVC action from a posted grade form. For each enrolment
 * id posted in "alumnos[]" and each evaluation moment of the posted reglamento, it reads the
 * visible input and several hidden fields keyed by enrolment id and moment id. From these it
 * decides whether the cell is new, changed or unchanged, and sets the grade and its flags. It then
 * attaches the moment and enrolment objects taken from the cached EvaluacionesdelReglamento and
 * HorariosAlumnos singletons. A student's entries are returned only when at least one of their
 * moments changed; otherwise all of them are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web;
using System.Data.Entity;
using System.Net.Mail;

namespace Nova.Models
{
    public class ListaCalificaciones : IModelBinder
    {
        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            List<Acreditacion_stMomentoEvaluacionCalificacion> calificaciones = new List<Acreditacion_stMomentoEvaluacionCalificacion>();
            HttpRequestBase request = controllerContext.HttpContext.Request;

            if (request.Form.Get("alumnos[]") != null)
            {
                // Form.Get joins repeated fields of the same name with commas, so splitting
                // recovers one enrolment id per posted "alumnos[]" input.
                var alumnos = request.Form.Get("alumnos[]").Split(',');
                EvaluacionesdelReglamento evaluaciones = EvaluacionesdelReglamento.Instance;
                // If the "reglamento" field is missing, Convert.ToInt16 on null yields 0.
                List<Acreditacion_stMomentoEvaluacion> Evaluaciones = evaluaciones.getReglamento(Convert.ToInt16(request.Form.Get("reglamento")));
                Evaluar evaluar = new Evaluar(Convert.ToInt16(request.Form.Get("reglamento")));

                foreach (string alumno in alumnos)
                {
                    List<Acreditacion_stMomentoEvaluacionCalificacion> califica = new List<Acreditacion_stMomentoEvaluacionCalificacion>();

                    // Stays true only while every moment of this student matches its hidden
                    // previous values. Any difference sets it false and keeps all of the student's
                    // entries.
                    bool esanterior = true;

                    foreach (Acreditacion_stMomentoEvaluacion reg in Evaluaciones)
                    {
                        // The hidden values default to empty, so a missing pair of hidden fields
                        // compares equal and does not count as a change.
                        string estadoAntiguo = "";
                        string prevAntiguo = "";
                        string calOficial = "";
                        string prev = "";
                        string nopereces = "";

                        if (request.Form.Get("hf_" + alumno + "_" + reg.IdMomentoEvaluacion.ToString()) != null)
                        {
                            estadoAntiguo = request.Form.Get("hf_" + alumno + "_" + reg.IdMomentoEvaluacion.ToString()).Trim();
                        }
                        if (request.Form.Get("hf_" + alumno + "_" + reg.IdMomentoEvaluacion.ToString() + "_antnp") != null)
                        {

                            prevAntiguo = request.Form.Get("hf_" + alumno + "_" + reg.IdMomentoEvaluacion.ToString() + "_antnp").Trim();
                        }
                        if (request.Form.Get("hf_" + alumno + "_" + reg.IdMomentoEvaluacion.ToString() + "_np") != null)
                        {
                            nopereces = request.Form.Get("hf_" + alumno + "_" + reg.IdMomentoEvaluacion.ToString() + "_np").Trim();
                        }

                        if (request.Form.Get("hf_" + alumno + "_" + reg.IdMomentoEvaluacion.ToString() + "_sp") != null)
                        {
                            calOficial = request.Form.Get("hf_" + alumno + "_" + reg.IdMomentoEvaluacion.ToString() + "_sp").Trim();
                        }
                        if (request.Form.Get("hf_" + alumno + "_" + reg.IdMomentoEvaluacion.ToString() + "_antsp") != null)
                        {

                            prev = request.Form.Get("hf_" + alumno + "_" + reg.IdMomentoEvaluacion.ToString() + "_antsp").Trim();
                        }

                        // A moment is considered when the visible input was posted or when either
                        // hidden current/previous pair differs.
                        if (request.Form.Get(alumno + "_" + reg.IdMomentoEvaluacion.ToString()) != null || prevAntiguo != nopereces || calOficial != prev)
                        {
                            // Skips a blank cell that had no earlier value, no "_np" mark and no
                            // changed hidden pair. Example: visible "", estadoAntiguo "", pairs
                            // equal, so no entity is created.
                            if (request.Form.Get(alumno + "_" + reg.IdMomentoEvaluacion.ToString()) != "" || estadoAntiguo != "" || request.Form.Get("hf_" + alumno + "_" + reg.IdMomentoEvaluacion.ToString() + "_np") == "1" || prevAntiguo != nopereces || calOficial != prev)
                            {
                                Acreditacion_stMomentoEvaluacionCalificacion calificacion = new Acreditacion_stMomentoEvaluacionCalificacion();
                                calificacion.IdHorarioAlumno = Convert.ToInt64(alumno);
                                if (request.Form.Get(alumno + "_" + reg.IdMomentoEvaluacion.ToString()) != null)
                                {
                                    // Example: estadoAntiguo "8" and input "9" mark the student as
                                    // changed and leave the id at its default. Equal values with
                                    // equal pairs set the id to -1 to mark the entry as unchanged.
                                    if ((estadoAntiguo.Trim() != request.Form.Get(alumno + "_" + reg.IdMomentoEvaluacion.ToString()).Trim()) || prevAntiguo != nopereces || calOficial != prev)
                                    {
                                        esanterior = false;
                                    }
                                    else
                                        calificacion.IdMomentoEvaluacionCalificacion = -1;
                                }
                                else {
                                    if (prevAntiguo != nopereces || calOficial != prev)
                                        esanterior = false;
                                    else
                                        calificacion.IdMomentoEvaluacionCalificacion = -1;
                                }

                                // The id field fills IdMomentoEvaluacionCalificacion only when the
                                // entry was not marked -1. For an unchanged entry its text is kept
                                // in rptCalificacion, so the -1 marker survives.
                                if (request.Form.Get(alumno + "_" + reg.IdMomentoEvaluacion.ToString() + "_idmec") != null)
                                {
                                    if (calificacion.IdMomentoEvaluacionCalificacion > -1)
                                        calificacion.IdMomentoEvaluacionCalificacion = Convert.ToInt64(request.Form.Get(alumno + "_" + reg.IdMomentoEvaluacion.ToString() + "_idmec"));
                                    else
                                        calificacion.rptCalificacion = request.Form.Get(alumno + "_" + reg.IdMomentoEvaluacion.ToString() + "_idmec");

                                }
                                // Grade precedence: "_sp" of "1" or "SP" wins, then "_sp" of "0",
                                // then an "_np" mark, and only then the typed number.
                                if (request.Form.Get(alumno + "_" + reg.IdMomentoEvaluacion.ToString() + "_sp") == "1" || request.Form.Get(alumno + "_" + reg.IdMomentoEvaluacion.ToString() + "_sp") == "SP")
                                {
                                    calificacion.EsReprobadaSinPago = true;
                                    calificacion.Calificacion = evaluar.CalificacionNPoReprobatoria;
                                }
                                else if (request.Form.Get(alumno + "_" + reg.IdMomentoEvaluacion.ToString() + "_sp") == "0")
                                {
                                    calificacion.EsReprobadaSinPago = false;
                                    // -1 stands for "no grade" here and in the empty-input
                                    // branches below.
                                    calificacion.Calificacion = -1;
                                }
                                else
                                {
                                    if (request.Form.Get(alumno + "_" + reg.IdMomentoEvaluacion.ToString() + "_np") == "1" || request.Form.Get(alumno + "_" + reg.IdMomentoEvaluacion.ToString() + "_sp") == "NP")
                                    {
                                        calificacion.EsNp = true;
                                        calificacion.Calificacion = 0;
                                    }
                                    else
                                    {
                                        calificacion.EsNp = false;
                                        if (request.Form.Get(alumno + "_" + reg.IdMomentoEvaluacion.ToString()) != null)
                                        {
                                            if (request.Form.Get(alumno + "_" + reg.IdMomentoEvaluacion.ToString()).Trim() != "")
                                            {
                                                // Parsed with the current culture; the blank case
                                                // was already handled, so only non-empty text
                                                // reaches this.
                                                calificacion.Calificacion = Convert.ToDecimal(request.Form.Get(alumno + "_" + reg.IdMomentoEvaluacion.ToString()));

                                                // The hidden "_sp" value can set EsReprobadaSinPago
                                                // even when the visible "_sp" field was absent.
                                                if (calOficial == "1")
                                                    calificacion.EsReprobadaSinPago = true;
                                            }
                                            else
                                                calificacion.Calificacion = -1;
                                        }
                                        else
                                            calificacion.Calificacion = -1;
                                    }
                                }
                                // Every entry built here is marked definitive, whether new,
                                // changed or unchanged.
                                calificacion.EsDefinitiva = true;
                                calificacion.IdMomentoEvaluacion = reg.IdMomentoEvaluacion;
                                Acreditacion_stMomentoEvaluacion momento = new Acreditacion_stMomentoEvaluacion();

                                stHorarioAlumno horarioAlumno = new stHorarioAlumno();
                                stHorario horario = new stHorario();
                                HorariosAlumnos horarioscoleccion = HorariosAlumnos.Instance;
                                // SingleOrDefault returns null when nothing matches and throws if
                                // more than one row matches.
                                momento = evaluaciones.getReglamento(reg.IdReglamento).Where(b => b.IdMomentoEvaluacion == reg.IdMomentoEvaluacion).SingleOrDefault();
                                // Looked up in the singleton cache, which holds only enrolments of
                                // authorized schedules in the current and previous cycles.
                                horarioAlumno = horarioscoleccion.HorarioAlumnos.Where(v => v.IdHorarioAlumno == calificacion.IdHorarioAlumno).SingleOrDefault();
                                horario = horarioscoleccion.HorarioAlumnos.Where(v => v.IdHorarioAlumno == calificacion.IdHorarioAlumno).Select(s => s.stHorario).SingleOrDefault();

                                calificacion.Acreditacion_stMomentoEvaluacion = momento;
                                calificacion.stHorarioAlumno = horarioAlumno;
                                calificacion.stHorarioAlumno.stHorario = horario;
                                califica.Add(calificacion);

                            }
                        }
                    }

                    // All-or-nothing per student: unchanged entries, marked -1, are returned
                    // alongside the changed ones.
                    if (!esanterior)
                    {
                        calificaciones.AddRange(califica);

                    }
                }


            }


            return calificaciones;
        }


    }
}
