/*
 * Record carrying a single short identifier with a public getter and setter.
 */
namespace Nova.Models
{
    public partial class ctCampusDistribucionHoras
    {
        public short IdCampusDistribucionHoras { get; set; }
    }
}
