// Sustituye a Rotativa.Options.Orientation: orientación de la hoja.
namespace Rotativa.Options
{
    public enum Orientation
    {
        Portrait,
        Landscape
    }
}
