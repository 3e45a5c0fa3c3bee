namespace Nova.Models
{
    public partial class Capacitacion_PersonalPermitidoComplementaria
    {
        /// <summary>
        /// Primary key of a row that links one course offering to complementary staff allowed to
        /// enrol in it.
        /// </summary>
        public int IdPersonalPermitidoComplementaria { get; set; }
        /// <summary>
        /// Muestra el identificador de la oferta de capacitación a la cual se registra.
        /// </summary>
        public int IdConvocatoriaCursos { get; set; }
    
        /// <summary>
        /// Navigation to the offering named by IdConvocatoriaCursos.
        /// </summary>
        public virtual Capacitacion_stConvocatoriasCursos Capacitacion_stConvocatoriasCursos { get; set; }
    }
}
