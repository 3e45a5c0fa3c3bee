/*
 * Record carrying a single short identifier with a public getter and setter.
 */
namespace Nova.Models
{
    public partial class ctPortabilidadAsignatura
    {
        public short IdPortabilidadAsignatura { get; set; }
    }
}
