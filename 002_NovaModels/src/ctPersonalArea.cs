/*
 * Record carrying one short identifier, readable and writable.
 */
namespace Nova.Models
{
    public partial class ctPersonalArea
    {
        public short IdPersonalArea { get; set; }
    }
}
