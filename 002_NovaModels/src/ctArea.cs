/*
 * Area catalog entity keyed by a short rather than an int.
 */
namespace Nova.Models
{
    public partial class ctArea
    {
        public short IdArea { get; set; }
    }
}
