/*
 * Result row with a single int column, mapped to the property hola.
 */
namespace Nova.Models
{
    public partial class getAntiguedad_Result
    {
        public int hola { get; set; }
    }
}
