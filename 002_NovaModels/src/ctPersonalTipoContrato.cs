/*
 * Record whose only member is a settable short identifier.
 */
namespace Nova.Models
{
    public partial class ctPersonalTipoContrato
    {
        public short IdPersonalTipoContrato { get; set; }
    }
}
