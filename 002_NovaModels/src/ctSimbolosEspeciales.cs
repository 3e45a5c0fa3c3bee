/*
 * Minimal row pairing an int IdSimbolo with a Simbolo string.
 */
namespace Nova.Models
{
    public partial class ctSimbolosEspeciales
    {
        public int IdSimbolo { get; set; }
        public string Simbolo { get; set; }
    }
}
