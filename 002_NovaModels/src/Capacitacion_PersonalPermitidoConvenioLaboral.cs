namespace Nova.Models
{
    public partial class Capacitacion_PersonalPermitidoConvenioLaboral
    {
        /// <summary>
        /// Primary key of a row allowing staff under one labour agreement to enrol in one course
        /// offering.
        /// </summary>
        public int IdPersonalPermitidoConvenioLaboral { get; set; }
        /// <summary>
        /// Muestra el identificador de la oferta de capacitación a la cual se registra.
        /// </summary>
        public int IdConvocatoriaCursos { get; set; }
        /// <summary>
        /// Muestra el convenio laboral al que pertenece el personal.
        /// </summary>
        public short IdConvenioLaboral { get; set; }
    
        /// <summary>
        /// Navigation to the offering named by IdConvocatoriaCursos.
        /// </summary>
        public virtual Capacitacion_stConvocatoriasCursos Capacitacion_stConvocatoriasCursos { get; set; }
        /// <summary>
        /// Navigation to the labour agreement named by IdConvenioLaboral.
        /// </summary>
        public virtual Catalogos_ctConvenioLaboral Catalogos_ctConvenioLaboral { get; set; }
    }
}
