/*
 * Holds one participant's attendance on a date, plus static and instance helpers that query the
 * training database. Each helper creates its own bdNovaEntities context, runs a LINQ query and
 * materializes it with ToList. It then returns the result as a non-generic IEnumerable, so the
 * rows are already loaded when the method returns. The overloads taking an id filter on that key,
 * and return an empty list when no row matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;

namespace Nova.Models
{
    [MetadataType(typeof(Capacitacion_stAsistenciaMetaData))]
    public partial class Capacitacion_stAsistencia
    {
        public int IdAsistencia { get; set; }
        public long IdParticipantes { get; set; }
        public Nullable<System.DateTime> FechaAsistencia { get; set; }
        /// <summary>
        /// Nullable, so null leaves attendance unset, which is distinct from an explicit false.
        /// </summary>
        public Nullable<bool> Asistencia { get; set; }

        public virtual Capacitacion_stParticipantes Capacitacion_stParticipantes { get; set; }
        public static System.Collections.IEnumerable getInstructores(int id)
        {
            bdNovaEntities bd = new bdNovaEntities();
            var Listado = from r in bd.Capacitacion_ctInstructores where r.IdInstructor == id
                          orderby new { r.Nombre }
                          select r;
            return Listado.ToList();
        }
        public static System.Collections.IEnumerable getParticipantes(int id)
        {
            bdNovaEntities bd = new bdNovaEntities();
            // The sort reaches through the Kardex_ctDatosPersonales navigation, ordering by the
            // person's Nombre, then ApellidoPaterno.
            var Listado = from r in bd.Capacitacion_stParticipantes where r.IdParticipantes == id
                          orderby new { r.Kardex_ctDatosPersonales.Nombre, r.Kardex_ctDatosPersonales.ApellidoPaterno }
                          select r;
            return Listado.ToList();
        }
        public static System.Collections.IEnumerable getInstructores()
        {
            bdNovaEntities bd = new bdNovaEntities();
            var Listado = from r in bd.Capacitacion_ctInstructores
                          orderby new { r.Nombre }
                          select r;
            return Listado.ToList();
        }
        public static System.Collections.IEnumerable getParticipantes()
        {
            bdNovaEntities bd = new bdNovaEntities();
            var Listado = from r in bd.Capacitacion_stParticipantes
                          orderby new { r.Kardex_ctDatosPersonales.Nombre, r.Kardex_ctDatosPersonales.ApellidoPaterno}
                          select r;
            return Listado.ToList();
        }
        public System.Collections.IEnumerable getCurso(int IdConvocatoriaCursosSedesAulas)
        {
            bdNovaEntities bd = new bdNovaEntities();
            // Joins the classroom assignment to its convocatoria on IdConvocatoriaCursos and keeps
            // only the assignment whose key matches. Callers receive anonymous objects, which are
            // suited to binding by property name.
            var Curso = from a in bd.Capacitacion_stConvocatoriasCursosSedesAulas join c in bd.Capacitacion_stConvocatoriasCursos on a.IdConvocatoriaCursos equals c.IdConvocatoriaCursos where a.IdConvocatoriaCursosSedesAulas == IdConvocatoriaCursosSedesAulas
                        select new {
                            // The course name comes through the convocatoria's
                            // Capacitacion_ctCurso navigation, and FechaTerminoCurso is exposed
                            // under the name FechaFinCurso.
                            Cursos = c.Capacitacion_ctCurso.Curso,
                            FechaInicioCurso = c.FechaInicioCurso,
                            FechaFinCurso=c.FechaTerminoCurso
                        };
            return Curso.ToList();
        }
    }
}
