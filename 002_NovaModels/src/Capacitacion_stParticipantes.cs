/*
 * Models a worker's registration in a course session and checks it before saving. ValidaModelo
 * loads the session and its course dates, then asks the database whether the course is a
 * conference. For other courses it searches the same worker's active registrations for overlapping
 * dates, and a clash marks the inherited result invalid with a message naming the other course.
 * Unless the current user holds the training-admin role, it then compares the session's active
 * registrations with its seat limit. getTrabajadores separately supplies active workers for
 * selection lists.
 */
using Nova.Libraries;
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Dapper;

namespace Nova.Models
{
    public class Capacitacion_stParticipantes:ValidacionModelos
    {
        /// <summary>
        /// Starts the three child collections empty, so code working on a new, unsaved registration
        /// can add to or count them without null checks.
        /// </summary>
        public Capacitacion_stParticipantes()
        {
            this.Capacitacion_stAsistencia = new HashSet<Capacitacion_stAsistencia>();
            this.Capacitacion_stConstanciasParticipantes = new HashSet<Capacitacion_stConstanciasParticipantes>();
            this.Capacitacion_stIncidenciasParticipantes = new HashSet<Capacitacion_stIncidenciasParticipantes>();
        }

        
        public Int64 IdParticipantes { get; set; }
        public int IdConvocatoriaCursosSedesAulas { get; set; }
        public int IdKardex { get; set; }
        public System.DateTime FechaRegistro { get; set; }
        public Nullable<DateTime> FechaCancelacion { get; set; }
        public bool EsCanceladoPorAdministrador { get; set; }
        public Nullable<bool> FechaCancelacionAdministrador { get; set; }
        public Nullable<int> IdUsuarioCancelo { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual ICollection<Capacitacion_stAsistencia> Capacitacion_stAsistencia { get; set; }
        public virtual ICollection<Capacitacion_stConstanciasParticipantes> Capacitacion_stConstanciasParticipantes { get; set; }
        public virtual Capacitacion_stConvocatoriasCursosSedesAulas Capacitacion_stConvocatoriasCursosSedesAulas { get; set; }
        public virtual ICollection<Capacitacion_stIncidenciasParticipantes> Capacitacion_stIncidenciasParticipantes { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }

        /// <summary>
        /// Returns workers whose status is "ALTA" and whose RestringirMenu is null, projected to
        /// name, category, structure and agreement fields. ToList runs the query once, so
        /// AsQueryable only wraps the in-memory list and any later operators run in memory, not in
        /// SQL.
        /// </summary>
        public static IQueryable getTrabajadores()
        {
            bdNovaEntities bd = new bdNovaEntities();

            IQueryable Trab = (from loc in bd.vwDatosAspirantesTrabajadores
                               where loc.EstatusTrabajador == "ALTA" && loc.RestringirMenu == null
                               select new { loc.IdKardex, loc.Nombre, loc.ApellidoPaterno, loc.ApellidoMaterno, loc.Categoria, loc.EstructuraOrganica, loc.ConvenioLaboral }).ToList().AsQueryable();
            return Trab;
        }

        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales1 { get; set; }


        /// <summary>
        /// Both checks write to the same result object, and this method only ever sets IsValid to
        /// false, never back to true.
        /// </summary>
        public override ValidacionModelos.ResultadoValidacion ValidaModelo()
        {
            bdNovaEntities bd = new bdNovaEntities();

            //obtener la convocatoria del curso

            var ccsa = bd.Capacitacion_stConvocatoriasCursosSedesAulas.Where(r => r.IdConvocatoriaCursosSedesAulas == this.IdConvocatoriaCursosSedesAulas).FirstOrDefault();
            // ccsa is used without a null check, so IdConvocatoriaCursosSedesAulas must match an
            // existing session; the course dates and course id are read through its parent
            // convocatoria course.
            var fechainicio = ccsa.Capacitacion_stConvocatoriasCursos.FechaInicioCurso;
            var fechtermino = ccsa.Capacitacion_stConvocatoriasCursos.FechaTerminoCurso;
            var idcurso = ccsa.Capacitacion_stConvocatoriasCursos.Capacitacion_ctCurso.IdCurso;



            //verificar q no cruce horarios con otros cursos de la convocatoria
            DapperQuery dap = new DapperQuery("bdNovaEntities");
            string sqlquery = "select EsConferencia from Capacitacion_ctCurso where IdCurso=@IdCurso";
            // Conferences are exempt from the clash check: a true result skips the overlap query
            // and leaves cc null.
            var esconferencia = dap.connection.ExecuteScalar<bool>(sqlquery, new { IdCurso = idcurso });
            dap.Close();
            // cc ends up as the first clashing registration found, or null when there is none or
            // the course is a conference.
            Capacitacion_stParticipantes cc = new Capacitacion_stParticipantes();
            if (!esconferencia)
            {
               
                // Looks at the worker's other non-cancelled, non-conference registrations. The
                // date test is an overlap test: a course that starts on or before this end date
                // and ends on or after this start date counts as a clash.
                sqlquery = @"select r.* from 
                                Capacitacion_stParticipantes r
                                inner join Capacitacion_stConvocatoriasCursosSedesAulas a on a.IdConvocatoriaCursosSedesAulas=r.IdConvocatoriaCursosSedesAulas
                                inner join Capacitacion_stConvocatoriasCursos j on a.IdConvocatoriaCursos=j.IdConvocatoriaCursos
                                inner join Capacitacion_ctCurso k on k.IdCurso=j.IdCurso
                                where  r.IdKardex = @IdKardex 
                                and r.EsCanceladoPorAdministrador = 0
                                 and r.FechaCancelacion is null
                                 and  ((j.FechaInicioCurso <= @FechaTermino) and (j.FechaTerminoCurso >= @FechaInicio))
                                and k.EsConferencia=0";

                // The anonymous object's IdKardex comes from this instance and binds to @IdKardex.
                // Example: if this course runs days 10 to 14, another course on days 14 to 20
                // overlaps because 14 ≤ 14 and 20 ≥ 10, while one ending on day 9 does not.
                var cruce = dap.connection.Query<Capacitacion_stParticipantes>(sqlquery, new { IdKardex, FechaInicio = fechainicio, FechaTermino = fechtermino }).ToList();
                dap.Close();
                cc = cruce.FirstOrDefault();
            }
            else
            {
                cc = null;
            }
            

            
            if (cc != null)
            {
                // The clashing row is reloaded through Entity Framework by worker and session so
                // that the message can follow navigation properties to the convocatoria name,
                // course name and dates. The Dapper result holds only the table's own columns.
                Capacitacion_stParticipantes existe = bd.Capacitacion_stParticipantes
                .Where(r => r.IdKardex == this.IdKardex && r.IdConvocatoriaCursosSedesAulas == cc.IdConvocatoriaCursosSedesAulas).FirstOrDefault();

                parenresult.IsValid = false;
                parenresult.Mensaje = "Hay un cruce de horarios para este curso en la convocatoria  " + existe.Capacitacion_stConvocatoriasCursosSedesAulas.Capacitacion_stConvocatoriasCursos.Capacitacion_stConvocatoria.Convocatoria
                    + " para el curso " + existe.Capacitacion_stConvocatoriasCursosSedesAulas.Capacitacion_stConvocatoriasCursos.Capacitacion_ctCurso.Curso
                    + " del " + existe.Capacitacion_stConvocatoriasCursosSedesAulas.Capacitacion_stConvocatoriasCursos.FechaInicioCurso.ToShortDateString() +
                    " al " + existe.Capacitacion_stConvocatoriasCursosSedesAulas.Capacitacion_stConvocatoriasCursos.FechaTerminoCurso.ToShortDateString();
            }

            // Users holding the "Administradorcapacitacion" role skip the seat limit, and everyone
            // else is checked.
            var admincapa = Seguridad.Identidad.Roles().Where(f => f.RoleName == "Administradorcapacitacion").FirstOrDefault();
            if (admincapa == null)
            {
                // Counts only the non-cancelled rows for the session, so cancelled seats free
                // capacity.
                var numpar = bd.Capacitacion_stParticipantes
                .Where(g => g.Capacitacion_stConvocatoriasCursosSedesAulas.IdConvocatoriaCursosSedesAulas == this.IdConvocatoriaCursosSedesAulas && g.FechaCancelacion == null && !g.EsCanceladoPorAdministrador).ToList().Count();


                // The session counts as full once the active count reaches the limit: with
                // NumeroParticipantes 30, a count of 29 passes and 30 fails. The limit is read
                // through this instance's own navigation property, so that property must be
                // populated. If the clash check also failed, this message replaces that one.
                if (!(numpar < this.Capacitacion_stConvocatoriasCursosSedesAulas.NumeroParticipantes))
                {
                    parenresult.IsValid = false;
                    parenresult.Mensaje = "Debido a la inscripcion en linea , el cupo de este curso ha llegado a su limite por lo que no ha sido posible completar la inscripción, lo invitamos a participar en otro curso";
                }
            }


            return parenresult;
        }

    }
}
