/*
 * Pairs an organisational unit with its parent unit, giving both the identifier and the name of
 * each.
 */
namespace Nova.Models
{
    public class vwPlazasEstructuraOrganica
    {
        public short IdEstructuraOrganica { get; set; }
        public string EstructuraOrganica { get; set; }
        public string EstructuraOrganicaPadre { get; set; }
        public short IdEstructuraOrganicaPadre { get; set; }
    }
}
