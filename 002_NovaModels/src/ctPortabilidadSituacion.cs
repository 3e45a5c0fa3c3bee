/*
 * Record carrying a single short identifier with a public getter and setter.
 */
namespace Nova.Models
{
    public partial class ctPortabilidadSituacion
    {
        public short IdPortabilidadSituacion { get; set; }
    }
}
