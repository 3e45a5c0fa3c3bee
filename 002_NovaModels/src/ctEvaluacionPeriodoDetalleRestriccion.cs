/*
 * Links a ctEvaluacionPeriodoDetalle to a restriction key, with two optional flags that can each
 * be true, false or unset.
 */
namespace Nova.Models
{
    public class ctEvaluacionPeriodoDetalleRestriccion
    {
        public short IdEvaluacionPeriodoDetalle { get; set; }
        public short IdEvaluacionPeriodoDetalleRestriccion { get; set; }
        public bool? SiCalificacionNula { get; set; }
        public bool? TerminaEvaluacion { get; set; }

        public virtual ctEvaluacionPeriodoDetalle ctEvaluacionPeriodoDetalle { get; set; }
    }
}
