/*
 * Record whose only member is a settable short identifier.
 */
namespace Nova.Models
{
    public partial class ctCampusDistribucionRangos
    {
        public short IdCampusDistribucionRangos { get; set; }
    }
}
