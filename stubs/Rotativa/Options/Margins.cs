// Sustituye a Rotativa.Options.Margins: márgenes en milímetros; los no asignados quedan como los de wkhtmltopdf.
namespace Rotativa.Options
{
    public class Margins
    {
        public int? Top { get; set; }
        public int? Bottom { get; set; }
        public int? Left { get; set; }
        public int? Right { get; set; }
    }
}
