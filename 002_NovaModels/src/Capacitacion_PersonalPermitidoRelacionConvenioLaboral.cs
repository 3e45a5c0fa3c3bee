namespace Nova.Models
{
    public partial class Capacitacion_PersonalPermitidoRelacionConvenioLaboral
    {
        /// <summary>
        /// Primary key of a row allowing staff under one labour-agreement relation to enrol in one
        /// offering.
        /// </summary>
        public int IdPersonalPermitidoRelacionConvenioLaboral { get; set; }
        /// <summary>
        /// Muestra el identificador de la oferta de capacitación a la cual se registra.
        /// </summary>
        public int IdConvocatoriaCursos { get; set; }
        /// <summary>
        /// Muestra la relación del convenio laboral al que pertenece el personal.
        /// </summary>
        public short IdRelacionConvenioLaboral { get; set; }
    
        /// <summary>
        /// Navigation to the offering named by IdConvocatoriaCursos.
        /// </summary>
        public virtual Capacitacion_stConvocatoriasCursos Capacitacion_stConvocatoriasCursos { get; set; }
        /// <summary>
        /// Navigation to the labour-agreement relation named by IdRelacionConvenioLaboral.
        /// </summary>
        public virtual Convenios_stRelacionConvenioLaboral Convenios_stRelacionConvenioLaboral { get; set; }
    }
}
