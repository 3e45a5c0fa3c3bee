/*
 * Supplies lookup data for course-call screens: a list of call-courses with a combined display
 * name and the full list of sites. It also declares two plain data holders, one for worker e-mail
 * rows and one for career ids. Each method opens its own bdNovaEntities context and runs its query
 * before returning.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Nova.Models
{
    /// <summary>
    /// MetadataType applies the data-annotation validation and display attributes declared on
    /// Capacitacion_stConvocatoriasCursosSedesMetaData to this class.
    /// </summary>
    [MetadataType(typeof(Capacitacion_stConvocatoriasCursosSedesMetaData))]
    public class Capacitacion_stConvocatoriasCursosSedes
    {

        public static IEnumerable ObtenConvocatoriaCursos()
        {
            var db = new bdNovaEntities();
            // The first projection runs in the database. ToList then loads it, so the name can be
            // built in memory with ToShortDateString, which LINQ to Entities cannot translate.
            // Each row gives Nombre as Convocatoria(Curso - start-end), with both dates in the
            // current culture's short format. The result is an untyped IEnumerable of anonymous
            // objects, so callers read IdConvocatoriaCursos and Nombre by property name.
            return db.Capacitacion_stConvocatoriasCursos.Select(h =>
                                      new
                                      {
                                          IdConvocatoriaCursos = h.IdConvocatoriaCursos,
                                          Convocatoria = h.Capacitacion_stConvocatoria.Convocatoria,
                                          Curso = h.Capacitacion_ctCurso.Curso,
                                          FechaInicioCurso = h.FechaInicioCurso,
                                          FechaTerminoCurso = h.FechaTerminoCurso
                                      }).ToList().Select(h => new { IdConvocatoriaCursos = h.IdConvocatoriaCursos, Nombre = h.Convocatoria + "(" + h.Curso + " - " + h.FechaInicioCurso.ToShortDateString() + "-" + h.FechaTerminoCurso.ToShortDateString() + ")" });
        }

        public static List<Capacitacion_ctSede> ObtenSedes()
        {
            var db = new bdNovaEntities();
            return db.Capacitacion_ctSede.ToList();
        }

    }


    /// <summary>
    /// A flat row of worker name, e-mail, category and course text; every value is a string.
    /// </summary>
    public class TrabajadoresCorreos
    {
        public String Nombre { get; set; }
        public String ApellidoPaterno { get; set; }
        public String ApellidoMaterno { get; set; }
        public String CorreoElectronico { get; set; }
        public String Categoria { get; set; }
        public String LaboraFisicamente { get; set; }
        public String Cursos { get; set; }
    }

    public class CarrerasTrabajador
    {
        public Int16 IdCarrera { get; set; }
    }
}
