/*
 * Carries one EstructuraOrganica name as a single string value.
 */
namespace Nova.Models
{
    public class UbicacionSeguimiento
    {
        public string EstructuraOrganica { get; set; }
    }
}
