/*
 * Entity holding the short key of a previous-cycle student record.
 */
namespace Nova.Models
{
    public partial class ctAlumnosCicloAnterior
    {
        public short IdAlumnosCicloAnterior { get; set; }
    }
}
