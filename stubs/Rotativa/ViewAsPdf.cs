// Sustituye a Rotativa.ViewAsPdf: muestra la vista con su modelo y diseño y la convierte en PDF con wkhtmltopdf.
// Ruta del programa: appSettings "WkhtmltopdfPath" (por omisión, "wkhtmltopdf" del PATH).
using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net.Mime;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web.Mvc;
using Rotativa.Options;

namespace Rotativa
{
    public class ViewAsPdf : ActionResult
    {
        private readonly string viewName;
        private readonly object model;

        public ViewAsPdf(object model) : this(null, model)
        {
        }

        public ViewAsPdf(string viewName, object model)
        {
            this.viewName = viewName;
            this.model = model;
        }

        /// <summary>
        /// Only these options are kept. Rotativa's class offers more, such as IsGrayScale and
        /// Copies.
        /// </summary>
        public Size? PageSize { get; set; }
        public Orientation? PageOrientation { get; set; }
        public Margins PageMargins { get; set; }
        public string FileName { get; set; }
        public string CustomSwitches { get; set; }
        public int? MinimumFontSize { get; set; }

        public override void ExecuteResult(ControllerContext context)
        {
            if (context == null) throw new ArgumentNullException("context");
            var request = context.HttpContext.Request;
            // Las rutas relativas (estilos, imágenes) se resuelven contra la raíz del sitio.
            string raiz = request.Url.GetLeftPart(UriPartial.Authority) + request.ApplicationPath.TrimEnd('/') + "/";
            byte[] pdf = Convertir(ConBase(MostrarVista(context), raiz));

            var response = context.HttpContext.Response;
            response.ContentType = "application/pdf";
            if (!string.IsNullOrEmpty(FileName))
                response.AddHeader("Content-Disposition", new ContentDisposition { FileName = FileName }.ToString());
            response.BinaryWrite(pdf);
        }

        private string MostrarVista(ControllerContext context)
        {
            string nombre = string.IsNullOrEmpty(viewName) ? context.RouteData.GetRequiredString("action") : viewName;
            var controller = context.Controller as Controller;
            var motores = controller != null ? controller.ViewEngineCollection : ViewEngines.Engines;
            ViewEngineResult resultado = motores.FindView(context, nombre, null);
            if (resultado.View == null)
                throw new InvalidOperationException("No se encontró la vista '" + nombre + "'. Se buscó en: " + string.Join(", ", resultado.SearchedLocations));

            ViewDataDictionary viewData = context.Controller.ViewData;
            viewData.Model = model;
            using (var writer = new StringWriter(CultureInfo.CurrentCulture))
            {
                var viewContext = new ViewContext(context, resultado.View, viewData, context.Controller.TempData, writer);
                resultado.View.Render(viewContext, writer);
                resultado.ViewEngine.ReleaseView(context, resultado.View);
                return writer.ToString();
            }
        }

        private static string ConBase(string html, string raiz)
        {
            if (Regex.IsMatch(html, @"<base[\s>]", RegexOptions.IgnoreCase)) return html;
            string etiqueta = "<base href=\"" + raiz + "\" />";
            Match head = Regex.Match(html, @"<head(\s[^>]*)?>", RegexOptions.IgnoreCase);
            return head.Success ? html.Insert(head.Index + head.Length, etiqueta) : etiqueta + html;
        }

        private string Argumentos()
        {
            var s = new StringBuilder("-q --encoding utf-8 --load-error-handling ignore --load-media-error-handling ignore");
            if (PageSize.HasValue) s.Append(" --page-size ").Append(PageSize.Value);
            if (PageOrientation.HasValue) s.Append(" --orientation ").Append(PageOrientation.Value);
            if (PageMargins != null)
            {
                Margen(s, "--margin-top", PageMargins.Top);
                Margen(s, "--margin-bottom", PageMargins.Bottom);
                Margen(s, "--margin-left", PageMargins.Left);
                Margen(s, "--margin-right", PageMargins.Right);
            }
            if (MinimumFontSize.HasValue) s.Append(" --minimum-font-size ").Append(MinimumFontSize.Value);
            if (!string.IsNullOrWhiteSpace(CustomSwitches)) s.Append(' ').Append(CustomSwitches.Trim());
            // HTML por la entrada estándar, PDF por la salida estándar.
            s.Append(" - -");
            return s.ToString();
        }

        private static void Margen(StringBuilder s, string opcion, int? milimetros)
        {
            if (milimetros.HasValue) s.Append(' ').Append(opcion).Append(' ').Append(milimetros.Value).Append("mm");
        }

        private byte[] Convertir(string html)
        {
            var info = new ProcessStartInfo(ConfigurationManager.AppSettings["WkhtmltopdfPath"] ?? "wkhtmltopdf", Argumentos())
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            // Sin pantalla: Qt dibuja fuera de pantalla.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("QT_QPA_PLATFORM")))
                info.EnvironmentVariables["QT_QPA_PLATFORM"] = "offscreen";

            using (var proceso = Process.Start(info))
            using (var pdf = new MemoryStream())
            {
                byte[] bytes = new UTF8Encoding(false).GetBytes(html);
                Task entrada = Task.Run(() =>
                {
                    proceso.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
                    proceso.StandardInput.Close();
                });
                Task<string> errores = proceso.StandardError.ReadToEndAsync();
                proceso.StandardOutput.BaseStream.CopyTo(pdf);
                proceso.WaitForExit();
                if (pdf.Length == 0)
                    throw new InvalidOperationException("wkhtmltopdf no produjo el PDF (código " + proceso.ExitCode + "): " + errores.Result);
                entrada.Wait();
                return pdf.ToArray();
            }
        }
    }
}
