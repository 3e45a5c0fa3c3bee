/*
 * Two MVC actions load worker file documents with Dapper, using SQL text held in members of this
 * partial controller, fill ViewBag with labels and two dropdown lists, and render the default view
 * with that list. Expedientes offers every physical location, while ExpedientesCentro first checks
 * the user's study modality against the category's org-structure order and then narrows the
 * location dropdown to the user's own location. Each action opens a DapperQuery on the
 * "bdNovaEntities" connection string and closes it after its last query.
 */
namespace Nova.Controllers.Kardex
{
    using System.Web.Mvc;
    using Nova.Models;
    using Nova.Libraries;
    using Dapper;
    using System.Linq;

    public partial class Kardex_SolicitudesContratoController : BaseController
    {
        public ActionResult Expedientes()
        {
            // The Kardex id comes from the logged-in user's labour agreement record and is passed
            // to the view through ViewBag.
            var IdKardex = Seguridad.Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;
            DapperQuery dq = new DapperQuery("bdNovaEntities");
            // ToList materializes the rows, so the list is already in memory when the connection
            // is closed before the view renders.
            var queryConsulta = dq.connection.Query<KardexDocumentosExpedienteTrabajador>(queryseguimiento).ToList();
            ViewBag.Controlador = "KardexGradoAcademico";
            ViewBag.TituloModal = "CREAR GRADO ACADEMICO";
            ViewBag.TituloSwal = "ELIMINAR GRADO ACADEMICO";
            ViewBag.PreguntaSwal = "¿ESTA SEGURO DE ELIMINAR EL GRADO ACADEMICO?";
            ViewBag.IdKardex = IdKardex;
            
            var queryUbicacionFisica = dq.connection.Query<UbicacionSeguimiento>
               (queryubicacionfisica).ToList();
            // Text and Value are both the structure name, so the dropdown posts the name itself
            // rather than a numeric id.
            var UbicacionFisica = queryUbicacionFisica
                .Select(s => new
                {
                    Text = s.EstructuraOrganica,
                    Value = s.EstructuraOrganica,
                });
            ViewBag.IdUbicacionFisica = new SelectList(UbicacionFisica, "Value", "Text");

            var queryRelacionLaboralSeguimiento = dq.connection.Query<RelacionLaboralSeguimiento>(queryrelacionlaboral).ToList();
            var relacionLaboralSeguimiento = queryRelacionLaboralSeguimiento
                .Select(s => new
                {
                    Text = s.RelacionConvenioLaboral,
                    Value = s.RelacionConvenioLaboral,
                });
            ViewBag.IdRelacionLaboral = new SelectList(relacionLaboralSeguimiento, "Value", "Text");
            // Closed only after the last query; the SelectLists project from lists that are
            // already in memory.
            dq.Close();

            return View(queryConsulta);
        }

        public ActionResult ExpedientesCentro()
        {
            DapperQuery dq = new DapperQuery("bdNovaEntities");
            var queryConsulta = dq.connection.Query<KardexDocumentosExpedienteTrabajador>(queryseguimiento).ToList();

            var IdConvenioLaboralTrabajadorCategoria = (int)Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
            var IdKardex = Seguridad.Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;
            // A separate bdNovaEntities context reads the first aspirant/worker row for this
            // Kardex to get its study modality.
            var IdModalidadEstudio = new bdNovaEntities().vwDatosAspirantesTrabajadores.Where(x => x.IdKardex == IdKardex).FirstOrDefault().IdModalidadEstudio;
            var ModEstudio = db.Convenios_stConvenioLaboralTrabajadorCategoria.Find(IdConvenioLaboralTrabajadorCategoria);         
            // Access rule: modality 0 needs an order below 5, and any positive modality needs an
            // order below 11. For example, order 7 is rejected with modality 0 but accepted with
            // modality 2.
            var OrdenEstructuraIda = ModEstudio.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.OrdenEstructuraOrganica.Value;if ((IdModalidadEstudio == 0 && OrdenEstructuraIda < 5) || (IdModalidadEstudio > 0 && OrdenEstructuraIda < 11))
            {
                ViewBag.Controlador = "KardexGradoAcademico";
                ViewBag.TituloModal = "CREAR GRADO ACADEMICO";
                ViewBag.TituloSwal = "ELIMINAR GRADO ACADEMICO";
                ViewBag.PreguntaSwal = "¿ESTA SEGURO DE ELIMINAR EL GRADO ACADEMICO?";

                // The user's own location is read from the document row whose Kardex matches the
                // user's.
                var UbicacionFisicaKardex = queryConsulta.Where(x => x.IdKardex == IdKardex).FirstOrDefault().UbicacionFisica;
                ViewBag.IdKardex = IdKardex;

                var queryUbicacionFisica = dq.connection.Query<UbicacionSeguimiento>
                   (queryubicacionfisica).ToList();
                // Keeping only locations equal to the user's own limits the dropdown to that
                // single location.
                var UbicacionFisica = queryUbicacionFisica
                    .Where(z => z.EstructuraOrganica == UbicacionFisicaKardex)
                    .Select(s => new
                    {
                        Text = s.EstructuraOrganica,
                        Value = s.EstructuraOrganica,
                    });

                ViewBag.IdUbicacionFisica = new SelectList(UbicacionFisica, "Value", "Text");

                var queryRelacionLaboralSeguimiento = dq.connection.Query<RelacionLaboralSeguimiento>(queryrelacionlaboral).ToList();
                var relacionLaboralSeguimiento = queryRelacionLaboralSeguimiento
                    .Select(s => new
                    {
                        Text = s.RelacionConvenioLaboral,
                        Value = s.RelacionConvenioLaboral,
                    });
                ViewBag.IdRelacionLaboral = new SelectList(relacionLaboralSeguimiento, "Value", "Text");

                dq.Close();
            }
            else
            {
                // A failed access check throws instead of returning a view.
                throw new System.Exception("El usaurio no tiene los permisos necesarios");
            }
            return View(queryConsulta);
        }
    }
}
