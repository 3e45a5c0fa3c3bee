/*
 * Static image and file helpers. RedimensionarImagen takes photo bytes, shrinks them until they
 * are at most 300 pixels wide, and re-encodes them as JPEG. FromFile turns a URL-like or virtual
 * path into a server file path through the current HTTP request. It then reads the file into a
 * byte array with the ReadFully extension method.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Nova.Models
{
    public static class Repositorio
    {
        /// <summary>
        /// Convierte un arreglo de bytes a una imagen jpg.
        /// </summary>
        /// <param name="Foto"></param>
        /// <returns></returns>
        public static byte[] RedimensionarImagen(byte[] Foto)
        {
            // Kept as doubles so the repeated 10% reduction keeps its fractions; they are only
            // truncated to int when the target bitmap is created.
            double width = 0;
            double height = 0;

            // A null Foto throws here, before the try block, so that case is not converted to
            // ArgumentException.
            var streamOriginal = new MemoryStream(Foto, 0, Foto.Length);
            streamOriginal.Write(Foto, 0, Foto.Length);
            try
            {
                var imagenOriginal = Image.FromStream(streamOriginal, true);

                width = imagenOriginal.Width;
                height = imagenOriginal.Height;
                // Images 300 pixels wide or narrower keep their size, so the method never
                // enlarges. Height is not limited, so a narrow, tall image stays tall.
                if (imagenOriginal.Width > 300)
                {
                    // Both sides shrink by 10% per step, which roughly keeps the aspect ratio. For
                    // example, 400×300 becomes 360×270, then 324×243, then 291.6×218.7, and the
                    // result is 291×218 after the int casts.
                    do
                    {
                        width *= .90;
                        height *= .90;
                    }
                    while (width > 300);
                }

                var destino = new Rectangle(0, 0, (int)width, (int)height);
                var nuevaImagen = new Bitmap((int)width, (int)height);
                // Copies the source DPI so the resized bitmap reports the same resolution as the
                // original.
                nuevaImagen.SetResolution(imagenOriginal.HorizontalResolution, imagenOriginal.VerticalResolution);

                using (var gr = Graphics.FromImage(nuevaImagen))
                {
                    gr.CompositingMode = CompositingMode.SourceCopy;
                    gr.CompositingQuality = CompositingQuality.HighQuality;
                    gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gr.SmoothingMode = SmoothingMode.HighQuality;
                    gr.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    using (var wrapMode = new ImageAttributes())
                    {
                        // TileFlipXY mirrors the image at its edges, so high-quality interpolation
                        // near the border samples real pixels instead of blending in a background
                        // color.
                        wrapMode.SetWrapMode(WrapMode.TileFlipXY);
                        gr.DrawImage(imagenOriginal, destino, 0, 0, imagenOriginal.Width, imagenOriginal.Height, GraphicsUnit.Pixel, wrapMode);
                    }
                }
                using (var memoryStream = new MemoryStream())
                {
                    nuevaImagen.Save(memoryStream, ImageFormat.Jpeg);
                    return memoryStream.ToArray();
                }
            }
            catch (Exception ex)
            {
                // Any failure while decoding, drawing or encoding is rethrown as ArgumentException
                // with a fixed prefix and the message from GetOriginalException(). The caught
                // exception is not attached as InnerException.
                throw new ArgumentException("Error al procesar fotografía. " + ex.GetOriginalException().Message);
            }
        }

        /// <summary>
        /// método que convierte una imagen guarda en una ruta en un archivo.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static byte[] FromFile(string path)
        {
            // The match is case-sensitive. When the path contains "/Content/imagenes", everything
            // before it is dropped and "~" is prefixed, so "/app/Content/imagenes/a.jpg" becomes
            // "~/Content/imagenes/a.jpg". Other paths reach MapPath unchanged.
            int indexOf = path.IndexOf("/Content/imagenes");
            if (indexOf >=0)
            {
                path = path.Substring(indexOf);
                path = "~" + path;
            }
            // Requires an active HttpContext.Current, because MapPath resolves through the current
            // request's server.
            return ReadFully(System.IO.File.OpenRead(System.Web.HttpContext.Current.Server.MapPath(path)));
        }

        /// <summary>
        /// método que lee un filestream.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static byte[] ReadFully(this Stream input)
        {
            // Copies from the stream's current position to its end and returns those bytes. The
            // input stream is not disposed here.
            using (MemoryStream ms = new MemoryStream())
            {
                input.CopyTo(ms);
                return ms.ToArray();
            }
        }

    }
}
