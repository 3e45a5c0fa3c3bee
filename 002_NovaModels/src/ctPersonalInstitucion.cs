/*
 * Record carrying a single short identifier with a public getter and setter.
 */
namespace Nova.Models
{
    public partial class ctPersonalInstitucion
    {
        public short IdPersonalInstitucion { get; set; }
    }
}
