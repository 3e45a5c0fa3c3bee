/*
 * Tests three parts of the credentials module: photo resizing in Repositorio, the Atender action
 * fed from a form field, and the HTML of the report mailed for credentials not yet picked up.
 * Imagen makes images in memory, and the results are read back with System.Drawing to check their
 * format and size. Controlador builds a controller with HttpContext.Current cleared first. Raiz
 * climbs from the test output folder to the site folder so real content files can be read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Web.Mvc;
using Nova.Controllers.Credenciales;
using Nova.Models;
using Xunit;

namespace Nova.Tests
{
    public class CredencialesTests
    {
        /// <summary>
        /// Builds a blank PNG of the given size at 96 dpi and returns its bytes, so the resize
        /// tests need no files on disk.
        /// </summary>
        static byte[] Imagen(int ancho, int alto)
        {
            using (var b = new Bitmap(ancho, alto))
            using (var ms = new MemoryStream())
            {
                b.SetResolution(96, 96);
                b.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        [Fact]
        public void RedimensionarImagenReduceAMenosDe300DeAnchoEnJpeg()
        {
            // 1000 de ancho baja 10% por paso hasta 282, con la misma proporción
            using (var r = Image.FromStream(new MemoryStream(Repositorio.RedimensionarImagen(Imagen(1000, 500)))))
            {
                // The output is JPEG even though the input was PNG.
                Assert.Equal(ImageFormat.Jpeg, r.RawFormat);
                // Twelve 10 % cuts take 1000 × 0.9^12 ≈ 282.4 and 500 × 0.9^12 ≈ 141.2, so
                // truncating or rounding both give 282 × 141; eleven cuts (≈313.8) would still be
                // above 300.
                Assert.Equal(282, r.Width);
                Assert.Equal(141, r.Height);
            }
            // una de 300 o menos conserva su tamaño, como la imagen de estudiante sin fotografía
            var sinFoto = File.ReadAllBytes(Path.Combine(Raiz(), "Content", "imagenes", "estudiante.jpg"));
            // The fixture in Content/imagenes is 240 wide, below the limit, so its width passes
            // through unchanged.
            using (var r = Image.FromStream(new MemoryStream(Repositorio.RedimensionarImagen(sinFoto))))
                Assert.Equal(240, r.Width);
            // Bytes that are not an image come out as an ArgumentException whose message starts
            // with the module's own prefix.
            var error = Assert.Throws<ArgumentException>(() => Repositorio.RedimensionarImagen(new byte[] { 1, 2, 3 }));
            Assert.StartsWith("Error al procesar fotografía.", error.Message);
        }

        [Fact]
        public void AtenderOmiteRenglonesVaciosDeHfatenderids()
        {
            // Sin órdenes en la lista no se toca ninguna base; total cuenta también los vacíos
            var controlador = Controlador();
            // The posted value holds two entries separated by the bar, one empty and one a single
            // space; neither names an order, so the model is empty while total still counts 2.
            var http = new HttpContext(new HttpRequest("", "http://localhost/Credenciales/Atender", "hfatenderids=| "), new HttpResponse(new StringWriter()));
            // Atender reads the form through its ControllerContext, so the HttpContext is wrapped
            // and attached by hand.
            controlador.ControllerContext = new ControllerContext(new HttpContextWrapper(http), new System.Web.Routing.RouteData(), controlador);
            var vista = Assert.IsType<ViewResult>(controlador.Atender());
            Assert.Empty((List<OrdenesCredenciales>)vista.Model);
            Assert.Equal(2, vista.ViewData["total"]);
        }

        [Fact]
        public void CorreoSinRecoleccionListaLasCredencialesDelCentro()
        {
            // The reporting user comes from the Seguridad model and the sender from Nova.Models;
            // the mail takes "Reporta:" from the first and the unit and name from the second.
            var usuario = new Seguridad.Convenios_stConvenioLaboralTrabajadorCategoria
            {
                Convenios_stConvenioLaboralTrabajador = new Seguridad.Convenios_stConvenioLaboralTrabajador
                {
                    Kardex_ctTrabajador = new Seguridad.Kardex_ctTrabajador { Kardex_ctDatosPersonales = new Seguridad.Kardex_ctDatosPersonales { Nombre = "EVA", ApellidoPaterno = "RUIZ" } }
                }
            };
            var remitente = new Convenios_stConvenioLaboralTrabajadorCategoria
            {
                Catalogos_ctEstructuraOrganica = new Catalogos_ctEstructuraOrganica { EstructuraOrganica = "PLANTEL 03" },
                Convenios_stConvenioLaboralTrabajador = new Convenios_stConvenioLaboralTrabajador
                {
                    Kardex_ctTrabajador = new Kardex_ctTrabajador { Kardex_ctDatosPersonales = new Kardex_ctDatosPersonales { Nombre = "JUAN", ApellidoPaterno = "DIAZ" } }
                }
            };
            // The brackets in the first name check that student names are HTML-encoded, and the
            // days without pickup show up as their own table cells.
            var credenciales = new List<OrdenesCredenciales>
            {
                new OrdenesCredenciales { Curp = "CURP1", Alumno = "ANA <b>", DiasSinRecorgerCredencial = 13 },
                new OrdenesCredenciales { Curp = "CURP2", Alumno = "LUIS", DiasSinRecorgerCredencial = 20 },
            };
            var correo = new Credenciales().EmailReporteSinRecoleccion(credenciales, usuario, remitente, 1);
            // TotalReporte is the number of credentials passed in, 2 here.
            Assert.Equal(2, correo.TotalReporte);
            foreach (var texto in new[] { "PLANTEL 03", "JUAN DIAZ", "Reporta: EVA RUIZ", "ANA &lt;b&gt;", "<td>13</td>", "CURP2" })
                Assert.Contains(texto, correo.Email);
        }

        // Bajo Mono los contextos de EF se crean fuera de una petición (como en Contexto.CachePermisos)
        static CredencialesController Controlador()
        {
            // HttpContext.Current is static and shared between tests, so it is reset before the
            // controller is built.
            HttpContext.Current = null;
            return new CredencialesController();
        }

        static string Raiz()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up parent folders until one holds 002_NovaModels; if none does,
            // GetDirectoryName eventually returns null and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(dir, "002_NovaModels")))
                dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "002_NovaModels");
        }
    }
}
