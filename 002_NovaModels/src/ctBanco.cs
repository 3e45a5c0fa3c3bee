/*
 * Record carrying one short identifier, readable and writable.
 */
namespace Nova.Models
{
    public partial class ctBanco
    {
        public short IdBanco { get; set; }
    }
}
