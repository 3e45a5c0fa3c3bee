/*
 * Keeps one shared, in-memory copy of student schedule enrolments and related catalogs, loaded
 * once from several databases and served to callers through a lazily created singleton. On
 * construction, two SQL scalar functions give the current and previous school cycle ids. Enrolment
 * rows are then loaded only for authorized schedules in those two cycles, together with subjects,
 * staff and status tables. The query methods filter that cached list in memory. The grade methods
 * use it to pick enrolment ids and then query grade tables through a new context on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Nova.Libraries;
using Dapper;

namespace Nova.Models
{

    public sealed class HorariosAlumnos
    {
        /// <summary>
        /// Volatile so that a reference written inside the lock in Instance is seen by threads that
        /// read it before taking the lock.
        /// </summary>
        private static volatile HorariosAlumnos instance;
        private static object syncRoot = new Object();
        /// <summary>
        /// These contexts are static, so every instance, including those built by Reset, loads
        /// through the same context objects.
        /// </summary>
        private static bdAriesEntities db = new bdAriesEntities();
        private static bdNovaEntities dbNova = new bdNovaEntities();
        private static bdPersonalEntities dbpersonal = new bdPersonalEntities();
        public List<ctPersonal> ctPersonal;
        public List<stHorarioAlumno> HorarioAlumnos;
        public List<Acreditacion_stMomentoEvaluacionCalificacion> stMomentoEvaluacionCalificacion;
        public List<vwCampus> campus;
        public List<vwPlanesEstudioAsignaturas> asignaturas;
        public List<Kardex_ctDatosPersonales> Kardex_ctDatosPersonales;
        public List<Kardex_ctTrabajador> Kardex_ctTrabajador;
        public List<stPlanEstudioAsignatura> stPlanEstudioAsignatura;
        public List<ctStatusAlumno> ctStatusAlumno;
        private void setHorarioAlumnos()
        {

            DapperQuery dpqCicloEsc = new DapperQuery("bdNovaEntities");

            string strsqlCicloEscActual = @"use bdCtlEscSeg 
                        select bdCtlEscSeg.dbo.fnObtenCicloEscolarVigente(1) ";

            var idcicloactual = dpqCicloEsc.connection.ExecuteScalar<Int32>(strsqlCicloEscActual);
            dpqCicloEsc.Close();
            strsqlCicloEscActual = @"use bdCtlEscSeg 
                        select bdCtlEscSeg.dbo.fnObtenCicloEscolarAnterior(1) ";
            var idcicloanterior = dpqCicloEsc.connection.ExecuteScalar<Int32>(strsqlCicloEscActual);
            dpqCicloEsc.Close();

            // Zero makes commands on dbNova wait without a time limit; the large list loads below
            // rely on this.
            dbNova.Database.CommandTimeout = 0;

            asignaturas = db.vwPlanesEstudioAsignaturas.ToList();
            this.Kardex_ctDatosPersonales = dbNova.Kardex_ctDatosPersonales.ToList();
            this.Kardex_ctTrabajador = dbNova.Kardex_ctTrabajador.ToList();
            this.ctPersonal = dbpersonal.ctPersonal.ToList();
            // Include loads the schedule and its subject with each row, so getHorariosPorAlumno
            // can read NoRequiereEvaluacion from memory. The ordering makes each schedule's group
            // come out sorted by surnames and then first name.
            this.HorarioAlumnos = db.stHorarioAlumno.Include("stHorario").Include("stHorario.stPlanEstudioAsignatura.ctAsignatura").Where(r => r.stHorario.Autorizado == true && (r.stHorario.IdCicloEscolar == idcicloactual || r.stHorario.IdCicloEscolar == idcicloanterior)).OrderBy(w => w.IdHorario).ThenBy(w => w.ctAlumnos.ApPaterno).ThenBy(w => w.ctAlumnos.ApMaterno).ThenBy(w => w.ctAlumnos.Nombre).ToList();
            this.ctStatusAlumno = db.ctStatusAlumno.ToList();
            this.stPlanEstudioAsignatura = db.stPlanEstudioAsignatura.ToList();
        }

        /// <summary>
        /// Reloads everything into a new instance outside the lock; callers still holding the old
        /// reference keep its stale lists.
        /// </summary>
        public void Reset()
        {
            instance = new HorariosAlumnos();
        }
        private HorariosAlumnos()
        {
            setHorarioAlumnos();
        }
        /// <summary>
        /// Double-checked locking: the second null test stops two threads that both passed the
        /// first test from each building an instance.
        /// </summary>
        public static HorariosAlumnos Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new HorariosAlumnos();
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// An id outside the current or previous cycle matches nothing in the cache and yields an
        /// empty list.
        /// </summary>
        public List<stHorarioAlumno> getHorariosAlumnos(long IdHorario)
        {
            return this.HorarioAlumnos.Where(s => s.IdHorario == IdHorario).ToList();
        }
        public List<stHorarioAlumno> getHorariosPorAlumno(string curp, short idcicloescolar)
        {
            // Subjects flagged NoRequiereEvaluacion are left out, and rows come back in
            // enrolment-id order.
            return this.HorarioAlumnos.Where(s => s.Curp == curp && s.stHorario.IdCicloEscolar == idcicloescolar && s.stHorario.stPlanEstudioAsignatura.ctAsignatura.NoRequiereEvaluacion == false).OrderBy(b => b.IdHorarioAlumno).ToList();
        }
        public List<Acreditacion_stMomentoEvaluacionCalificacion> getEvaluacionesPorHorario(long idhorario)
        {
            // The enrolment ids come from the cache, so grades are found only for schedules of the
            // two loaded cycles; an empty id list gives an empty result.
            List<long> FiltroHorarioAlumnos = HorarioAlumnos.Where(d => d.IdHorario == idhorario).Select(f => f.IdHorarioAlumno).ToList();
            bdAriesEntities bdEscolar = new bdAriesEntities();
            var listaCalificaciones = bdEscolar.Acreditacion_stMomentoEvaluacionCalificacion.Where(s => FiltroHorarioAlumnos.Contains(s.IdHorarioAlumno)).ToList();

            return listaCalificaciones.ToList();

        }

        public List<Acreditacion_stAlumnosCalificacionFinal> getCalificacionesFinales(List<Acreditacion_stMomentoEvaluacionCalificacion> calificacioneshorario)
        {
            bdAriesEntities bdEscolar = new bdAriesEntities();

            var fal = calificacioneshorario.Select(tt => tt.stHorarioAlumno.Curp);

            // Builds, for each input grade, a four-part key from student Curp, plan subject,
            // Matricula and cycle, which is matched against final-grade rows below.
            var fna = calificacioneshorario.Select(tt => new fn<string, int, string, short>(tt.stHorarioAlumno.Curp, tt.stHorarioAlumno.stHorario.IdPlanEstudioAsignatura, tt.stHorarioAlumno.Matricula, tt.stHorarioAlumno.stHorario.IdCicloEscolar));

            // A broad first pass that fetches every final grade of the listed students, whatever
            // their subject or cycle, because the Curp list translates to an SQL IN filter.
            var fal2 = bdEscolar.Acreditacion_stAlumnosCalificacionFinal.Where(d => fal.Contains(d.Curp)).ToList();

            // Narrows in memory to rows whose four-part key matches an input grade. Example: a
            // student with final grades in two subjects, but input for only one, keeps only that
            // one. A row can match several inputs and repeat its id here.
            var fin2 = fal2.Join(fna, x => new fn<string, int, string, short>(x.Curp, x.IdPlanEstudioAsignatura, x.Matricula, x.IdCicloEscolar), y => new fn<string, int, string, short>(y.Curp, y.IdPlanEstudioAsignatura, y.Matricula, y.IdCicloEscolar), (x, y) => x).AsEnumerable().Select(x => x.IdAlumnoCalificacionFinal).ToList();

            // Re-queries by the kept ids, so each matching row comes back once even when its id
            // repeated above.
            var fafin = bdEscolar.Acreditacion_stAlumnosCalificacionFinal.Where(d => fin2.Contains(d.IdAlumnoCalificacionFinal));

            return fafin.ToList();
        }

    }
}
