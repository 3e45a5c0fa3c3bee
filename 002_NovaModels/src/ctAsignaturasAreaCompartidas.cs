/*
 * Record carrying a single short identifier with a public getter and setter.
 */
namespace Nova.Models
{
    public partial class ctAsignaturasAreaCompartidas
    {
        public short IdAsignaturasAreaCompartidas { get; set; }
    }
}
