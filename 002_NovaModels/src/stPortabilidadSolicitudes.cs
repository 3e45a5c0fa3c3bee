/*
 * Central record that ties a Curp to a ctCicloescolar, ctModalidadEstudio, ctPlanEstudio,
 * ctSistemaEducativo and ctPortabilidadCarrera. It owns collections of
 * stPortabilidadCalificaciones, stPortabilidadAutorizacion and stPortabilidadCalificacionesGrado,
 * plus one stPortabilidadJustificacion. The two stPortabilidadCalificaciones collections
 * correspond to the two back-references on that class.
 */
namespace Nova.Models {
    using System;
    using System.Collections.Generic;
    
    public partial class stPortabilidadSolicitudes
    {
        /// <summary>
        /// All four collections start empty, while the stPortabilidadJustificacion reference stays
        /// null until something sets it.
        /// </summary>
        public stPortabilidadSolicitudes()
        {
            this.stPortabilidadCalificaciones = new HashSet<stPortabilidadCalificaciones>();
            this.stPortabilidadCalificaciones1 = new HashSet<stPortabilidadCalificaciones>();
            this.stPortabilidadAutorizacion = new HashSet<stPortabilidadAutorizacion>();
            this.stPortabilidadCalificacionesGrado = new HashSet<stPortabilidadCalificacionesGrado>();
        }
    
        public int IdPortabilidadSolicitudes { get; set; }
        public short IdCicloEscolar { get; set; }
        public string Curp { get; set; }
        public short IdModalidadEstudio { get; set; }
        public short IdCampus { get; set; }
        public int IdPlanEstudio { get; set; }
        public short IdSistemaEducativo { get; set; }
        public short IdPortabilidadCarrera { get; set; }
        /// <summary>
        /// cveCarrera is text kept next to IdPortabilidadCarrera, and nothing here ties the two
        /// together.
        /// </summary>
        public string cveCarrera { get; set; }
        /// <summary>
        /// FechaRegistro is a non-nullable DateTime, so an unset value is DateTime.MinValue rather
        /// than null.
        /// </summary>
        public System.DateTime FechaRegistro { get; set; }
        public Nullable<short> IdPortabilidadSituacion { get; set; }
        /// <summary>
        /// The Origen fields are all nullable shorts, so a request may carry no origin data.
        /// IdPlanEstudioOrigen is a short while IdPlanEstudio is an int, so an origin plan Id above
        /// 32767 cannot be held.
        /// </summary>
        public Nullable<short> IdModalidadEstudioOrigen { get; set; }
        public Nullable<short> IdCampusOrigen { get; set; }
        public Nullable<short> IdPlanEstudioOrigen { get; set; }
        public Nullable<short> IdStatusAlumnoOrigen { get; set; }
        public Nullable<short> IdValorCicloOrigen { get; set; }
    
        public virtual ctAlumnos ctAlumnos { get; set; }
        public virtual ctCicloescolar ctCicloescolar { get; set; }
        public virtual ctModalidadEstudio ctModalidadEstudio { get; set; }
        public virtual ctPlanEstudio ctPlanEstudio { get; set; }
        public virtual ctPortabilidadCarrera ctPortabilidadCarrera { get; set; }
        public virtual ctSistemaEducativo ctSistemaEducativo { get; set; }
        public virtual ICollection<stPortabilidadCalificaciones> stPortabilidadCalificaciones { get; set; }
        public virtual ICollection<stPortabilidadCalificaciones> stPortabilidadCalificaciones1 { get; set; }
        public virtual stPortabilidadJustificacion stPortabilidadJustificacion { get; set; }
        public virtual ICollection<stPortabilidadAutorizacion> stPortabilidadAutorizacion { get; set; }
        public virtual ICollection<stPortabilidadCalificacionesGrado> stPortabilidadCalificacionesGrado { get; set; }
    }
}
