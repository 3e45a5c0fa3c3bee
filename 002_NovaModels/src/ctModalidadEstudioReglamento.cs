/*
 * Record whose only member is a settable short identifier.
 */
namespace Nova.Models
{
    public partial class ctModalidadEstudioReglamento
    {
        public short IdModalidadEstudioReglamento { get; set; }
    }
}
