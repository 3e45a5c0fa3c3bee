/*
 * Record whose only member is a settable short identifier.
 */
namespace Nova.Models
{
    public partial class ctPersonalAreaConocimiento
    {
        public short IdPersonalAreaConocimiento { get; set; }
    }
}
