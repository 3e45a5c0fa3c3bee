/*
 * Record whose only member is a settable short identifier.
 */
namespace Nova.Models
{
    public partial class ctPortabilidadCarrera
    {
        public short IdPortabilidadCarrera { get; set; }
    }
}
