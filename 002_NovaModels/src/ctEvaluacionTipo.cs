/*
 * Name lookup record keyed by a short IdEvaluacionTipo.
 */
namespace Nova.Models
{
    public class ctEvaluacionTipo
    {
        public short IdEvaluacionTipo { get; set; }
        public string Nombre { get; set; }
    }
}
