/*
 * Runs the candidate steps of a hiring process. Staff list evaluation requests and resend
 * invitation emails that carry an encrypted token link. Anonymous candidates open token links,
 * which resolve the token to a Kardex_SolicitudEvaluaciones record and store its id in Session.
 * The anonymous POST actions then require the posted evaluation id to match that session value
 * through EsEvaluacionDeSesion, so a candidate must open a token page in the same session before
 * posting. Successful saves record a finished task with guardaTareaTerminada. The print actions
 * render Razor views to PDF with Rotativa's ViewAsPdf.
 */
using Nova.Libraries;
using Nova.Libraries.Helpers;
using Nova.Models;
using Nova.Models.IngresoPersonal;
using Nova.Models.Sindicato;
using Rotativa;
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;

namespace Nova.Controllers.Sindicato
{
    public class CandidatoController : BaseController
    {
        /// <summary>
        /// Context shared by most actions for the life of this controller instance;
        /// ListaPersonalSindicato and ReenviaEmail declare a local context of the same name that
        /// hides this field.
        /// </summary>
        bdNovaEntities dbNova = new bdNovaEntities();

        public ActionResult Index()
        {
            return View();
        }
        public ActionResult ListaPersonalSindicato()
        {
            bdNovaEntities dbNova = new bdNovaEntities();
            // Loads every evaluation request with no filter or paging.
            List<Kardex_SolicitudEvaluaciones> nl = dbNova.Kardex_SolicitudEvaluaciones.ToList();
            return View(nl);
        }
        /// <summary>
        /// Rebuilds the candidate's invitation link and sends it again. If no row matches idks,
        /// Find returns null and reading kse.IdKardexSolicitudEvaluacion throws a
        /// NullReferenceException.
        /// </summary>
        public ActionResult ReenviaEmail(long idks)
        {
            bdNovaEntities dbNova = new bdNovaEntities();
            Kardex_SolicitudEvaluaciones kse = dbNova.Kardex_SolicitudEvaluaciones.Find(idks);
            ///encriptar este parametro
            UrlEncryptor encryptedUrl = new UrlEncryptor(new { kse.IdKardexSolicitudEvaluacion });
            // The link is absolute, with the scheme fixed to https and the host taken from the
            // current request; the request's port is not included. Only the encrypted query string
            // carries the evaluation id.
            string urlSeleccion = "https://" + Request.Url.Host + Url.Action("Index", "Seleccion", new { token = encryptedUrl.EncryptedQueryString });
            try
            {
                Nova.Models.IngresoPersonal.IngresoPersonal.enviaMailIngresoPersonal(urlSeleccion, kse.IdKardexSolicitudEvaluacion);
            }
            catch (Exception error)
            {
                // Rethrows a new exception holding only the message of the exception returned by
                // GetOriginalException, so the original exception type and stack trace are not
                // kept.
                throw new Exception(error.GetOriginalException().Message);
            }
            return View(kse);
        }
        /// <summary>
        /// Anonymous entry point for the personal-data form. The token is resolved to the
        /// evaluation, and its candidate's IdKardex selects the record to edit.
        /// </summary>
        [AllowAnonymous]
        public ActionResult DatosPersonales(string token)
        {
            Kardex_SolicitudEvaluaciones kse = Nova.Models.IngresoPersonal.IngresoPersonal.ObtenKardexSolicitudEvaluaciones(token);
            int IdKardex = kse.IdKardexCandidato;
            ViewBag.IdKardexSolicitudEvaluacion = kse.IdKardexSolicitudEvaluacion;
            // EditPerfil's POST checks this session value, so this GET must run first in the same
            // session.
            Session["IdKardexSolicitudEvaluacionToken"] = kse.IdKardexSolicitudEvaluacion;
            ViewBag.adscripcion = "";
            ViewBag.IdKardex = IdKardex;
            ViewBag.IdPais = new SelectList(dbNova.Catalogos_ctPais, "IdPais", "Pais");
            ViewBag.TipoSangre = new SelectList(dbNova.Catalogos_ctTipoSangre, "IdTipoSangre", "Tipo");
            ViewBag.Discapacidades = new SelectList(dbNova.Catalogos_ctDiscapacidades, "IdDiscapacidad", "Discapacidad");
            ViewBag.LenguasIndigenas = new SelectList(dbNova.Catalogos_ctLenguasIndigenas, "IdLenguasIndigenas", "LenguasIndigenas");
            ViewBag.PueblosIndigenas = new SelectList(dbNova.Catalogos_ctPueblosIndigenas, "IdPueblosIndigenas", "PueblosIndigenas");
            ViewBag.dllEstadoCivil = new SelectList(dbNova.Kardex_EstadoCivil, "IdEstadoCivil", "EstadoCivil");
            // Returns 404 when the candidate has no personal-data row, even though the token was
            // valid.
            Kardex_ctDatosPersonales kardex = dbNova.Kardex_ctDatosPersonales.Find(IdKardex);
            if (kardex == null)
            {
                return HttpNotFound();
            }

            // A photo is optional. When one exists, ViewBag.urlimage holds its raw bytes, while
            // the POST action sets it to an empty string.
            Kardex_ctDatosPersonalesFotografias img = dbNova.Kardex_ctDatosPersonalesFotografias.Where(z => z.IdKardex == IdKardex).FirstOrDefault();
            if (img != null)
            {
                ViewBag.urlimage = img.Fotografia;
            }
            // Builds readable place labels for birth and residence from the state, municipality
            // and locality ids.
            ViewBag.IdLocalidadNacimientoText = Kardex_ctDatosPersonales.getLocalidadMunicipioEstado(kardex.IdEstadoNacimiento, kardex.IdMunicipioNacimiento, kardex.IdLocalidadNacimiento);
            ViewBag.IdLocalidadViveText = Kardex_ctDatosPersonales.getLocalidadMunicipioEstado(kardex.IdEstadoVive, kardex.IdMunicipioVive, kardex.IdLocalidadVive);

            return View("EditPerfil", kardex);
        }
        public ActionResult ExpedienteElectronico(int id)
        {
            return View();
        }

        /// <summary>
        /// True only when the session holds an evaluation id and it equals the argument. For
        /// example, session 57 and posted 57 gives true, while no session value gives false.
        /// Convert.ToInt64 handles the boxed long that the token pages store.
        /// </summary>
        private bool EsEvaluacionDeSesion(long idKardexSolicitudEvaluacion)
        {
            object valor = Session["IdKardexSolicitudEvaluacionToken"];
            return valor != null && Convert.ToInt64(valor) == idKardexSolicitudEvaluacion;
        }

        /// <summary>
        /// Saves the candidate's personal data and photo. Anonymous callers must pass the session
        /// check, and the evaluation's candidate must equal the posted IdKardex, otherwise the
        /// result is 403. Authenticated callers skip both checks, and idKardexSolicitudEvaluacion
        /// may then stay at its default of 0.
        /// </summary>
        [AllowAnonymousAttribute]
        [HttpPost]
        public ActionResult EditPerfil(Kardex_ctDatosPersonales kardex_ctdatospersonales, long idKardexSolicitudEvaluacion = 0)
        {
            if (!Request.IsAuthenticated)
            {
                if (!EsEvaluacionDeSesion(idKardexSolicitudEvaluacion)) return new HttpStatusCodeResult(403);
                Kardex_SolicitudEvaluaciones kseSesion = dbNova.Kardex_SolicitudEvaluaciones.Find(idKardexSolicitudEvaluacion);
                if (kseSesion == null || kseSesion.IdKardexCandidato != kardex_ctdatospersonales.IdKardex) return new HttpStatusCodeResult(403);
            }
            ViewBag.IdKardexSolicitudEvaluacion = idKardexSolicitudEvaluacion;
            int idk = kardex_ctdatospersonales.IdKardex;
            // The stored photo is read before anything is saved so it can be written back when no
            // new file is uploaded. SingleOrDefault throws if the kardex has more than one photo
            // row.
            byte[] imgoriginal = dbNova.Kardex_ctDatosPersonalesFotografias.Where(e => e.IdKardex == idk).Select(f => f.Fotografia).SingleOrDefault();
            ViewBag.adscripcion = "";
            // Marked as completed before validation, so the flag is part of what is saved.
            kardex_ctdatospersonales.ProcesoCompletado = true;
            ViewBag.TipoSangre = new SelectList(dbNova.Catalogos_ctTipoSangre, "IdTipoSangre", "Tipo");
            ViewBag.Discapacidades = new SelectList(dbNova.Catalogos_ctDiscapacidades, "IdDiscapacidad", "Discapacidad");
            ViewBag.LenguasIndigenas = new SelectList(dbNova.Catalogos_ctLenguasIndigenas, "IdLenguasIndigenas", "LenguasIndigenas");
            ViewBag.PueblosIndigenas = new SelectList(dbNova.Catalogos_ctPueblosIndigenas, "IdPueblosIndigenas", "PueblosIndigenas");
            ViewBag.IdPais = new SelectList(dbNova.Catalogos_ctPais, "IdPais", "Pais");
            ViewBag.IdKardex = kardex_ctdatospersonales.IdKardex;
            ViewBag.dllEstadoCivil = new SelectList(dbNova.Kardex_EstadoCivil, "IdEstadoCivil", "EstadoCivil");
            ViewBag.urlimage = "";
            ViewBag.IdLocalidadNacimientoText = "";
            ViewBag.IdLocalidadViveText = "";
            // Request returns null for a missing field, and null differs from "", so an absent
            // field sets the label to null rather than leaving "".
            if (Request["IdLocalidadNacimientoText"] != "")
            {
                ViewBag.IdLocalidadNacimientoText = Request["IdLocalidadNacimientoText"];
            }
            if (Request["IdLocalidadViveText"] != "")
            {
                ViewBag.IdLocalidadViveText = Request["IdLocalidadViveText"];
            }
            // Two validation layers: the model's own ValidaModelo rule set and then MVC's
            // ModelState. A ValidaModelo failure shows its message as a warning.
            if (kardex_ctdatospersonales.ValidaModelo().IsValid)
            {
                if (ModelState.IsValid)
                {
                    // The data, account and photo writes below run in a new transaction at
                    // ReadUncommitted. They commit only when Complete runs after the task is
                    // recorded. Any exception before that rolls them back when the scope is
                    // disposed.
                    TransactionOptions transactionOptions = new TransactionOptions();
                    transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted;
                    try
                    {
                        using (TransactionScope transaccion = new TransactionScope(TransactionScopeOption.RequiresNew, transactionOptions))
                        {
                            string msPlusSolicitudCambioCorreo = "";
                            // The hidden field carries the email shown when the form loaded. A
                            // different value means the address changed, so after saving, the
                            // candidate's login link, its group and role rows and the AspNetUsers
                            // row are deleted in one SaveChanges, and the account must be
                            // activated again.
                            if (Request["hfemailoriginal"] != kardex_ctdatospersonales.CorreoElectronico)
                            {
                                msPlusSolicitudCambioCorreo = " Estimado Usuario ha cambiado su correo electronico, por lo que deberá de volver a ACTIVAR SU CUENTA, para poder ingresar nuevamente al sistema";
                                dbNova.Entry(kardex_ctdatospersonales).State = System.Data.Entity.EntityState.Modified;
                                dbNova.SaveChanges();

                                UsuarioKardex uk = dbNova.UsuarioKardex.Where(r => r.IdKardex == kardex_ctdatospersonales.IdKardex).FirstOrDefault();
                                if (uk != null)
                                {
                                    string Id = uk.Id;
                                    AspNetUsers Actual = dbNova.AspNetUsers.Where(r => r.Id == Id).FirstOrDefault();
                                    List<GrupoRolAplicacionUsuarioKardex> GrupoRolAplicacion = dbNova.GrupoRolAplicacionUsuarioKardex.Where(r => r.IdUsuarioKardex == uk.IdUsuarioKardex).ToList();
                                    // The role rows are removed by a fresh query; the list loaded
                                    // on the previous line is not used for the removal.
                                    dbNova.GrupoRolAplicacionUsuarioKardex.RemoveRange(dbNova.GrupoRolAplicacionUsuarioKardex.Where(r => r.IdUsuarioKardex == uk.IdUsuarioKardex));
                                    dbNova.Entry(uk).State = System.Data.Entity.EntityState.Deleted;
                                    dbNova.Entry(Actual).State = System.Data.Entity.EntityState.Deleted;
                                    dbNova.SaveChanges();
                                }
                            }
                            else
                            {
                                dbNova.Entry(kardex_ctdatospersonales).State = System.Data.Entity.EntityState.Modified;
                                dbNova.SaveChanges();
                            }

                            //Guaradando Foto
                            Kardex_ctDatosPersonalesFotografias img = new Kardex_ctDatosPersonalesFotografias();
                            bool insert = false;

                            Kardex_ctDatosPersonalesFotografias FotoOri = dbNova.Kardex_ctDatosPersonalesFotografias.Where(z => z.IdKardex == kardex_ctdatospersonales.IdKardex).FirstOrDefault();
                            if (FotoOri != null)
                                img.IdKardex = FotoOri.IdKardex;
                            else
                            {
                                img.IdKardex = kardex_ctdatospersonales.IdKardex;
                                insert = true;
                            }

                            // The form must always post a file field. An empty FileName means no
                            // new photo was chosen.
                            if (Request.Files[0].FileName != "")
                            {
                                WebImage Imagen = new WebImage(Request.Files[0].InputStream);
                                int height = Imagen.Height;
                                int width = Imagen.Width;
                                decimal ztop = 0;
                                decimal zleft = 0;
                                decimal zbottom = 0;
                                decimal zright = 0;
                                // The crop happens only when the top field is non-empty, and the
                                // other three fields are then assumed present. The bottom and
                                // right fields hold edge positions, which are turned into amounts
                                // to trim; for example, a height of 800 with a bottom of 700 trims
                                // 100 pixels. Decimals are truncated by the int casts, so 12.7
                                // becomes 12.
                                if (Request["hfimgcrop_top"] != "")
                                {
                                    ztop = Convert.ToDecimal(Request["hfimgcrop_top"]);
                                    zleft = Convert.ToDecimal(Request["hfimgcrop_left"]);
                                    zbottom = Convert.ToDecimal(Request["hfimgcrop_bottom"]);
                                    zright = Convert.ToDecimal(Request["hfimgcrop_right"]);
                                    Imagen.Crop((int)ztop, (int)zleft, (int)(height - zbottom), (int)(width - zright));
                                }

                                // With default arguments WebImage keeps the aspect ratio, so the
                                // image fits within 600 by 600 rather than being stretched.
                                Imagen.Resize(600, 600);
                                img.Fotografia = Imagen.GetBytes();
                            }
                            else
                            {
                                // Keeps the earlier photo bytes. When there was none, the inserted
                                // row gets a null Fotografia.
                                img.Fotografia = imgoriginal;
                            }
                            if (insert)
                            {
                                dbNova.Kardex_ctDatosPersonalesFotografias.Add(img);
                                dbNova.SaveChanges();
                            }
                            else
                            {
                                FotoOri.Fotografia = img.Fotografia;
                                dbNova.Entry(FotoOri).State = System.Data.Entity.EntityState.Modified;
                                dbNova.SaveChanges();
                            }
                            MessageBox.Show(ViewData, TipoMensaje.Information, msg: "Los datos Personales se han grabado exitosamente." + msPlusSolicitudCambioCorreo);
                            // Records the DatosPersonales task for this evaluation inside the same
                            // transaction scope. For authenticated callers without an evaluation
                            // id this passes 0.
                            bool tareaCompletadaExitosamente = Nova.Models.IngresoPersonal.IngresoPersonal.guardaTareaTerminada(idKardexSolicitudEvaluacion, AspiranteTareasContratacion.DatosPersonales);
                            transaccion.Complete();
                        }
                    }
                    catch (Exception error)
                    {
                        throw new Exception(error.GetOriginalException().Message);
                    }
                    // The saved model is shown again with the success message in ViewData.
                    return View("EditPerfil", kardex_ctdatospersonales);
                }
                else
                {
                    // The collected errors are not added to the view. The action falls through and
                    // returns the form, where ModelState already holds the errors.
                    var modelErrors = ModelState.Select(x => x.Value.Errors).Where(y => y.Count > 0).ToList();
                }
            }
            else
            {
                MessageBox.Show(ViewData, TipoMensaje.Warning, msg: kardex_ctdatospersonales.ValidaModelo().Mensaje);
            }

            return View("EditPerfil", kardex_ctdatospersonales);
        }


        /// <summary>
        /// Loads the contract data for id and renders the presentation letter as a PDF.
        /// EsPorNecesidadCentro is set only on an exact match of the TipoSuplencia text.
        /// </summary>
        public ActionResult ImprimirOficioPresentacion(int id = 0)
        {
            string VistaAImprimir = "ImprimirOficioPresentacion";
            DatosOficioPresentacion odatos = new DatosOficioPresentacion();
            DatosOficioPresentacion dop = odatos.GetDatosContrato(id);
            if (dop.TipoSuplencia == "POR NECESIDADES DEL CENTRO") dop.EsPorNecesidadCentro = true;
            return new ViewAsPdf(VistaAImprimir, dop);
        }
        public ActionResult ImprimirResultadoEvaluacion(int id = 0)
        {
            string VistaAImprimir = "ImprimirResultadoEvaluacionAdministrativo";
            DatosOficioPresentacion odatos = new DatosOficioPresentacion();
            DatosOficioPresentacion dop = odatos.GetDatosContrato(id);
            if (dop.TipoSuplencia == "POR NECESIDADES DEL CENTRO") dop.EsPorNecesidadCentro = true;
            // Every branch leaves the view name as ImprimirResultadoEvaluacionAdministrativo. The
            // branch that changes the output is ADMINISTRATIVO, which fixes HorasSemanaMes at 35.
            switch (dop.RelacionLaboral)
            {
                case "DOCENTE":
                    if (dop.IdModalidadEstudio == (int)ModalidadEstudio.Tutorias) VistaAImprimir = "ImprimirResultadoEvaluacionAdministrativo";
                    break;
                case "ADMINISTRATIVO":
                    VistaAImprimir = "ImprimirResultadoEvaluacionAdministrativo";
                    dop.HorasSemanaMes = 35;
                    break;
                default:
                    break;
            }
            return new ViewAsPdf(VistaAImprimir, dop);
        }
        /// <summary>
        /// Anonymous page listing the questions of the AdicionalesContrato survey. It stores the
        /// evaluation id in Session for the matching POST.
        /// </summary>
        [AllowAnonymous]
        public ActionResult PreguntasAdicionalesContrato(string token)
        {
            Kardex_SolicitudEvaluaciones kse = Nova.Models.IngresoPersonal.IngresoPersonal.ObtenKardexSolicitudEvaluaciones(token);
            int IdKardex = kse.IdKardexCandidato;
            List<Kardex_PreguntaAdicionalContrato> preguntas = dbNova.Kardex_PreguntaAdicionalContrato.Where(x => (x.Kardex_KardexEncuesta.IdKardexEncuesta == (int)Encuesta.AdicionalesContrato)).ToList();
            ViewBag.IdKardex = IdKardex;
            ViewBag.IdKardexSolicitudEvaluacion = kse.IdKardexSolicitudEvaluacion;
            Session["IdKardexSolicitudEvaluacionToken"] = kse.IdKardexSolicitudEvaluacion;
            return View(preguntas);
        }
        [AllowAnonymous]
        public ActionResult PreguntasEncuestaSatisfaccion(string token)
        {

            Kardex_SolicitudEvaluaciones model = Nova.Models.IngresoPersonal.IngresoPersonal.ObtenKardexSolicitudEvaluaciones(token);

            int IdKardex = model.IdKardexCandidato;
            List<Kardex_PreguntaAdicionalContratoRespuesta> contestada = dbNova.Kardex_PreguntaAdicionalContratoRespuesta.Where(x => ((x.IdKardexSolicitudEvaluacion == model.IdKardexSolicitudEvaluacion) && x.Kardex_PreguntaAdicionalContrato.Kardex_KardexEncuesta.IdKardexEncuesta == (int)Encuesta.SatisfaccionContratacion)).ToList();
            if (contestada.Count > 0) throw new ArgumentException("El token ya no es válido!");
            List<Kardex_PreguntaAdicionalContrato> preguntas = dbNova.Kardex_PreguntaAdicionalContrato.Where(x => x.Kardex_KardexEncuesta.IdKardexEncuesta == (int)Encuesta.SatisfaccionContratacion).ToList();
            ViewBag.IdKardex = IdKardex;
            ViewBag.IdKardexSolicitudEvaluacion = model.IdKardexSolicitudEvaluacion;
            Session["IdKardexSolicitudEvaluacionToken"] = model.IdKardexSolicitudEvaluacion;
            return View(preguntas);
        }

        /// <summary>
        /// Saves a batch of survey answers and replies with JSON whose result flag tells the client
        /// whether the save worked. It requires an anti-forgery token, an idKS matching the
        /// session, and an existing evaluation; otherwise it returns 403.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [ValidateAntiForgeryToken]
        public ActionResult PreguntasAdicionalesContrato(IEnumerable<Kardex_PreguntaAdicionalContratoRespuesta> respuestas, int? idK, int? idKS)
        {
            int miIdKardex = idK.HasValue ? idK.Value : 0;
            if (!idKS.HasValue || !EsEvaluacionDeSesion(idKS.Value)) return new HttpStatusCodeResult(403);
            Kardex_SolicitudEvaluaciones kse = new Kardex_SolicitudEvaluaciones();
            // Always true past the guard above, so kse is always the stored evaluation, and idK is
            // replaced by that evaluation's candidate.
            if (idKS.HasValue)
            {
                kse = dbNova.Kardex_SolicitudEvaluaciones.Find(idKS);
                if (kse == null) return new HttpStatusCodeResult(403);
                miIdKardex = kse.IdKardexCandidato;
            }
            if (ModelState.IsValid)
            {
                using (TransactionScope scope = new TransactionScope())
                {
                    try
                    {
                        // Each answer is stamped with the candidate, the evaluation, the school
                        // cycle from the evaluation and the current time before the single
                        // AddRange and SaveChanges. A null respuestas throws here and reaches the
                        // general catch.
                        foreach (Kardex_PreguntaAdicionalContratoRespuesta pr in respuestas)
                        {
                            pr.IdKardex = miIdKardex;
                            if (idKS.HasValue) pr.IdKardexSolicitudEvaluacion = idKS.Value;
                            pr.CicloEscolar = kse.CicloEscolar;
                            pr.FechaRegistro = DateTime.Now;
                        }
                        dbNova.Kardex_PreguntaAdicionalContratoRespuesta.AddRange(respuestas);
                        dbNova.SaveChanges();
                        //guaradar bitacora de tarea completada
                        bool tareaCompletadaExitosamente = Nova.Models.IngresoPersonal.IngresoPersonal.guardaTareaTerminada(idKS.Value, AspiranteTareasContratacion.InformacionAdicional);
                        scope.Complete();
                        return Json(new { result = true, someImportantInfo = "Registro guardado con éxito!" });
                    }
                    catch (DbEntityValidationException ex)
                    {
                        // Entity validation errors are copied into ModelState and returned as one
                        // string joined with "; ". The scope is not completed, so the inserts roll
                        // back.
                        foreach (var eve in ex.EntityValidationErrors)
                        {
                            foreach (var ve in eve.ValidationErrors)
                            {
                                ModelState.AddModelError(ve.PropertyName, ve.ErrorMessage);
                            }
                        }
                        var errores = string.Join("; ", ModelState.Values.SelectMany(x => x.Errors).Select(x => x.ErrorMessage));
                        return Json(new { result = false, someImportantInfo = errores });
                    }
                    catch (Exception ex)
                    {
                        scope.Dispose();
                        string error = ex.GetOriginalException().Message;
                        // A duplicate key is detected by matching the database error text. It is
                        // treated as an already answered survey: the task is recorded again, now
                        // outside the disposed scope, and a fixed message is returned.
                        if (error.Contains("No se puede insertar una fila de clave duplicada"))
                        {
                            bool tareaCompletadaExitosamente = Nova.Models.IngresoPersonal.IngresoPersonal.guardaTareaTerminada(idKS.Value, AspiranteTareasContratacion.InformacionAdicional);
                            error = "El token ya no es válido o el cuestionario ya fue contestado !";
                        }

                        return Json(new { result = false, someImportantInfo = error });
                    }
                    finally
                    {

                    }
                }
            }
            // Reached only when ModelState is invalid. Here someImportantInfo is a list of
            // messages, while the other failure paths send a single string.
            var errors = ModelState.Values.SelectMany(v => v.Errors).Select(e => e.ErrorMessage).ToList();

            return Json(new { result = false, someImportantInfo = errors });
        }

        /// <summary>
        /// Renders all answers stored for the token's evaluation as a PDF, from every survey.
        /// ViewAsPdf with only a model uses the view named after this action.
        /// </summary>
        [AllowAnonymous]
        public ActionResult ImprimirPreguntasAdicionalesContrato(string token)
        {
            Kardex_SolicitudEvaluaciones evaluacion = Nova.Models.IngresoPersonal.IngresoPersonal.ObtenKardexSolicitudEvaluaciones(token);
            ViewBag.DatosCandidato = dbNova.Kardex_ctDatosPersonales.Find(evaluacion.IdKardexCandidato);
            List<Kardex_PreguntaAdicionalContratoRespuesta> preguntas = dbNova.Kardex_PreguntaAdicionalContratoRespuesta.Where(i => i.IdKardexSolicitudEvaluacion == evaluacion.IdKardexSolicitudEvaluacion).ToList();
            return new ViewAsPdf(preguntas);
        }
    }
}
