/*
 * Named record that owns value entries and links to stEvaluacionAlumnoPeriodo rows through two
 * child sets.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctEscalaNomenclatura
    {
        public ctEscalaNomenclatura()
        {
            // Both sets start empty so new children can be attached without a null check.
            this.stEscalaNomenclaturaValor = new HashSet<stEscalaNomenclaturaValor>();
            this.stEvaluacionAlumnoPeriodo = new HashSet<stEvaluacionAlumnoPeriodo>();
        }

        public short IdEscalaNomenclatura { get; set; }
        public string Nombre { get; set; }

        public virtual ICollection<stEscalaNomenclaturaValor> stEscalaNomenclaturaValor { get; set; }
        public virtual ICollection<stEvaluacionAlumnoPeriodo> stEvaluacionAlumnoPeriodo { get; set; }
    }
}
