namespace Nova.Models
{
    public partial class Capacitacion_PersonalPermitidoRelacionLaboral
    {
        /// <summary>
        /// Primary key of a row allowing staff with one labour relation to enrol in one offering.
        /// </summary>
        public int IdPersonalPermitidoRelacionLaboral { get; set; }
        /// <summary>
        /// Muestra el identificador de la oferta de capacitación a la cual se registra.
        /// </summary>
        public int IdConvocatoriaCursos { get; set; }
        /// <summary>
        /// Labour relation whose staff may enrol.
        /// </summary>
        public short IdRelacionLaboral { get; set; }
    
        public virtual Capacitacion_stConvocatoriasCursos Capacitacion_stConvocatoriasCursos { get; set; }
        public virtual Catalogos_ctRelacionLaboral Catalogos_ctRelacionLaboral { get; set; }
    }
}
