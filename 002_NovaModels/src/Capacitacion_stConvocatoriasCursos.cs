/*
 * Describes one course scheduled inside a call ("convocatoria"): its course and call keys, course
 * dates, hours, month, year and notes, plus navigation links to the course, the call, the sets of
 * permitted personnel and the venue/classroom rows. ValidaModelo compares the course start date
 * with the parent call's end date, read through a new bdNovaEntities context, and reports the
 * outcome through the inherited resultado object. Two static helpers load every call and every
 * course as id/text pairs. The call helper sorts by start date and formats a display string.
 */
using System;

using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;

using System.Linq;

using System.Web;

    #pragma warning disable 1591
namespace Nova.Models
{

    /// <summary>
    /// The metadata class supplies the data-annotation attributes for these properties, so they can
    /// stay free of attributes.
    /// </summary>
    [MetadataType(typeof(Capacitacion_stConvocatoriasCursosMetaData))]

    public class Capacitacion_stConvocatoriasCursos: ValidacionModelos

    {

        /// <summary>
        /// Every navigation collection starts as an empty HashSet, so a newly built instance can
        /// take related rows before any are loaded and never holds a null collection.
        /// </summary>
        public Capacitacion_stConvocatoriasCursos()

        {

              this.Capacitacion_PersonalPermitidoAreaConocimiento = new HashSet<Capacitacion_PersonalPermitidoAreaConocimiento>();

              this.Capacitacion_PersonalPermitidoAsesoria = new HashSet<Capacitacion_PersonalPermitidoAsesoria>();

              this.Capacitacion_PersonalPermitidoAsignatura = new HashSet<Capacitacion_PersonalPermitidoAsignatura>();

              this.Capacitacion_PersonalPermitidoAsignaturaComplementaria = new HashSet<Capacitacion_PersonalPermitidoAsignaturaComplementaria>();

              this.Capacitacion_PersonalPermitidoCarrera = new HashSet<Capacitacion_PersonalPermitidoCarrera>();

              this.Capacitacion_PersonalPermitidoCategoria = new HashSet<Capacitacion_PersonalPermitidoCategoria>();

              this.Capacitacion_PersonalPermitidoComplementaria = new HashSet<Capacitacion_PersonalPermitidoComplementaria>();

              this.Capacitacion_PersonalPermitidoConvenioLaboral = new HashSet<Capacitacion_PersonalPermitidoConvenioLaboral>();

              this.Capacitacion_PersonalPermitidoEstructuraOrganica = new HashSet<Capacitacion_PersonalPermitidoEstructuraOrganica>();

              this.Capacitacion_PersonalPermitidoRelacionConvenioLaboral = new HashSet<Capacitacion_PersonalPermitidoRelacionConvenioLaboral>();

              this.Capacitacion_PersonalPermitidoRelacionLaboral = new HashSet<Capacitacion_PersonalPermitidoRelacionLaboral>();

              this.Capacitacion_stConvocatoriasCursosSedesAulas = new HashSet<Capacitacion_stConvocatoriasCursosSedesAulas>();

        }

    

        public int IdConvocatoriaCursos { get; set; }

        public int IdConvocatoria { get; set; }

        public short IdCurso { get; set; }

        public System.DateTime FechaInicioCurso { get; set; }

        public System.DateTime FechaTerminoCurso { get; set; }

        public short HorasCurso { get; set; }

        public short Mes { get; set; }

        public short Año { get; set; }

        public string Observaciones { get; set; }

    

        public virtual Capacitacion_ctCurso Capacitacion_ctCurso { get; set; }            

        public virtual ICollection<Capacitacion_PersonalPermitidoAreaConocimiento> Capacitacion_PersonalPermitidoAreaConocimiento { get; set; }            

        public virtual ICollection<Capacitacion_PersonalPermitidoAsesoria> Capacitacion_PersonalPermitidoAsesoria { get; set; }            

        public virtual ICollection<Capacitacion_PersonalPermitidoAsignatura> Capacitacion_PersonalPermitidoAsignatura { get; set; }            

        public virtual ICollection<Capacitacion_PersonalPermitidoAsignaturaComplementaria> Capacitacion_PersonalPermitidoAsignaturaComplementaria { get; set; }            

        public virtual ICollection<Capacitacion_PersonalPermitidoCarrera> Capacitacion_PersonalPermitidoCarrera { get; set; }            

        public virtual ICollection<Capacitacion_PersonalPermitidoCategoria> Capacitacion_PersonalPermitidoCategoria { get; set; }            

        public virtual ICollection<Capacitacion_PersonalPermitidoComplementaria> Capacitacion_PersonalPermitidoComplementaria { get; set; }            

        public virtual ICollection<Capacitacion_PersonalPermitidoConvenioLaboral> Capacitacion_PersonalPermitidoConvenioLaboral { get; set; }            

        public virtual ICollection<Capacitacion_PersonalPermitidoEstructuraOrganica> Capacitacion_PersonalPermitidoEstructuraOrganica { get; set; }            

        public virtual ICollection<Capacitacion_PersonalPermitidoRelacionConvenioLaboral> Capacitacion_PersonalPermitidoRelacionConvenioLaboral { get; set; }            

        public virtual ICollection<Capacitacion_PersonalPermitidoRelacionLaboral> Capacitacion_PersonalPermitidoRelacionLaboral { get; set; }            

        public virtual Capacitacion_stConvocatoria Capacitacion_stConvocatoria { get; set; }            

        public virtual ICollection<Capacitacion_stConvocatoriasCursosSedesAulas> Capacitacion_stConvocatoriasCursosSedesAulas { get; set; }


        /// <summary>
        /// Returns the shared resultado instance; this method only ever sets IsValid to false and
        /// never sets it to true.
        /// </summary>
        public override ValidacionModelos.ResultadoValidacion ValidaModelo()
        {

            // A new context is created on each call, so the call's end date is read from the
            // database rather than from Capacitacion_stConvocatoria.
            bdNovaEntities db = new bdNovaEntities();

            // If no call matches IdConvocatoria, FirstOrDefault yields default(DateTime),
            // DateTime.MinValue. The check then fails only when FechaInicioCurso is also MinValue.
            // A start date equal to the call's end date is rejected.
            if (FechaInicioCurso <= db.Capacitacion_stConvocatoria.Where(y => y.IdConvocatoria == this.IdConvocatoria).Select(t => t.FechaTerminoConvocatoria).FirstOrDefault())

            {

                resultado.IsValid = false;

                resultado.Mensaje = "La fecha de inicio del curso debe ser mayor que la fecha de término de la convocatoria";

            }



            return resultado;

        }


        /// <summary>
        /// Projects four columns and sorts by start date, newest first, in the query. ToList then
        /// materializes the rows so the text can be built in memory.
        /// </summary>
        public static System.Collections.IEnumerable ObtenConvocatorias()
        {
            bdNovaEntities db = new bdNovaEntities();

            // The second Select builds text such as "Name(start-end)". ToShortDateString uses the
            // current culture's short date pattern and cannot be translated to SQL, which is why
            // it runs after ToList.
            return db.Capacitacion_stConvocatoria.Select(h => new
            {
                h.IdConvocatoria,
                Convoca = h.Convocatoria,
                FechaInicio = h.FechaInicioConvocatoria,
                FechaTermino = h.FechaTerminoConvocatoria

            }).OrderByDescending(x => x.FechaInicio).ToList().Select(h => new { h.IdConvocatoria, Convocatoria = h.Convoca + "(" + h.FechaInicio.ToShortDateString() + "-" + h.FechaTermino.ToShortDateString() + ")" });

        }

      

        /// <summary>
        /// Returns IdCurso and Curso for every course, unsorted. After ToList the second Select
        /// keeps the same two fields and runs lazily over the in-memory list.
        /// </summary>
        public static System.Collections.IEnumerable ObtenCursos()
        {
            bdNovaEntities db = new bdNovaEntities();



            return db.Capacitacion_ctCurso.Select(h => new
            {

                h.IdCurso,
                h.Curso
            }).ToList().Select(h => new { h.IdCurso, h.Curso });

        }

    }

}
    #pragma warning restore 1591
