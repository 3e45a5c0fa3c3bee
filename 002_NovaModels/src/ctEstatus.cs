/*
 * Name lookup record keyed by an int IdEstatus.
 */
namespace Nova.Models
{
    public class ctEstatus
    {
        public int IdEstatus { get; set; }
        public string Nombre { get; set; }
    }
}
