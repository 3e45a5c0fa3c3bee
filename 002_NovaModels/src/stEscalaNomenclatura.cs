/*
 * Gives a short Valor to one nomenclature within an evaluation scale and references that
 * ctEvaluacionEscala.
 */
namespace Nova.Models
{
    public class stEscalaNomenclatura
    {
        public short IdEvaluacionEscala { get; set; }
        public short IdEscalaNomenclatura { get; set; }
        public short Valor { get; set; }
    
        public virtual ctEvaluacionEscala ctEvaluacionEscala { get; set; }
    }
}
