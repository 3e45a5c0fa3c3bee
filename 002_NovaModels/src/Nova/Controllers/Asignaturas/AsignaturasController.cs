/*
 * Serves a student's and an employee's school data through MVC actions: subject pages, rankings,
 * performance data as JSON, class and staff schedules, the kardex, report cards as pages or PDFs,
 * and photos. Student actions identify the student through Usuario.Alumno() and pass its Curp and
 * Matricula to static queries on Models.Alumnos. The Authorize-only actions
 * (HorarioDocenteVigente, Boletas) choose their records from request parameters instead. The
 * report-card actions share one shape: a list with one inner list of KardexAlumno per school cycle
 * or per student, which the Boleta and ImprimirBoleta views render. PDFs are produced by Rotativa
 * from those views.
 */
using System.Web.Mvc;
using System.Linq;
using Nova.Models;
using Rotativa.Options;
using System;
using System.Collections.Generic;
using SeguridadAlumnos;
using System.Web.Script.Serialization;
using Nova.Libraries;
using Dapper;

namespace Nova.Controllers.Asignaturas
{
    public class AsignaturasController : Controller
    {
        // GET: Asignaturas
        [AlumnosAuthorize]
        [HasPermission("Alumnos")]
        public ActionResult Index()
        {
            return View();
        }
        [AlumnosAuthorize]
        [HasPermission("Alumnos")]
        public ActionResult Aprovechamiento()
        {

            return View();
        }
        [AlumnosAuthorize]
        [HasPermission("Alumnos")]
        public ActionResult TopRanking()
        {
            // Both rankings are looked up with the same Curp and Matricula pair and reach the view
            // through ViewBag rather than the model.
            var usuarios = Usuario.Alumno();
            ViewBag.RankingCampus = Models.Alumnos.getRankingCampus(usuarios.Curp, usuarios.Matricula);
            ViewBag.RankingCarrera = Models.Alumnos.getRankingCarrera(usuarios.Curp, usuarios.Matricula);
            return View();
        }
        [AllowAnonymous]
        public JsonResult getAprovechamiento()
        {
            var usuarios = Usuario.Alumno();
            List<AlumnosAprovechamiento> aprovechamiento = Models.Alumnos.getAprovechamiento(usuarios.Curp, usuarios.Matricula);
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // The list is serialized into a JSON string first and Json then encodes that string
            // again, so the client gets a JSON string literal that must be parsed a second time to
            // get the array.
            string resultado = serializer.Serialize(aprovechamiento);
            return Json(resultado, JsonRequestBehavior.AllowGet);
        }
        [AllowAnonymous]
        public JsonResult getAprovechamientoArea()
        {
            var usuarios = Usuario.Alumno();
            List<AlumnosAprovechamientoArea> aprovechamiento = Models.Alumnos.getAprovechamientoArea(usuarios.Curp, usuarios.Matricula);
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string resultado = serializer.Serialize(aprovechamiento);
            return Json(resultado, JsonRequestBehavior.AllowGet);
        }

        [AlumnosAuthorize]
        [HasPermission("Alumnos")]
        public ActionResult HorarioVigente()
        {
            var usuarios = Usuario.Alumno();
            // The partial view takes its layout from ViewBag, so the full student layout wraps it
            // only because this action sets it.
            ViewBag.Layout = "~/Views/Shared/_Alumnos2017.cshtml";
            return View("_HorarioVigente", Models.Alumnos.getHorarioVigente(usuarios.Curp, usuarios.Matricula));
        }

        [Authorize]
        public ActionResult HorarioDocenteVigente(int id, int anio, short qna, int idcltc=0)
        {
            ViewBag.TipoHorario = "";
            bdNovaEntities db = new bdNovaEntities();
            vwDatosAspirantesTrabajadoresHistorial det = new vwDatosAspirantesTrabajadoresHistorial();
            // With the default idcltc of 0, the first history row for the worker is used; a
            // positive value narrows it to that labour-agreement category.
            if (idcltc > 0)
                det = db.vwDatosAspirantesTrabajadoresHistorial.Where(z => z.IdTrabajador == id && z.IdConvenioLaboralTrabajadorCategoria == idcltc).FirstOrDefault();
            else
                det = db.vwDatosAspirantesTrabajadoresHistorial.Where(z => z.IdTrabajador == id).FirstOrDefault();
            var usuarios = Usuario.Alumno();
            HorariosVigentes horario = new HorariosVigentes();
            List<HorarioVigente> horariovigente = new List<HorarioVigente>();
            bool esdocente = false;
            bool existeHorarioAnterior = false;
            if (det.RelacionLaboral == "DOCENTE")
            {
                esdocente = true;
                // The quincena row supplies only the month; the schedule is asked for as of the
                // month's last day.
                var quincena = db.Catalogos_ctQuincenaMes.Where(z => z.IdQuincenaMes == qna).FirstOrDefault();
                var ndiasmes = DateTime.DaysInMonth(anio, quincena.IdMes);
                // For IdMes 4, DaysInMonth returns 30, so fecha is the 30th of that month in anio
                // and reaches the query as yyyyMMdd text.
                DateTime fecha = DateTime.Parse(anio.ToString() + "-" + quincena.IdMes.ToString() + "-" + ndiasmes.ToString());
                horario = Models.Alumnos.getHorarioDocenteVigente(det.IdKardex, fecha.ToString("yyyyMMdd"));
                horariovigente = horario.Vigente;
                // When no teaching schedule is in force on that date, the special schedule is
                // tried, then the labour-agreement one. Whichever is found is shown in the
                // administrative partial, labelled through ViewBag.TipoHorario. If both are empty
                // the label stays the empty string set at the top.
                if (horariovigente.Count() == 0)
                {
                    horariovigente = Models.Alumnos.getHorarioEspecialVigente(det.IdKardex);
                    if (horariovigente.Count() == 0)
                    {
                        horariovigente = Models.Alumnos.getHorarioConvenioVigente(det.IdKardex);
                        if (horariovigente.Count > 0)
                            ViewBag.TipoHorario = "Convenio Laboral";
                    }
                    else
                        ViewBag.TipoHorario = "Especial";
                    return PartialView("_HorarioAdministrativo", horariovigente);
                }else
                {
                    // Only the teaching partial receives the previous schedule and the flags
                    // telling it whether to show one.
                    if (horario.Anterior.Count > 0) {
                        existeHorarioAnterior = true;
                    }
                    ViewBag.esdocente = esdocente;
                    ViewBag.existeHorarioAnterior = existeHorarioAnterior;
                    ViewBag.horarioAnterior = horario.Anterior;
                    return PartialView("_HorarioDocente", horariovigente);
                }
            }else
            {
                // Staff who are not teachers skip the date-based query and go straight to the
                // special then labour-agreement fallback, always ending in the administrative
                // partial.
                horariovigente = Models.Alumnos.getHorarioEspecialVigente(det.IdKardex);
                if (horariovigente.Count() == 0)
                {
                    horariovigente = Models.Alumnos.getHorarioConvenioVigente(det.IdKardex);
                    if (horariovigente.Count() > 0)
                        ViewBag.TipoHorario = "Convenio Laboral";
                    return PartialView("_HorarioAdministrativo", horariovigente);
                }
                else
                    ViewBag.TipoHorario = "Especial";
                return PartialView("_HorarioAdministrativo", horariovigente);
            }
        }

        [AlumnosAuthorize]
        [HasPermission("Alumnos")]
        public ActionResult HorarioAsignatura(long Id)
        {
            return PartialView("_HorarioAsignatura", Models.Alumnos.getHorarioAsignatura(Id));
        }
        [HttpPost]
        [AllowAnonymous]
        public JsonResult getCalificacionesHorarios(long Id)
        {
            // The grades come from the Id alone, with no check against the signed-in user.
            var diap = Json(Models.Alumnos.getCalificaciones(Id), JsonRequestBehavior.AllowGet);
            return diap;
        }
        [AlumnosAuthorize]
        [HasPermission("Alumnos")]
        public ActionResult Kardex()
        {
            var usuarios = Usuario.Alumno();
            return View(Models.Alumnos.getKardex(usuarios.Curp, usuarios.Matricula));
        }
        [Authorize]
        public ActionResult Boletas(short idgruponombre, short idcicloescolar, short idcampus, string periodo)
        {
            ViewBag.Layout = null;
            // ToShortDateString follows the server's current culture, so the date's format in the
            // file name depends on that setting.
            var pdfname = "Boleta_" + DateTime.Now.ToShortDateString() + ".pdf";
            var alumnos = Models.Alumnos.getAlumnosPorGrupo(idgruponombre, idcampus, idcicloescolar);
            List<List<KardexAlumno>> dats = new List<List<KardexAlumno>>();
            // One report card per student of the group, in the order getAlumnosPorGrupo returns
            // them. Every card uses the same periodo, and the view prints them all into one PDF.
            foreach (var alumno in alumnos)
            {
                dats.Add(Models.Alumnos.getBoleta(alumno.Curp, alumno.Matricula, alumno.IdCicloEscolar, periodo));
            }


            ViewBag.Periodo = periodo;

            // Margins are kept narrow at top and bottom and wider at the sides; the same values
            // are used by ImprimirBoleta so both PDFs share one page layout.
            Margins M = new Margins();
            M.Bottom = 0;
            M.Left = 15;
            M.Right = 15;
            M.Top = 5;

            // Rotativa renders the ImprimirBoleta view with the list of cards as Letter portrait
            // pages, and FileName makes the browser offer the result as a download.
            return new Rotativa.ViewAsPdf("ImprimirBoleta", dats) { PageSize = Size.Letter, PageOrientation = Orientation.Portrait, PageMargins = M, FileName = pdfname };
        }

        [AlumnosAuthorize]
        [HasPermission("Alumnos")]
        public ActionResult Boleta()
        {
            ViewBag.Layout = "~/Views/Shared/_Alumnos2017.cshtml";

            // Each cycle the student has studied yields one card, using the periodo stored with
            // that cycle rather than one supplied by the request.
            var alumnos = Models.Alumnos.getAlumnosCiclos(Usuario.Alumno().Curp, Usuario.Alumno().Matricula);
            List<List<KardexAlumno>> dats = new List<List<KardexAlumno>>();
            foreach (var alumno in alumnos)
            {
                dats.Add(Models.Alumnos.getBoleta(alumno.Curp, alumno.Matricula, alumno.IdCicloEscolar, alumno.Periodo));
            }
            return View(dats);
        }
        [AlumnosAuthorize]
        [HasPermission("Alumnos")]
        public ActionResult TestBoleta(string curp, string matricula)
        {
            var usuario = Usuario.Alumno();
            // The curp and matricula in the query string must match the signed-in student,
            // otherwise 403 is returned before any data is read.
            if (usuario == null || usuario.Curp != curp || usuario.Matricula != matricula)
                return new HttpStatusCodeResult(403);
            ViewBag.Layout = "~/Views/Shared/_Alumnos2017.cshtml";

            var alumnos = Models.Alumnos.getAlumnosCiclos(curp, matricula);
            List<List<KardexAlumno>> dats = new List<List<KardexAlumno>>();
            foreach (var alumno in alumnos)
            {
                dats.Add(Models.Alumnos.getBoleta(alumno.Curp, alumno.Matricula, alumno.IdCicloEscolar, alumno.Periodo));
            }
            return View("Boleta",dats);
        }

        [AlumnosAuthorize]
        [HasPermission("Alumnos")]
        public ActionResult ImprimirBoleta(string curp, string matricula, short cicloescolar, string periodo)
        {
            var usuario = Usuario.Alumno();
            if (usuario == null || usuario.Curp != curp || usuario.Matricula != matricula)
                return new HttpStatusCodeResult(403);
            // The CURP is placed in the file name so downloads for different students are told
            // apart.
            var pdfname = "Boleta_" + curp + DateTime.Now.ToShortDateString() + ".pdf";


            Margins M = new Margins();
            M.Bottom = 0;
            M.Left = 15;
            M.Right = 15;
            M.Top = 5;

            List<List<KardexAlumno>> dats = new List<List<KardexAlumno>>();
            // The view expects a list of cards, so the single card for this cycle and period is
            // wrapped in an outer list of one.
            dats.Add(Models.Alumnos.getBoleta(curp, matricula, cicloescolar, periodo));


            return new Rotativa.ViewAsPdf(dats) { PageSize = Size.Letter, PageOrientation = Orientation.Portrait, PageMargins = M, FileName = pdfname };
        }
        [AlumnosAuthorize]
        [HasPermission("Alumnos")]
        public ActionResult Perfil()
        {
            return View();
        }
        [HttpPost]
        [AllowAnonymous]
        public virtual JsonResult getFotografiaDocente(string id)
        {
            bdNovaEntities db = new bdNovaEntities();
            // The id must be at least 10 characters long, or Substring throws before any query
            // runs.
            string curp = id.Substring(0, 10);
            var idKardex = ConvertToInt.ConvertToInt32(id);
            var fotografia = db.Kardex_ctDatosPersonalesFotografias.Where(e => e.IdKardex == idKardex).FirstOrDefault();
            string format = "jpg";
            // format starts as jpg and is passed by reference, so the model call may replace it.
            var response = Models.Alumnos.getFotografiaDocente(id, ref format, fotografia);
            string foto = "";
            if (response != null)
                foto = Convert.ToBase64String(response);
            return Json(new { base64 = foto, JsonRequestBehavior.AllowGet });
        }

        [AlumnosAuthorize]
        [HasPermission("Alumnos")]
        public ActionResult getFotografia(string id)
        {
            // Students may fetch only their own photo; any other CURP, or no signed-in student,
            // gets 403.
            if (Usuario.Alumno()?.Curp != id)
                return new HttpStatusCodeResult(403);
            DapperQuery dpq = new DapperQuery("bdAriesEntities");
            // The CURP is sent as the @Curp parameter through Dapper, so the id is never pasted
            // into the SQL text.
            string query = "select Curp\r\n      ,Foto\r\n      ," +
                           "TipoImagen\r\n      ,QrCodigo\r\n" +
                           "from stAlumnosFotos\r\n" +
                           "where Curp=@Curp ";
            var fotografias = dpq.connection.Query<stAlumnosFotos>(query, new { Curp = id }).ToList();
            // The connection is closed right after the rows are read into a list, before the image
            // bytes are processed.
            dpq.Close();

            string format = "jpg";
            // The format, possibly changed by the model call, becomes the content type of the file
            // response.
            var response = Models.Alumnos.getFotografia(id, ref format, fotografias);
            if (response != null)
                return File(response, format);
            // When no image bytes are returned, the action result is null and MVC sends an empty
            // response.
            return null;
        }
    }
}
