/*
 * Record whose only member is a settable short identifier.
 */
namespace Nova.Models
{
    public partial class ctNoticias
    {
        public short IdNoticias { get; set; }
    }
}
