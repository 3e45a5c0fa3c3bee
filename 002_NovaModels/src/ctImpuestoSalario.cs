/*
 * Holds two optional decimal amounts and an optional key to a ctPeriodoEscolar, which may be left
 * unset.
 */
namespace Nova.Models
{
    public class ctImpuestoSalario
    {
        public short IdImpuestoSalario { get; set; }
        public decimal? ImporteSalario { get; set; }
        public decimal? ImpuestoServicio { get; set; }
        public short? IdPeriodoEscolar { get; set; }

        public virtual ctPeriodoEscolar ctPeriodoEscolar { get; set; }
    }
}
