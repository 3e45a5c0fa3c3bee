/*
 * Name lookup record keyed by a short IdEstimacionFuente.
 */
namespace Nova.Models
{
    public class ctEstimacionFuente
    {
        public short IdEstimacionFuente { get; set; }
        public string Nombre { get; set; }
    }
}
