/*
 * Record whose only member is an int identifier, freely settable.
 */
namespace Nova.Models
{
    public partial class ctAsignaturaComplementaria
    {
        public int IdAsignaturaComplementaria { get; set; }
    }
}
