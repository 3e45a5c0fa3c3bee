/*
 * Pairs a criterion id with a criterion-group id under its own short key.
 */
namespace Nova.Models
{
    public class stCriteriosGrupos
    {
        public short IdStCriterio { get; set; }
        public short IdCriterio { get; set; }
        public short IdCriterioGrupo { get; set; }
    }
}
