/*
 * A plain property bag that pairs the short IdEstructuraOrganica with its EstructuraOrganica text.
 */
using System.Web;

namespace Nova.Models
{
    public class Organigrama
    {
        public short IdEstructuraOrganica { get; set; }
        public string EstructuraOrganica { get; set; }
    }
}
