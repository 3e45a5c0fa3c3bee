/*
 * Record whose only member is a settable short identifier.
 */
namespace Nova.Models
{
    public partial class ctPersonalDocumentoAval
    {
        public short IdPersonalDocumentoAval { get; set; }
    }
}
