/*
 * Record whose only member is a settable short identifier.
 */
namespace Nova.Models
{
    public partial class ctConfiguracionSistema
    {
        public short IdConfiguracionSistema { get; set; }
    }
}
