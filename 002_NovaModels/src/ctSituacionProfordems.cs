/*
 * Minimal catalog row: an int id and a Nombre.
 */
namespace Nova.Models
{
    public partial class ctSituacionProfordems
    {
        public int IdSituacionProfordems { get; set; }
        public string Nombre { get; set; }
    }
}
