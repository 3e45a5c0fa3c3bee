/*
 * Minimal catalog row: a short id and a Nombre. The id property keeps its mixed casing, so
 * references must match it exactly.
 */
namespace Nova.Models
{
    public partial class ctTipoSanguineo
    {
        public short IdTipoSAnguineo { get; set; }
        public string Nombre { get; set; }
    }
}
