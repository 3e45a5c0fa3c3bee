/*
 * Record whose only member is a settable short identifier.
 */
namespace Nova.Models
{
    public partial class ctCausaDesercion
    {
        public short IdCausaDesercion { get; set; }
    }
}
