/*
 * Plain data holder for one convalidación record. Scalar properties carry its keys, dates and
 * flags, and virtual reference and collection properties link it to related records such as
 * ctAlumnos and ctCicloescolar. No method here reads or checks any value. The constructor only
 * prepares the two child collections so code can add to them at once.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;

    public class ctConvalidacion
    {
        public ctConvalidacion()
        {
            // Both collections start empty rather than null, so adding a child needs no null
            // check. A caller that sets either property to null loses that guarantee.
            this.stAsignaturaNoConvalidada = new HashSet<stAsignaturaNoConvalidada>();
            this.stEvaluacionConvalidacion = new HashSet<stEvaluacionConvalidacion>();
        }

        public int IdConvalidacion { get; set; }
        public string Curp { get; set; }
        public DateTime? FechaControl { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
        public DateTime? FechaAutorizacionCentro { get; set; }
        public DateTime FechaSolicitud { get; set; }
        public short IdNivelEstudio { get; set; }
        public short IdModalidadEstudio { get; set; }
        public short IdCampus { get; set; }
        public short IdPlanEstudio { get; set; }
        public short IdCicloEscolar { get; set; }
        public short IdSituacionConvalidacion { get; set; }
        public string Justificacion { get; set; }
        public short? IdUsuarioAutorizacion { get; set; }
        /// <summary>
        /// The three authorization flags are nullable, so each can be true, false, or null when no
        /// value has been set.
        /// </summary>
        public bool? AutorizaCentro { get; set; }
        public bool? AutorizaDireccion { get; set; }
        public bool? AutorizaControl { get; set; }
        public short IdCampusOrigen { get; set; }
        public int? IdStatusAlumno { get; set; }
        public int? IdPlanEstudioOrigen { get; set; }
        public DateTime? FechaDictamen { get; set; }
        public bool? AutorizaDictamen { get; set; }
        public short? IdValorCicloIngreso { get; set; }
        public short? IdSistemaEducativoCursado { get; set; }
        public short? IdValorCicloCursado { get; set; }
        public bool? Cobrar { get; set; }
        public bool CapturaCerrada { get; set; }

        public virtual ctAlumnos ctAlumnos { get; set; }
        public virtual ctCicloescolar ctCicloescolar { get; set; }
        /// <summary>
        /// Two references back to ctConvalidacion itself. Nothing in this class ties either of them
        /// to a scalar key.
        /// </summary>
        public virtual ctConvalidacion ctConvalidacion1 { get; set; }
        public virtual ctConvalidacion ctConvalidacion2 { get; set; }
        public virtual ctModalidadEstudio ctModalidadEstudio { get; set; }
        public virtual ctSituacionConvalidacion ctSituacionConvalidacion { get; set; }
        public virtual ICollection<stAsignaturaNoConvalidada> stAsignaturaNoConvalidada { get; set; }
        public virtual ICollection<stEvaluacionConvalidacion> stEvaluacionConvalidacion { get; set; }
    }
}
