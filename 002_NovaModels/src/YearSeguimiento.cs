/*
 * Holds a year as text in the lowercase property year.
 */
namespace Nova.Models
{
    public class YearSeguimiento
    {
        public string year { get; set; }
    }
}
