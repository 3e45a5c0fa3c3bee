/*
 * Record whose only member is an int identifier, freely settable.
 */
namespace Nova.Models
{
    public partial class ctPersonalFuncion
    {
        public int IdPersonalFuncion { get; set; }
    }
}
