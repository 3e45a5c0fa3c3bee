/*
 * Part of a partial class; this part declares one int property.
 */
namespace Nova.Models
{
    public partial class CalificacionGradoTemporal
    {
        public int IdCalificacionGradoTemporal { get; set; }
    }
}
