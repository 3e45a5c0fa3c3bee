/*
 * Name lookup record keyed by a short IdEdificio.
 */
namespace Nova.Models
{
    public class ctEdificio
    {
        public short IdEdificio { get; set; }
        public string Nombre { get; set; }
    }
}
