/*
 * Record whose only member is a settable short identifier.
 */
namespace Nova.Models
{
    public partial class ctPortabilidadRoles
    {
        public short IdPortabilidadRoles { get; set; }
    }
}
