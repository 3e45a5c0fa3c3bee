/*
 * Part of a partial class, and it declares one int property here.
 */
namespace Nova.Models
{
    public partial class CalificacionesResultado
    {
        public int IdCalificacionesResultado { get; set; }
    }
}
