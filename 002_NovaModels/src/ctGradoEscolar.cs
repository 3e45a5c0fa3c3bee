/*
 * Pairs an IdGradoEscolar with an IdValorCiclo and has no name field.
 */
namespace Nova.Models
{
    public class ctGradoEscolar
    {
        public short IdGradoEscolar { get; set; }
        public short IdValorCiclo { get; set; }
    }
}
