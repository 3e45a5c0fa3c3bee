/*
 * Component-type catalog row with a level id and an optional EsOptativa flag. It links to five
 * collections of related rows, each started as an empty HashSet in the constructor.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class ctTipoComponente
    {
        /// <summary>
        /// Creating all five sets up front lets code add subjects, instruments, exceptions,
        /// modality links and portability grades to a new instance without null checks.
        /// </summary>
        public ctTipoComponente()
        {
            this.ctAsignatura = new HashSet<ctAsignatura>();
            this.ctEvaluacionInstrumento = new HashSet<ctEvaluacionInstrumento>();
            this.Acreditacion_stCicloReglamentoExcepcion = new HashSet<Acreditacion_stCicloReglamentoExcepcion>();
            this.stModalidadEstudioTipoComponente = new HashSet<stModalidadEstudioTipoComponente>();
            this.stPortabilidadCalificaciones = new HashSet<stPortabilidadCalificaciones>();
        }
    
        public short IdTipoComponente { get; set; }
        public string Nombre { get; set; }
        /// <summary>
        /// IdNivelEstudio is a plain short with no navigation property in this class. EsOptativa
        /// below is nullable, so null differs from false.
        /// </summary>
        public short IdNivelEstudio { get; set; }
        public Nullable<bool> EsOptativa { get; set; }
    
        public virtual ICollection<ctAsignatura> ctAsignatura { get; set; }
        public virtual ICollection<ctEvaluacionInstrumento> ctEvaluacionInstrumento { get; set; }
        public virtual ICollection<Acreditacion_stCicloReglamentoExcepcion> Acreditacion_stCicloReglamentoExcepcion { get; set; }
        public virtual ICollection<stModalidadEstudioTipoComponente> stModalidadEstudioTipoComponente { get; set; }
        public virtual ICollection<stPortabilidadCalificaciones> stPortabilidadCalificaciones { get; set; }
    }
}
