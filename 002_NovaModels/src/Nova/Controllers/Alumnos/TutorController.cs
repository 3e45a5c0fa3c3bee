/*
 * Serves a tutor's view of the student whose Curp and Matricula come from Usuario.Tutor(). Most
 * actions get that pair, pass it to a static Alumnos query, and hand the result to a view, a JSON
 * response or a Rotativa PDF. The report-card actions build a list of lists of KardexAlumno, with
 * one inner list per getBoleta call, and this is the model for the Boleta and ImprimirBoleta
 * views. Actions that take a student key as a parameter compare it with the tutor's own key and
 * return 403 when they differ.
 */
using Dapper;
using Nova.Libraries;
using Nova.Models;
using Rotativa;
using Rotativa.Options;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace Nova.Controllers.Alumnos
{
    public class TutorController : Controller
    {
        // GET: Tutor
        [TutoresAuthorize, HasPermission("Tutores")]
        public ActionResult Index()
        {
            return View();
        }
        [TutoresAuthorize, HasPermission("Tutores")]
        public ActionResult Aprovechamiento()
        {
            return View();
        }
        [TutoresAuthorize, HasPermission("Tutores")]
        public ActionResult TopRanking()
        {
            var tutor = Nova.Models.Usuario.Tutor();
            // Both rankings go through ViewBag rather than the model, so the TopRanking view reads
            // them by these names.
            ViewBag.RankingCampus=Nova.Models.Alumnos.getRankingCampus(tutor.Curp, tutor.Matricula);
            ViewBag.RankingCarrera = Nova.Models.Alumnos.getRankingCarrera(tutor.Curp, tutor.Matricula);
            return View();
        }
        [AllowAnonymous]
        public JsonResult getAprovechamiento()
        {
            var tutor = Nova.Models.Usuario.Tutor();
            List<AlumnosAprovechamiento> lista = Nova.Models.Alumnos.getAprovechamiento(tutor.Curp, tutor.Matricula);
            // The list is serialized to a string first and Json then wraps that string, so the
            // client gets a JSON string literal holding the array and must parse it a second time.
            var serializer = new JavaScriptSerializer();
            var jsonData = serializer.Serialize(lista);
            return Json(jsonData);
        }
        [AllowAnonymous]
        public JsonResult getAprovechamientoArea()
        {
            var tutor = Nova.Models.Usuario.Tutor();
            List<AlumnosAprovechamientoArea> lista = Nova.Models.Alumnos.getAprovechamientoArea(tutor.Curp, tutor.Matricula);
            var serializer = new JavaScriptSerializer();
            var jsonData = serializer.Serialize(lista);
            return Json(jsonData);
        }
        [TutoresAuthorize, HasPermission("Tutores")]
        public ActionResult HorarioVigente()
        {
            var tutor = Nova.Models.Usuario.Tutor();
            return View("_HorarioVigente", Nova.Models.Alumnos.getHorarioVigente(tutor.Curp, tutor.Matricula));
        }
        [TutoresAuthorize, HasPermission("Tutores")]
        public ActionResult HorarioAsignatura(long Id)
        {
            // Returns only the partial markup for the subject schedule with this Id, for insertion
            // into a page that is already loaded.
            return PartialView("_HorarioAsignatura", Nova.Models.Alumnos.getHorarioAsignatura(Id));
        }
        [HttpPost, AllowAnonymous]
        public JsonResult getCalificacionesHorarios(long Id)
        {
            // DenyGet matches the HttpPost attribute, so only POST requests reach this data.
            var json = Json(Nova.Models.Alumnos.getCalificaciones(Id), JsonRequestBehavior.DenyGet);
            return json;
        }
        [TutoresAuthorize, HasPermission("Tutores")]
        public ActionResult Kardex()
        {
            var tutor = Nova.Models.Usuario.Tutor();
            return View(Nova.Models.Alumnos.getKardex(tutor.Curp, tutor.Matricula));
        }
        [Authorize]
        public ActionResult Boletas(short idgruponombre, short idcicloescolar, short idcampus, string periodo)
        {
            // Boleta sets ViewBag.Layout to the _Alumnos2017 layout while this action clears it,
            // so the rendered view's layout depends on this value.
            ViewBag.Layout = null;
            // The date part uses the server's current-culture short date format.
            string pdfFilename = "Boleta_"+ DateTime.Now.ToShortDateString() +".pdf";
            // Builds one report card per group member, using each member's own cycle and the
            // requested period. For example, a group of 30 students gives 30 inner lists in one
            // PDF.
            List<GrupoAlumnos> listaAlumnos = Nova.Models.Alumnos.getAlumnosPorGrupo(idgruponombre, idcampus, idcicloescolar);
            List<List<KardexAlumno>> listaBoletas = new List<List<KardexAlumno>>();
            foreach (GrupoAlumnos g in listaAlumnos)
            {
                listaBoletas.Add(Nova.Models.Alumnos.getBoleta(g.Curp, g.Matricula, g.IdCicloEscolar, periodo));
            }
            ViewBag.Periodo = periodo;
            // Rotativa margins are in millimetres: 15 on the left and right, 5 at the top and 0 at
            // the bottom.
            Margins margins = new Rotativa.Options.Margins();
            margins.Bottom = 0;
            margins.Left = 15;
            margins.Right = 15;
            margins.Top = 5;

            // Naming "ImprimirBoleta" reuses the single-student PDF view. It accepts this model
            // because that view also receives a list of lists.
            ViewAsPdf vistaPDF = new ViewAsPdf("ImprimirBoleta", listaBoletas);
            vistaPDF.PageSize = Size.Letter;
            vistaPDF.PageOrientation = Orientation.Portrait;
            vistaPDF.PageMargins = margins;
            vistaPDF.FileName = pdfFilename;
            return vistaPDF;
        }
        [TutoresAuthorize, HasPermission("Tutores")]
        public ActionResult Boleta()
        {
            ViewBag.Layout = "~/Views/Shared/_Alumnos2017.cshtml";
            // Each entry carries its own cycle and Periodo, so every report card uses the entry's
            // period rather than a request parameter.
            List<GrupoAlumnosEvaluaciones> alumnos= Nova.Models.Alumnos.getAlumnosCiclos(Models.Usuario.Tutor().Curp, Models.Usuario.Tutor().Matricula);
            List<List<KardexAlumno>> listaBoletas = new List<List<KardexAlumno>>();
            foreach (GrupoAlumnosEvaluaciones g in alumnos)
            {
                listaBoletas.Add(Nova.Models.Alumnos.getBoleta(g.Curp, g.Matricula, g.IdCicloEscolar, g.Periodo));
            }
            return View(listaBoletas);
        }
        [TutoresAuthorize, HasPermission("Tutores")]
        public ActionResult TestBoleta(string curp, string matricula)
        {
            var tutor = Nova.Models.Usuario.Tutor();
            // A null tutor or any mismatch in Curp or Matricula returns 403 before any query runs.
            if (tutor == null || tutor.Curp != curp || tutor.Matricula != matricula)
                return new HttpStatusCodeResult(403);
            ViewBag.Layout = "~/Views/Shared/_Alumnos2017.cshtml";
            List<GrupoAlumnosEvaluaciones> alumnos = Nova.Models.Alumnos.getAlumnosCiclos(curp, matricula);
            List<List<KardexAlumno>> listaBoletas = new List<List<KardexAlumno>>();
            foreach (GrupoAlumnosEvaluaciones g in alumnos)
            {
                listaBoletas.Add(Nova.Models.Alumnos.getBoleta(g.Curp, g.Matricula, g.IdCicloEscolar, g.Periodo));
            }
            // Produces the same model as Boleta and renders it with the "Boleta" view.
            return View("Boleta", listaBoletas);
        }
        [TutoresAuthorize, HasPermission("Tutores")]
        public ActionResult ImprimirBoleta(string curp, string matricula, short cicloescolar, string periodo)
        {
            var tutor = Nova.Models.Usuario.Tutor();
            if (tutor == null || tutor.Curp != curp || tutor.Matricula != matricula)
                return new HttpStatusCodeResult(403);
            // Curp and date are joined with no separator.
            string pdfFilename = "Boleta_" + curp + DateTime.Now.ToShortDateString() + ".pdf";
            Margins margins = new Rotativa.Options.Margins();
            margins.Bottom = 0;
            margins.Left = 15;
            margins.Right = 15;
            margins.Top = 5;
            List<List<KardexAlumno>> listaBoletas = new List<List<KardexAlumno>>();
            // A single inner list keeps the model shape used by Boletas.
            listaBoletas.Add(Nova.Models.Alumnos.getBoleta(curp, matricula, cicloescolar, periodo));
            // With no view name given, Rotativa renders the view named after the action,
            // ImprimirBoleta.
            ViewAsPdf vistaPDF = new ViewAsPdf(listaBoletas);
            vistaPDF.PageSize = Size.Letter;
            vistaPDF.PageOrientation = Orientation.Portrait;
            vistaPDF.PageMargins = margins;
            vistaPDF.FileName = pdfFilename;
            return vistaPDF;
        }
        [TutoresAuthorize, HasPermission("Tutores")]
        public ActionResult Perfil()
        {
            return View();
        }
        [HttpPost, AllowAnonymous]
        public virtual JsonResult getFotografiaDocente(string id)
        {
            bdNovaEntities db = new bdNovaEntities();
            string curpi = id.Substring(0, 10);
            // The id is converted to an int to match IdKardex. FirstOrDefault yields null when no
            // row matches, and that null is passed on as kardex.
            var idKardex = Libraries.ConvertToInt.ConvertToInt32(id);
            Kardex_ctDatosPersonalesFotografias kardex = db.Kardex_ctDatosPersonalesFotografias.Where(e => e.IdKardex == idKardex).FirstOrDefault();
            // tipofoto is passed by ref, so the model method may replace the "jpg" default.
            string tipofoto = "jpg";
            byte[] Data = Nova.Models.Alumnos.getFotografiaDocente(id, ref tipofoto, kardex);
            string foto = "";
            // An empty string stands in for missing data, so the response always has a data
            // property.
            if (Data != null)
                foto = Convert.ToBase64String(Data);
            // j is an ordinary member of the anonymous object, so the enum value is serialized
            // into the body.
            return Json(new { data = foto, j = JsonRequestBehavior.DenyGet });
        }
        [TutoresAuthorize, HasPermission("Tutores")]
        public ActionResult getFotografia(string id)
        {
            // With no tutor, the null-conditional gives a null Curp, which never equals a non-null
            // id, so the result is 403.
            if (Nova.Models.Usuario.Tutor()?.Curp != id)
                return new HttpStatusCodeResult(403);
            DapperQuery connection = new DapperQuery("bdAriesEntities");
            string query = @"select Curp
      ,Foto
      ,TipoImagen
      ,QrCodigo
from stAlumnosFotos
where Curp=@Curp ";
            // Every row for this Curp is read into memory by ToList before the connection is
            // closed.
            List<stAlumnosFotos> fotos = connection.connection.Query<stAlumnosFotos>(query, new { Curp = id }).ToList();
            connection.Close();
            string tipofoto = "jpg";
            // The file's content type is whatever getFotografia left in tipofoto. When it returns
            // no bytes, the action returns null.
            byte[] Data = Nova.Models.Alumnos.getFotografia(id, ref tipofoto, fotos);
            if (Data != null)
                return File(Data, tipofoto);
            else return null;
        }
    }
}
