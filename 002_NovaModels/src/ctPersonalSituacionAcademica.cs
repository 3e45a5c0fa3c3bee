/*
 * Record carrying a single short identifier with a public getter and setter.
 */
namespace Nova.Models
{
    public partial class ctPersonalSituacionAcademica
    {
        public short IdPersonalSituacionAcademica { get; set; }
    }
}
