/*
 * Serves a student's payment pages and turns a string of selected services into a budget, a
 * payment capture line and a receipt. Index and Pagos load student data into ViewBag through
 * alumnoactual. Presupuesto and LineaCaptura both decode the request id with decodificacadena and
 * send services without a full discount to Siox.NorrolioClient. They add full-discount services
 * locally from the ctPagoServicio catalog with a zero amount. LineaCaptura then stores an order
 * through GrabaOrden and one item per service through GrabaItem, Recibo fetches a receipt page
 * from a remote server, and Reciboeee issues a GET and discards what it reads.
 */
using Nova.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace Nova.Controllers.Alumnos
{
    /// <summary>
    /// One budget or capture row, where Descuento is a percentage; a full-discount row has Importe
    /// 0 and Descuento 100, and a "Total" row of zeros follows such rows.
    /// </summary>
    public class ServiciosSiox
    {
        public string Clave { get; set; }
        public string Servicio { get; set; }
        public int Cantidad { get; set; }
        public decimal Importe { get; set; }
        public decimal Descuento { get; set; }
    }

    /// <summary>
    /// Header of a generated capture line, filled from the first "@@"-separated record of segment 0
    /// of the genera_linea reply, in the order Documento, LineaCaptura, Importe, Vigencia.
    /// </summary>
    public class LineaCapturaSiox
    {
        public string Documento { get; set; }
        public string LineaCaptura { get; set; }
        public decimal Importe { get; set; }
        public string Vigencia { get; set; }
    }

    public class AlumnosIngresosController : Controller
    {
        private bdAriesEntities bd = new bdAriesEntities();

        List<ctPagoServicio> listadeServicio = new List<ctPagoServicio>();

        /// <summary>
        /// Fills ViewBag for one student; with no curp it takes the signed-in student from
        /// Usuario.Alumno(), and only the explicit-curp path raises ApplicationException for an
        /// unknown student.
        /// </summary>
        private void alumnoactual(string curp = null)
        {
            AlumnosIngresos Alumno = new AlumnosIngresos();
            string AlumActual;
            ctAlumnos miAlumno = new ctAlumnos();

            if (curp == null)
            {
                AlumActual = Usuario.Alumno().Curp;
                miAlumno = Alumno.InformacionAlumno(Usuario.Alumno().Curp);
            }
            else
            {
                AlumActual = curp;
                miAlumno = Alumno.InformacionAlumno(AlumActual);
                if (miAlumno == null)
                    throw new ApplicationException("El Alumno no existe en nuestra base de datos");
            }

            ViewBag.Alumno = miAlumno;
            ViewBag.UltimoPromedioAlumno = Alumno.UltimoPromedioAlumno(AlumActual);
            ViewBag.Exento = Alumno.AlumnoExento(AlumActual);
            // The whole ctPagoServicio table goes to the view, while ServiciosDisponibles is
            // computed per curp by AlumnosIngresos.
            ViewBag.CatalogoServicios = bd.ctPagoServicio.ToList();
            ViewBag.ServiciosDisponibles = Alumno.ServiciosDisponibles(AlumActual);
        }

        [AlumnosAuthorize(), HasPermission("Alumnos")]
        public ActionResult Pagos(string id)
        {
            // Pagos shows the student whose curp arrives as id, reusing the Index view with layout
            // flag "No"; Index shows the signed-in student with "Si".
            ViewBag.layout = "No";
            alumnoactual(id);
            return View("Index");
        }

        [AlumnosAuthorize(), HasPermission("Alumnos")]
        public ActionResult Index()
        {
            ViewBag.layout = "Si";
            alumnoactual();
            return View();
        }

        /// <summary>
        /// Turns "id,quantity,discount|id,quantity,discount|..." into "cveServicio|quantity|code"
        /// entries. For example, "5,2,30" becomes "&lt;key of service 5&gt;|2|70".
        /// </summary>
        private string[] decodificacadena(string id)
        {
            // Blank parts are dropped, so a trailing "|" or "," adds no entry.
            string[] Arreglo = id.Split(new string[] { ("|") }, StringSplitOptions.None).Where(f => f.Trim().Length > 0).ToArray();
            string[] NuevoArreglo = new string[Arreglo.Count()];
            for (int i = 0; i < Arreglo.Count(); i++)
            {
                string[] datosarreglo = Arreglo[i].Split(new string[] { ("," ) }, StringSplitOptions.None).Where(f => f.Trim().Length > 0).ToArray();
                int idservicio = Libraries.ConvertToInt.ConvertToInt16(datosarreglo[0]);
                var s = bd.ctPagoServicio.Where(f => f.IdPagoServicio == idservicio).FirstOrDefault();
                int Descuento = 0;
                Int16 temdesc = Libraries.ConvertToInt.ConvertToInt16(datosarreglo[2]);
                // Maps the requested discount to a code: 1..99 becomes 100 minus it (30 → 70), 100
                // stays 100, and anything else becomes 0.
                if (temdesc > 0 && temdesc < 100)
                    Descuento = 100 - temdesc;
                else if (temdesc == 100)
                    Descuento = 100;

                // An id missing from ctPagoServicio leaves s null, so this line throws.
                NuevoArreglo.SetValue(s.cveServicio + "|" + datosarreglo[1] + "|" + Descuento, i);                
            }
            return NuevoArreglo;
        }

        [AllowAnonymous]
        public JsonResult Presupuesto(string id)
        {
            string[] datos = decodificacadena(id);
            // Entries with a code of 100 are full discounts; they are never sent to the remote
            // budget and are priced locally below.
            string[] SoloServicios = datos.Where(f => !f.Contains("|100")).ToArray();           // busca los que no tengan opcion beca completa 100
            string[] ServiciosBeca = datos.Where(f => f.Contains("|100")).ToArray();            // Busca los que tiene opcion beca completa 100
           List<ServiciosSiox> ServiciosS = new List<ServiciosSiox>();

            Siox.NorrolioClient siox = new Siox.NorrolioClient();

            try
            {
                if (SoloServicios.Count() > 0)
                {
                    // The client channel is opened only when there is at least one service to
                    // send.
                    siox.Open();
                    string presupuesto = siox.presupuesto(SoloServicios);
                    string[] info = presupuesto.Split(new char[] { '|' });
                    if (presupuesto != "")
                    {
                        // Runs once, so only the first "|" segment of the reply is read.
                        for (int largo = 0; largo < 1; largo++)
                        {
                            string[] separo = info[largo].Split(new string[] { ("%%") }, StringSplitOptions.None);
                            // Reads exactly two more "%%" records than the number of services
                            // sent; a shorter reply throws and ends in the catch with the rows
                            // read so far.
                            for (int j = 0; j < SoloServicios.Count() + 2; j++)
                            {
                                string[] conceptos = separo[j].Split(new string[] { ("@@") }, StringSplitOptions.None);
                                ServiciosSiox l_servicio = new ServiciosSiox();
                                l_servicio.Clave = conceptos[0];
                                l_servicio.Servicio = conceptos[1];
                                l_servicio.Cantidad = Libraries.ConvertToInt.ConvertToInt16(conceptos[2]);
                                l_servicio.Importe = Convert.ToDecimal(conceptos[3]);
                                decimal descuento = Convert.ToDecimal(conceptos[4]);
                                // A positive returned percentage d is shown as 100 - d, mirroring
                                // decodificacadena, so 70 comes back as 30.
                                if (descuento > 0)
                                    l_servicio.Descuento = 100 - descuento;
                                else
                                    l_servicio.Descuento = descuento;
                                ServiciosS.Add(l_servicio);
                            }
                        }
                    }

                }

                if (ServiciosBeca.Count() > 0)
                {
                    // The catalog is loaded once and searched in memory for each full-discount
                    // key.
                    var upServicio = bd.ctPagoServicio.ToList();
                    for (int i2 = 0; i2 < ServiciosBeca.Count(); i2++)
                    {
                        ServiciosSiox becaS = new ServiciosSiox();
                        string[] datosarreglo = ServiciosBeca[i2].Split(new string[] { ("|") }, StringSplitOptions.None);
                        var p = upServicio.Where(r => r.cveServicio == datosarreglo[0]).FirstOrDefault();
                        becaS.Clave = p.cveServicio;
                        becaS.Servicio = p.Nombre;
                        becaS.Cantidad = Libraries.ConvertToInt.ConvertToInt16(datosarreglo[1]);
                        becaS.Importe = 0;
                        becaS.Descuento = 100;
                        ServiciosS.Add(becaS);
                    }

                    // The zero "Total" row is added only when full-discount rows exist.
                    ServiciosSiox serv2 = new ServiciosSiox();
                    serv2.Clave = "";
                    serv2.Servicio = "Total";
                    serv2.Cantidad = 0;
                    serv2.Importe = 0;
                    serv2.Descuento = 0;
                    ServiciosS.Add(serv2);
                }

            }


            catch (Exception e)
            {

            }

            // Any exception is swallowed, so the JSON carries whatever rows were built before it,
            // possibly an empty list.
            return Json(ServiciosS, JsonRequestBehavior.AllowGet);
        }


        [AllowAnonymous]
        public ActionResult Recibo(string id , string sv ="")
        {
            // Downloads the receipt for document id; sv "1" selects variant 1 in the URL, and any
            // other value selects 0.
            string receptorsiox = "";
            var informacion = "0";
            if (sv == "1")
                informacion = "1";
            
            string server = "https://impresionsiox.finanzasoaxaca.gob.mx/impresion-formato-java/" + id + "/1/" +informacion+ ".Htm"; //produccion

            try
            {
                var request = WebRequest.Create(server) as HttpWebRequest;
                using (var response = request.GetResponse() as HttpWebResponse)
                {
                    // This exception is caught below and replaced by the generic
                    // ApplicationException.
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        throw new Exception(String.Format("Server error (HTTP {0}: {1}).", response.StatusCode, response.StatusDescription));
                    }
                    var jsonSerializer = new JavaScriptSerializer();
                    var objText = response.GetResponseStream();
                    var reader = new StreamReader(objText, Encoding.UTF8);
                    receptorsiox = reader.ReadToEnd();
              

                    // Only over plain HTTP is the client redirected, with a 301 whose Location is
                    // the downloaded body text; over HTTPS the body is read and the plain view is
                    // returned.
                    if (!Request.IsSecureConnection)
                    {
                        Uri myUri = new Uri (Request.Url.ToString());

                        Response.Status = "301 Moved Permanently";
                        Response.AddHeader("Location", receptorsiox);
                        Response.End();

                    }

                }

            }
            catch (Exception)
            {
                // Every failure, including a non-OK status, surfaces as this one message.
                throw new ApplicationException("EL sistema de la secretaria de finanzas no responde intente de nuevo pro favor");
            }

            return View();
           
        }


        public ActionResult Reciboeee()
        {
            HttpClient client = new HttpClient();

            // Changes the protocol setting for the whole process, not just this request.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;

            HttpClient httpClient = new HttpClient();

            httpClient.BaseAddress = new Uri("​http://www.qimpresionsiox.finanzasoaxaca.gob.mx:9014/impresion-formato-java/31701609402/1/0.Htm");

            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            // Blocks on .Result; "api/User" is resolved against BaseAddress, and the stream read
            // on success is never used.
            var response = httpClient.GetAsync("api/User").Result;

            if (response.IsSuccessStatusCode)
            {
                var user = response.Content.ReadAsStreamAsync().Result;
            }

            return View();
        }

        [AlumnosAuthorize(), HasPermission("Alumnos")]
        public JsonResult LineaCaptura(string id, string curp)
        {
            AlumnosIngresos Lineacaptura = new AlumnosIngresos();
            string[] datos = decodificacadena(id);
            string[] SoloServicios = datos.Where(f => !f.Contains("|100")).ToArray();           // busca los que no tengan opcion beca completa 100
            string[] ServiciosBeca = datos.Where(f => f.Contains("|100")).ToArray();            // Busca los que tiene opcion beca completa 100


            LineaCapturaSiox linea = new LineaCapturaSiox();

            List<ServiciosSiox> ServiciosS = new List<ServiciosSiox>();

            Siox.NorrolioClient siox = new Siox.NorrolioClient();

            // The student comes from the in-memory SeguridadAlumnos catalog; an unknown curp gives
            // null, and the later reads of alum then throw.
            SeguridadAlumnos.catalogoAlumnos alum = SeguridadAlumnos.Alumnos.Instance.ctAlumnos.Where(g => g.Curp == curp).FirstOrDefault();

            string minutasref = "";
            int cantidadservicios = 0;
            bool ok = true;

            try
            {
                if (SoloServicios.Count() > 0)
                {
                    siox.Open();
                    string NombreCicloVigente = Lineacaptura.NombreCicloEscolarVigente(alum.IdModalidadEstudio);
                    // Builds a description such as "Campus, Carrera, <cycle name>, Semestre 3" for
                    // the remote request.
                    string campos = alum.Campus + ", " + alum.Carrera + ", " + NombreCicloVigente + ", " + "Semestre " + alum.IdValorCiclo;
                    string linea_captura = siox.genera_linea(alum.Nombre + " " + alum.ApPaterno + " " + alum.ApMaterno, "Conocido", alum.Curp, campos, "0", "0", SoloServicios);
                    string[] info = linea_captura.Split(new char[] { '|' });
                    if (linea_captura != "")
                    {
                        // Runs once, reading only segment 2 of the reply, which holds the service
                        // records.
                        for (int largo = 2; largo < 3; largo++)
                        {
                            string[] separo = info[largo].Split(new string[] { ("%%") }, StringSplitOptions.None);
                            // Counts every record, including the last one, which later selects the
                            // order amount and is skipped when items are written.
                            cantidadservicios = separo.Count();
                            for (int j = 0; j < separo.Count(); j++)
                            {
                                string[] conceptos = separo[j].Split(new string[] { ("@@") }, StringSplitOptions.None);

                                ServiciosSiox l_servicio = new ServiciosSiox();
                                l_servicio.Clave = conceptos[0];
                                l_servicio.Servicio = conceptos[1];
                                l_servicio.Cantidad = Libraries.ConvertToInt.ConvertToInt16(conceptos[2]);
                                l_servicio.Importe = Convert.ToDecimal(conceptos[3]);
                                // Unlike Presupuesto, the returned percentage is kept as is.
                                l_servicio.Descuento = Convert.ToDecimal(conceptos[4]);
                                ServiciosS.Add(l_servicio);
                            }

                            // The last record is kept unsplit as the reference passed to
                            // GrabaOrden.
                            minutasref = separo[cantidadservicios - 1];

                            string[] info0 = info[0].Split(new string[] { ("%%") }, StringSplitOptions.None);
                            string[] info01 = info0[0].Split(new string[] { ("@@") }, StringSplitOptions.None);

                            linea.Documento = info01[0];
                            linea.LineaCaptura = info01[1];
                            linea.Importe = Convert.ToDecimal(info01[2]);
                            linea.Vigencia = info01[3];
                        }

                    }
                }

                if (ServiciosBeca.Count() > 0)
                {
                    var upServicio = bd.ctPagoServicio.ToList();
                    for (int i2 = 0; i2 < ServiciosBeca.Count(); i2++)
                    {
                        ServiciosSiox becaS = new ServiciosSiox();
                        string[] datosarreglo = ServiciosBeca[i2].Split(new string[] { ("|") }, StringSplitOptions.None);
                        var p = upServicio.Where(r => r.cveServicio == datosarreglo[0]).FirstOrDefault();
                        becaS.Clave = p.cveServicio;
                        becaS.Servicio = p.Nombre;
                        becaS.Cantidad = Libraries.ConvertToInt.ConvertToInt16(datosarreglo[1]);
                        becaS.Importe = 0;
                        becaS.Descuento = 100;
                        ServiciosS.Add(becaS);
                    }

                    ServiciosSiox serv2 = new ServiciosSiox();
                    serv2.Clave = "";
                    serv2.Servicio = "Total";
                    serv2.Cantidad = 0;
                    serv2.Importe = 0;
                    serv2.Descuento = 0;
                    ServiciosS.Add(serv2);
                }

            }


            catch (Exception e)
            {
                // A failure skips all saving, and linea is returned with whatever fields it had
                // reached.
                ok = false;
            }
            if (ok)
            {
                var upServicio = bd.ctPagoServicio.ToList();
                // The order takes the Importe of the last remote record and the capture amount;
                // the returned consecutivo links every item written below.
                int consecutivo = Lineacaptura.GrabaOrden(alum.IdCampus, alum.Curp, alum.IdCicloEscolar, alum.IdValorCiclo, ServiciosS[cantidadservicios - 1].Importe, linea.Importe, 0, 9, linea.LineaCaptura,
                                                          linea.Documento, minutasref, linea.Vigencia);
                int contador = 0;
                foreach (ServiciosSiox item in ServiciosS)
                {
                    contador++;
                    // contador is 1-based, so the final row and remote record number
                    // cantidadservicios are skipped. For example, with 3 remote records, 1
                    // full-discount row and "Total", rows 1, 2 and 4 are written.
                    if (ServiciosS.Count() - 1 >= contador && contador != cantidadservicios)
                    {
                        var campus = upServicio.Where(f => f.cveServicio == item.Clave).FirstOrDefault().IdPagoServicio;
                        // Finds the decoded entry whose text contains the item key, first among
                        // paid and then among full-discount entries.
                        string concepto = SoloServicios.Where(v => v.Contains(item.Clave)).FirstOrDefault() ?? ServiciosBeca.Where(v => v.Contains(item.Clave)).FirstOrDefault();
                        string[] separo = concepto.Split(new char[] { '|' });
                        decimal Descuento = Convert.ToDecimal(separo[2]);
                        // Reverses the code from decodificacadena, so 70 is stored as 30, while
                        // 100 and 0 stay unchanged.
                        if (Descuento > 0 && Descuento < 100)
                            Descuento = 100 - Descuento;
                        int itemins = Lineacaptura.GrabaItem(consecutivo, alum.IdCampus, campus, item.Importe, Descuento, item.Importe, item.Cantidad);
                    }

                }
            }

            // Only the header is returned; the rows were used just for saving.
            return Json(linea, JsonRequestBehavior.AllowGet);
        }
    }
}
