// Sustituye a GenCode128.Code128Rendering: imagen de código de barras Code 128.
// La codificación la hace ZXing.Net; el dibujo, System.Drawing (en Mono requiere libgdiplus).
using System.Drawing;
using System.Drawing.Imaging;
using ZXing.OneD;

namespace GenCode128
{
    public static class Code128Rendering
    {
        // Zona de silencio a cada lado, en módulos.
        private const int ZonaSilencio = 10;
        // Alto de las barras, en módulos.
        private const int AltoModulos = 25;

        public static Image MakeBarcodeImage(string text, int weight, bool addQuietZone)
        {
            bool[] modulos = new Code128Writer().encode(text);
            int margen = addQuietZone ? ZonaSilencio * weight : 0;
            var imagen = new Bitmap(modulos.Length * weight + 2 * margen, AltoModulos * weight, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(imagen))
            {
                g.Clear(Color.White);
                for (int i = 0; i < modulos.Length; i++)
                {
                    if (modulos[i]) g.FillRectangle(Brushes.Black, margen + i * weight, 0, weight, imagen.Height);
                }
            }
            return imagen;
        }
    }
}
