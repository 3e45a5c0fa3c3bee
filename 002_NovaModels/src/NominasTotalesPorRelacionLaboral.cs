/*
 * Holds two counts: closed payrolls and total payrolls.
 */
namespace Nova.Models
{
    public class NominasTotalesPorRelacionLaboral
    {
        public int TotalCerradas { get; set; }
        public int TotalNominas { get; set; }
    }
}
