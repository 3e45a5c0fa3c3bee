/*
 * Data access for teacher schedules and student attendance, using Dapper over a connection named
 * bdAriesEntities. Horarios lists a teacher's authorised schedules and attaches a time-limited
 * encrypted query string to each one, built by EncryptpUrl. AlumnosPorHorario and
 * AsistenciasAlumnosPorHorario read the students of one authorised schedule and their attendance
 * rows. GrabarAsistencia replaces a day's attendance for the given students in a single
 * transaction. Every method opens its own DapperQuery and closes it before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Dapper;
using TSHAK.Components;

using Nova.Libraries;

namespace Nova.Models
{
    public class Docentes
    {

        /// <summary>
        /// Builds a SecureQueryString that holds IdHorario and SuperUsuario and expires 20 minutes
        /// after the call. The returned text is what Horarios stores in each schedule's url.
        /// </summary>
        public static string EncryptpUrl(long id,string superusuario)
        {
            byte[] Key = Encoding.ASCII.GetBytes("CHANGE_ME_16BYTE");
            // The same key bytes are needed to read the string back.
            SecureQueryString strEncrypt = new SecureQueryString(Key);
            strEncrypt.Add("IdHorario", id.ToString());
            strEncrypt.Add("SuperUsuario", superusuario);
            // DateTime.Now is local time, so the expiry follows the server clock.
            strEncrypt.ExpireTime = DateTime.Now.AddMinutes(20);
            return strEncrypt.ToString();
        }
        /// <summary>
        /// Returns the students enrolled in one schedule, but only if that schedule is authorised
        /// (Autorizado=1), sorted by paternal surname, maternal surname and then name.
        /// </summary>
        public static List<AlumnosPorHorario> AlumnosPorHorario(int id)
        {

            DapperQuery sqlQuery = new DapperQuery("bdAriesEntities");
            // All joins are inner, so a student appears only when every lookup matches. That
            // includes a ctAlumnos row matching both Curp and Matricula.
            var strQuery = "select a.IdHorario,z.IdHorarioAlumno,z.Curp, x.Nombre,x.ApPaterno,x.ApMaterno,\r\n" +
            "a.IdCicloEscolar,a.IdPlanEstudioAsignatura,a.IdGrupoCampus,a.IdEmpleado,a.IdCurso,a.Autorizado,a.IdReglamento\r\n" + 
            ",d.Nombre as PlanEstudio,e.Nombre as Asignatura,h.Nombre as Carrera\r\n" +
            ",f.Nombre as AreaConocimiento,g.Nombre as TipoComponente,j.Nombre as CicloEscolar,l.NombreLargo as Campus,m.Nombre as Grupo\r\n" +
            ",o.Nombre as Curso,c.IdValorCiclo,c.Orden as OrdenAsignatura\r\n" +
            "from stHorario a \r\n" +
            "inner join ctpersonal b on a.IdEmpleado=b.IdEmpleado\r\n" +
            "inner join stPlanEstudioAsignatura c on a.IdPlanEstudioAsignatura=c.IdPlanEstudioAsignatura\r\n" +
            "inner join ctPlanEstudio d on d.IdPlanEstudio=c.IdPlanEstudio\r\n" +
            "inner join ctAsignatura e on e.IdAsignatura=c.IdAsignatura\r\n" +
            "inner join ctCarrera h on h.IdCarrera=d.IdCarrera\r\n" +
            "inner join Acreditacion_ctReglamento n on n.IdReglamento=a.IdReglamento\r\n" +
            "inner join ctAreaConocimiento f on f.IdAreaConocimiento=e.IdAreaConocimiento\r\n" +
            "inner join ctTipoComponente g on g.IdTipoComponente=e.IdTipoComponente\r\n" +
            "inner join ctCicloescolar j on j.IdCicloEscolar=a.IdCicloEscolar \r\n" +
            "inner join ctGrupoCampus k on k.IdGrupoCampus=a.IdGrupoCampus\r\n" +
            "inner join ctCampus l on l.idcampus=k.IdCampus\r\n" +
            "inner join ctGrupoNombre m on m.IdGrupoNombre=k.IdGrupoNombre\r\n" +
            "inner join Acreditacion_ctCurso o on o.IdCurso=a.IdCurso\r\n" +
            "inner join stHorarioAlumno z on z.IdHorario=a.IdHorario\r\n" +
            "inner join ctAlumnos x on x.Curp=z.Curp and x.Matricula=z.Matricula\r\n" +
            "where a.Autorizado=1 and a.IdHorario=@id" +
            " order by x.ApPaterno,x.ApMaterno,x.Nombre";
            // Dapper's default buffered Query returns a List, which is what makes this cast work.
            var alumnos = (List<AlumnosPorHorario>)sqlQuery.connection.Query<AlumnosPorHorario>(strQuery, new { id });
            sqlQuery.Close();
            return alumnos;
        }

        /// <summary>
        /// Returns one row per student of an authorised schedule for each attendance record. The
        /// left join keeps students who have no attendance, with the attendance columns NULL.
        /// </summary>
        public static List<stHorarioAlumnoAsistencia> AsistenciasAlumnosPorHorario(int id)
        {

            DapperQuery sqlQuery = new DapperQuery("bdAriesEntities");
            var strQuery = "select b.IdHorarioAlumnoAsistencia, z.IdHorarioAlumno,b.Fecha,IdJustificada\r\n" +
            "from stHorario a \r\n" +
            " inner join stHorarioAlumno z on z.IdHorario=a.IdHorario\r\n" +
            " left join stHorarioAlumnoAsistencia b on b.IdHorarioAlumno=z.IdHorarioAlumno\r\n" +
            "where a.Autorizado=1 and a.IdHorario=@id";
            // A student with three attendance records yields three rows, and one with none yields
            // a single row.
            var alumnos = (List<stHorarioAlumnoAsistencia>)sqlQuery.connection.Query<stHorarioAlumnoAsistencia>(strQuery, new { id });
            sqlQuery.Close();
            return alumnos;
        }

        /// <summary>
        /// Lists every authorised schedule of the teacher with kardex id, newest school cycle first,
        /// then by subject order.
        /// </summary>
        public static List<DocentesHorarios> Horarios(int id)
        {

            DapperQuery sqlQuery = new DapperQuery("bdAriesEntities");
            // The constant '' for Url only fills the column; the loop below replaces it. The
            // teacher is matched by IdNova from fnObtenDocenteTodos, and rows come out newest
            // IdCicloEscolar first, then by subject order.
            var strQuery = "select a.IdHorario,a.IdCicloEscolar,a.IdPlanEstudioAsignatura,a.IdGrupoCampus,a.IdEmpleado,a.IdCurso,a.Autorizado,a.IdReglamento\r\n" + 
            ",d.Nombre as PlanEstudio,e.Nombre as Asignatura,h.Nombre as Carrera\r\n" + 
            ",f.Nombre as AreaConocimiento,g.Nombre as TipoComponente,j.Nombre as CicloEscolar,l.NombreLargo as Campus,m.Nombre as Grupo\r\n" + 
            ",o.Nombre as Curso,c.IdValorCiclo,c.Orden as OrdenAsignatura,'' as Url\r\n "+
            "from stHorario a \r\n" + 
            "inner join ctpersonal b on a.IdEmpleado=b.IdEmpleado\r\n" + 
            "inner join stPlanEstudioAsignatura c on a.IdPlanEstudioAsignatura=c.IdPlanEstudioAsignatura\r\n" + 
            "inner join ctPlanEstudio d on d.IdPlanEstudio=c.IdPlanEstudio\r\n"  +
            "inner join ctAsignatura e on e.IdAsignatura=c.IdAsignatura\r\n" + 
            "inner join ctCarrera h on h.IdCarrera=d.IdCarrera\r\n" +
            "inner join Acreditacion_ctReglamento n on n.IdReglamento=a.IdReglamento\r\n" + 
            "inner join ctAreaConocimiento f on f.IdAreaConocimiento=e.IdAreaConocimiento\r\n" + 
            "inner join ctTipoComponente g on g.IdTipoComponente=e.IdTipoComponente\r\n" + 
            "inner join ctCicloescolar j on j.IdCicloEscolar=a.IdCicloEscolar \r\n" + 
            "inner join ctGrupoCampus k on k.IdGrupoCampus=a.IdGrupoCampus\r\n" + 
            "inner join ctCampus l on l.idcampus=k.IdCampus\r\n" + 
            "inner join ctGrupoNombre m on m.IdGrupoNombre=k.IdGrupoNombre\r\n" + 
            "inner join Acreditacion_ctCurso o on o.IdCurso=a.IdCurso\r\n" + 
            "inner join fnObtenDocenteTodos() z on z.IdEmpleado=a.IdEmpleado\r\n" + 
            "where a.Autorizado=1 and z.IdNova=@id"  +
            " order by a.IdCicloEscolar desc,c.Orden";
            var docentes = (List<DocentesHorarios>)sqlQuery.connection.Query<DocentesHorarios>(strQuery, new { id });
            foreach(var série in docentes)
            {
                // Each schedule gets its own encrypted string, built with SuperUsuario set to
                // "false".
                série.url=  Docentes.EncryptpUrl(série.IdHorario, "false");
            }
            sqlQuery.Close();
            return docentes;
        }

        /// <summary>
        /// Replaces attendance for each student and day in the list. It first deletes every
        /// matching row, then inserts one row with IdJustificada 0 for each entry whose
        /// Seleccionado is exactly "1". Returns false if any step throws. For example, with two
        /// entries for the same day, A with "1" and B with "0", both deletes run but only A is
        /// inserted, so B is left with no record for that day.
        /// </summary>
        public static Boolean GrabarAsistencia(long id,List<HorarioAlumnosSeleccionados> alumnos)
        {
            Boolean resultado = true;
        
            DapperQuery sqlQuery = new DapperQuery("bdAriesEntities");
            string strQuery="delete from stHorarioAlumnoAsistencia\r\n" +
              "where IdHorarioAlumno=@IdHorarioAlumno and fecha=@Fecha ;";
            // .Date drops the time of day, so the delete matches rows stored with a date only,
            // whatever time the caller sent.
            var parametros = alumnos.Select(v => new { v.IdHorarioAlumno, Fecha = v.Fecha.Date }).ToList();

            string strQuery2="insert into stHorarioAlumnoAsistencia (IdHorarioAlumno,Fecha,IdJustificada) values(@IdHorarioAlumno ,@Fecha,0);";
            // Any value other than "1", including null or "true", counts as not selected.
            var parametros2 = alumnos.Where(v=> v.Seleccionado=="1").Select(v => new { v.IdHorarioAlumno, Fecha = v.Fecha.Date }).ToList();
            var rowsEffected =0;
            try{
              // BeginTransaction needs an open connection, so the connection is opened here when
              // it is not.
              if (sqlQuery.connection.State != System.Data.ConnectionState.Open) sqlQuery.connection.Open();
              using (var transaccion = sqlQuery.connection.BeginTransaction())
              {
                // Dapper runs the statement once per element of the parameter list. An empty list
                // runs nothing, so the method commits and returns true.
                rowsEffected = sqlQuery.connection.Execute(strQuery, parametros, transaccion);  
                // Deleting before inserting means saving the same day twice leaves one row per
                // selected student instead of duplicates.
                rowsEffected = sqlQuery.connection.Execute(strQuery2, parametros2, transaccion);
                transaccion.Commit();
              }
            }
            catch(Exception){
                // An exception skips Commit, so disposing the transaction rolls back both the
                // deletes and the inserts.
                resultado=false;
            }
            sqlQuery.Close();
            return resultado;
        }
    }
}
