/*
 * Record whose only member is an int identifier, freely settable.
 */
namespace Nova.Models
{
    public partial class ctPlanEstudio
    {
        public int IdPlanEstudio { get; set; }
    }
}
