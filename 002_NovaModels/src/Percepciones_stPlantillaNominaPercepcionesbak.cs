/*
 * Plain data holder with no logic: three short identifiers, four optional decimal amounts and one
 * boolean flag.
 */
namespace Nova.Models
{
    public class Percepciones_stPlantillaNominaPercepcionesbak
    {
        public short IdPlantillaNominaPercepcion { get; set; }
        public short IdPlantillaNomina { get; set; }
        public short IdPercepcion { get; set; }
        /// <summary>
        /// Nullable, so an unset value stays distinct from zero.
        /// </summary>
        public decimal? Importe { get; set; }
        public decimal? Porcentaje { get; set; }
        public decimal? ImporteRetroActivo { get; set; }
        public decimal? PorcentajeRetroActivo { get; set; }
        public bool Calcular { get; set; }
    }
}
