/*
 * Name lookup record keyed by a short IdLenguaIndigena.
 */
namespace Nova.Models
{
    public class ctLenguaIndigena
    {
        public short IdLenguaIndigena { get; set; }
        public string Nombre { get; set; }
    }
}
