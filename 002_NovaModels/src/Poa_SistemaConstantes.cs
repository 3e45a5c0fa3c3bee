/*
 * Maps a named constant to a decimal value under a short id.
 */
namespace Nova.Models
{
    public class Poa_SistemaConstantes
    {
        public short IdSistemaConstantes { get; set; }
        public string Constante { get; set; }
        public decimal Valor { get; set; }
    }
}
