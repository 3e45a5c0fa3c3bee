/*
 * Record carrying a single short identifier with a public getter and setter.
 */
namespace Nova.Models
{
    public partial class ctNivelEstudio
    {
        public short IdNivelEstudio { get; set; }
    }
}
