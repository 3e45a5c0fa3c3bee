/*
 * Record whose only member is an int order identifier, freely settable.
 */
namespace Nova.Models
{
    public partial class ptOrdenes
    {
        public int IdOrden { get; set; }
    }
}
