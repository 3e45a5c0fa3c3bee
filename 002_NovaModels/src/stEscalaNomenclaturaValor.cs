/*
 * Gives a decimal Valor to one nomenclature within an evaluation scale, unlike the short used in
 * stEscalaNomenclatura, and references both the nomenclature and the scale.
 */
namespace Nova.Models
{
    public class stEscalaNomenclaturaValor
    {
        public short IdEvaluacionEscala { get; set; }
        public short IdEscalaNomenclatura { get; set; }
        public decimal Valor { get; set; }
    
        public virtual ctEscalaNomenclatura ctEscalaNomenclatura { get; set; }
        public virtual ctEvaluacionEscala ctEvaluacionEscala { get; set; }
    }
}
