/*
 * Record whose only member is a settable short identifier.
 */
namespace Nova.Models
{
    public partial class ctPeriodoEscolar
    {
        public short IdPeriodoEscolar { get; set; }
    }
}
