// Sustituye a Rotativa.Options.Size: tamaños de hoja que usa la aplicación (nombres de wkhtmltopdf).
namespace Rotativa.Options
{
    public enum Size
    {
        Letter,
        Folio,
        Ledger
    }
}
