/*
 * Record whose only member is an int identifier, freely settable.
 */
namespace Nova.Models
{
    public partial class ctPersonal
    {
        public int IdPersonal { get; set; }
    }
}
