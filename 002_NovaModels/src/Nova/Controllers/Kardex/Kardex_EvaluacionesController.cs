/*
 * Records the result of an applicant's evaluation in one knowledge area and moves the linked
 * evaluation request to a new hiring status. The GET action reads the request by id with a raw SQL
 * query through Dapper. It then looks up any stored result for the same candidate and area through
 * Entity Framework, and fills ViewBag plus an optional model for the form. The form posts back to
 * the POST action, which checks the date and letter number, then inserts a new result or updates
 * the one whose key the GET placed in ViewBag. Inside one transaction scope it saves the result
 * and updates the request status, and for a passing result it may email a tokenized link.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Transactions;
using Nova.Models;
using Nova.Libraries;
using Dapper;
using static Nova.Models.Kardex.cicloescolar;
using static Dapper.SqlMapper;
using Nova.Models.IngresoPersonal;

namespace Nova.Controllers.Kardex
{
    public partial class Kardex_EvaluacionesController : BaseController
    {
        /// <summary>
        /// Shows the evaluation form for one request, where id is the Kardex_SolicitudEvaluaciones
        /// key. The query supplies the candidate, area, registering user and display data. The
        /// candidate and area from its first row select the stored result, if any, whose values
        /// prefill the form.
        /// </summary>
        public ActionResult ResultadoEval(int? id)
        {
            Kardex_ResultadoEvaluacion kardex_resultadoevaluacion = new Kardex_ResultadoEvaluacion();
            // Kardex id of the logged-in user, reached through their labour agreement and worker
            // record; it goes to the view as IdKardexUsuario.
            int UsuarioLogueado = Seguridad.Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;

            DapperQuery query = new DapperQuery("bdNovaEntities");
            // The subquery picks the candidate's degree with the highest Orden, so with degrees
            // ordered 1, 3 and 5 the one with 5 is returned. The left join keeps the request even
            // when no result exists yet, leaving EsAceptable and NumeroOficio null. The other
            // joins are inner, so the request must have every one of those related rows to be
            // returned.
            string queryString = string.Format(@" select a.IdKardexSolicitudEvaluacion,a.IdKardexCandidato, a.IdConvenioLaboralTrabajadorCategoriaaCubrir, b.Nombre,b.ApellidoPaterno,B.ApellidoMaterno, a.CicloEscolar, d.TipoSuplencia, c.EstructuraOrganica, a.FechaInicio, a.FechaTermino, a.FechaSolicitud, f.EstatusContratos,
                                        (select  Top 1 NivelEstudioDescripcion from  Kardex_GradoAcademico z
                                            inner join Kardex_NivelEstudio x on z.IdKardexNivelEstudio = x.IdKardexNivelEstudio
                                            where z.Idkardex = a.IdKardexCandidato order by x.Orden desc ) as GradoAcademico,
											g.AreaConocimiento, g.IdAreaConocimiento, HorasSemanaMes,  l.Nombre as NombreRegistro,l.ApellidoPaterno  as ApellidoPaternoRegistro,l.ApellidoMaterno  as ApellidoMaternoRegistro,b.CorreoElectronico,m.EsAceptable
                                            , m.NumeroOficio
											 from Kardex_SolicitudEvaluaciones a
                                            inner join  Kardex_ctDatosPersonales b on a.IdKardexCandidato = b .IdKardex
                                            inner join  Catalogos_ctEstructuraOrganica c on a.IdEstructuraOrganicaLaboraFisicamente= c.IdEstructuraOrganica
                                            inner join  Nomina_SuplenciaTipo d on a.IdTipoSuplencia= d.IdTipoSuplencia
											left join  Kardex_ResultadoEvaluacion m on a.IdKardexCandidato = m.IdKardex and m.IdAreaConocimiento = a.IdAreaConocimiento											
                                            inner join  Catalogos_ctEstatusContratos f on a.IdEstatusContratacion = f.IdEstatusContratos 
											inner join  Kardex_ctAreaConocimiento g on a.IdAreaConocimiento = g.IdAreaConocimiento
											inner join  Convenios_stConvenioLaboralTrabajadorCategoria h on a.IdConvenioLaboralTrabajadorCategoriaRegistro = h.IdConvenioLaboralTrabajadorCategoria
											inner join  Convenios_stConvenioLaboralTrabajador j on h.IdConvenioLaboralTrabajador = j.IdConvenioLaboralTrabajador
											inner join  Kardex_ctTrabajador k on j.IdTrabajador= k.IdTrabajador
											inner join  Kardex_ctDatosPersonales l on l.IdKardex = k.IdKardex
                                            where  a.IdKardexSolicitudEvaluacion = {0}", id);


            // Dapper maps columns by name onto TrabajadoresContratos; the left join to results can
            // repeat the request, and only the first row is read below.
            var kardextrabajadores = query.connection.Query<TrabajadoresContratos>(queryString).ToList();
            int IdKardex = kardextrabajadores.FirstOrDefault().IdKardexCandidato;
            int IdAreaConocimiento = kardextrabajadores.FirstOrDefault().IdAreaConocimiento;
            // Results are matched by candidate and area rather than by request, so requests with
            // the same candidate and area show the same stored result.
            Kardex_ResultadoEvaluacion resultadoeval = db.Kardex_ResultadoEvaluacion.Where(a => a.IdKardex == IdKardex && a.IdAreaConocimiento == IdAreaConocimiento).FirstOrDefault();
            // A slash followed by the current year, for the view to show after the letter number.
            ViewBag.AñoVigente = "/" + DateTime.Now.Year.ToString();
            // The Dapper connection is closed here; the remaining lookups go through the EF
            // context db.
            query.Close();
            ViewBag.NombreAspirante = kardextrabajadores.FirstOrDefault().Nombre + " " + kardextrabajadores.FirstOrDefault().ApellidoPaterno + " " + kardextrabajadores.FirstOrDefault().ApellidoMaterno;
            ViewBag.IdKardexSolicitudEvaluacion = id;
            ViewBag.IdKardex = kardextrabajadores.FirstOrDefault().IdKardexCandidato;
            ViewBag.IdAreaConocimiento = kardextrabajadores.FirstOrDefault().IdAreaConocimiento;
            ViewBag.IdKardexUsuario = UsuarioLogueado;

            // With no stored result the view gets no letter number to show.
            if (resultadoeval == null)
            {                
                ViewBag.NumeroOficio = null;
            }
            else
            {
                ViewBag.NumeroOficio = resultadoeval.NumeroOficio;
            }



            // Copies the stored fields into a fresh model instead of passing the tracked entity;
            // IdKardex is not copied, since the view receives it through ViewBag.
            if (resultadoeval != null)
            {
                // Key of the stored result, which the form posts back so the POST action finds it
                // and takes its update branch.
                ViewBag.IdEvaluacionIngreso = resultadoeval.IdEvaluacionIngreso;
                kardex_resultadoevaluacion.EsAceptable = resultadoeval.EsAceptable;
                kardex_resultadoevaluacion.FechaEvaluacion = resultadoeval.FechaEvaluacion;
                kardex_resultadoevaluacion.IdAreaConocimiento = resultadoeval.IdAreaConocimiento;
                kardex_resultadoevaluacion.IdKardexUsuario = resultadoeval.IdKardexUsuario;
                kardex_resultadoevaluacion.FechaRegistro = resultadoeval.FechaRegistro;
                kardex_resultadoevaluacion.NumeroOficio = resultadoeval.NumeroOficio;
                kardex_resultadoevaluacion.EsEvaluado = resultadoeval.EsEvaluado;
                return View(kardex_resultadoevaluacion);
            }
            else
            {
                // The POST action looks this value up with Find; when no stored result has that
                // key, the post inserts a new one.
                ViewBag.IdEvaluacionIngreso = 0;
                return View();
            }


        }

        /// <summary>
        /// Saves the posted result and updates the request status, answering with JSON.
        /// IdKardexSolicitudEvaluacion names the request to update, and EnviarCorreo decides
        /// whether a passing result triggers the link email.
        /// </summary>
        [HttpPost]
        // To protect from overposting attacks, please enable the specific properties you want to bind to, for 
        // more details see https://go.microsoft.com/fwlink/?LinkId=317598.
        [ValidateAntiForgeryToken]
        public ActionResult ResultadoEval([Bind(Include = "IdEvaluacionIngreso, IdKardex, EsAceptable, FechaEvaluacion, IdAreaConocimiento, IdKardexUsuario, FechaRegistro,NumeroOficio,EsEvaluado")] Kardex_ResultadoEvaluacion Kardex_resultadoevaluacion, int IdKardexSolicitudEvaluacion, bool EnviarCorreo)
        {
            // The current user's category key selects their row in vwDatosAspirantesTrabajadores,
            // whose name fields are used only in the success notification.
            int IdCLTCR = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
            vwDatosAspirantesTrabajadores AspiranteBD = db.vwDatosAspirantesTrabajadores.Where(p => p.IdConvenioLaboralTrabajadorCategoria == IdCLTCR).FirstOrDefault();
            // Kardex id of the logged-in user, recorded as IdKardexUsuario on the saved result in
            // both branches instead of the posted value.
            int IdKardex = Seguridad.Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;


            Kardex_ResultadoEvaluacion kardex_resultadoevaluacion = new Kardex_ResultadoEvaluacion();
            Kardex_SolicitudEvaluaciones FindIdKardexSolicitudEvaluacion = new Kardex_SolicitudEvaluaciones();


            // Find by the posted key decides the branch: null means insert, otherwise this tracked
            // entity is updated in place.
            var ExisteResutladoEvaluacion = db.Kardex_ResultadoEvaluacion.Find(Kardex_resultadoevaluacion.IdEvaluacionIngreso);
            string CicloEscolar = Models.Kardex.cicloescolar.GetCiclosEscolares().FirstOrDefault().CicloEscolar;
            var existeSolicitudCiclo = db.Kardex_SolicitudEvaluaciones.Where(x => x.IdKardexCandidato == Kardex_resultadoevaluacion.IdKardex && x.CicloEscolar == CicloEscolar);


            // Loaded for its IdRelacionLaboral, which gates the link in the update branch.
            var ObjKardexSolicitudEvaluaciones = db.Kardex_SolicitudEvaluaciones.Find(IdKardexSolicitudEvaluacion);

            // An empty or unparsable date binds as DateTime's default, 1 January of year 1, so
            // Year is 1 and the post is rejected before anything is written.
            if (Kardex_resultadoevaluacion.FechaEvaluacion.Year <= 1)
            {
                string error = "La Fecha de Evaluación es un dato requerido ";
                return JsonView(false, error);
            }

            // MVC's binder turns an empty text field into null by default, so a blank letter
            // number is stopped here.
            if(Kardex_resultadoevaluacion.NumeroOficio == null)
            {
                string error = "El Número de Oficio es un dato requerido ";
                return JsonView(false, error);
            }




            // se inicializa el guardado de la evaluación
            if (ExisteResutladoEvaluacion == null)
            {
                if (ModelState.IsValid)
                {

                    try
                    {
                        // Both SaveChanges calls run in one ambient transaction; if an exception
                        // skips Complete, disposing the scope rolls those database writes back.
                        using (var transaction = new TransactionScope(TransactionScopeOption.Required))
                        {


                            kardex_resultadoevaluacion.IdKardex = Kardex_resultadoevaluacion.IdKardex;
                            kardex_resultadoevaluacion.EsAceptable = Kardex_resultadoevaluacion.EsAceptable;
                            kardex_resultadoevaluacion.FechaEvaluacion = Kardex_resultadoevaluacion.FechaEvaluacion;
                            kardex_resultadoevaluacion.IdAreaConocimiento = Kardex_resultadoevaluacion.IdAreaConocimiento;
                            kardex_resultadoevaluacion.IdKardexUsuario = IdKardex;
                            // Registration time is the server clock at the moment of saving.
                            kardex_resultadoevaluacion.FechaRegistro = DateTime.Now;
                            // The posted number gets a fixed prefix, so a posted 123 is stored as
                            // that prefix followed by 123.
                            kardex_resultadoevaluacion.NumeroOficio = "WelleRex/DIFP/" + Kardex_resultadoevaluacion.NumeroOficio;
                            kardex_resultadoevaluacion.EsEvaluado = Kardex_resultadoevaluacion.EsEvaluado;
                            db.Kardex_ResultadoEvaluacion.Add(kardex_resultadoevaluacion);
                            // Saved first so the result row exists before the request status
                            // changes within the same transaction.
                            db.SaveChanges();


                            // The request row named by the post; it receives the result's area and
                            // the new status.
                            var llave = db.Kardex_SolicitudEvaluaciones
                                .Where(a => a.IdKardexSolicitudEvaluacion == IdKardexSolicitudEvaluacion)
                                .FirstOrDefault();

                            llave.IdAreaConocimiento = Kardex_resultadoevaluacion.IdAreaConocimiento;
                            // A passing result sets status 2; a failing one sets 3 and calls
                            // enviaResultadoEvaluacionNegativo for the request whatever
                            // EnviarCorreo says.
                            if (Kardex_resultadoevaluacion.EsAceptable)
                            {
                                llave.IdEstatusContratacion = 2;
                            }
                            else
                            {
                                llave.IdEstatusContratacion = 3; // < Evaluación Reprobatoria
                                Nova.Models.IngresoPersonal.IngresoPersonal.enviaResultadoEvaluacionNegativo(llave.IdKardexSolicitudEvaluacion);
                            }

                            // Marking the entity Modified makes SaveChanges write all of its
                            // columns.
                            db.Entry(llave).State = System.Data.Entity.EntityState.Modified;
                            db.SaveChanges();

                            if (Kardex_resultadoevaluacion.EsAceptable)
                            {

                                // The link carries the request id inside an encrypted token for
                                // Seleccion/Index, prefixed with the scheme, host and port of the
                                // current request so it still resolves when opened from an email.
                                UrlEncryptor query = new UrlEncryptor(new { llave.IdKardexSolicitudEvaluacion });
                                var UrlAsignado = Request.Url.GetLeftPart(UriPartial.Authority) + Url.Action("Index", "Seleccion", new { token = query.EncryptedQueryString });

                                if (EnviarCorreo)
                                {
                                    Nova.Models.IngresoPersonal.IngresoPersonal.enviaMailIngresoPersonal(UrlAsignado, llave.IdKardexSolicitudEvaluacion);
                                }
                            }





                            // The message names the person found through IdCLTCR, that is the
                            // logged-in user's row.
                            string Json = $"se ha guardado la solicitud para: {AspiranteBD.Nombre} {AspiranteBD.ApellidoPaterno} {AspiranteBD.ApellidoMaterno}";
                            SendPushNotification(Json, TypePushNotification.success, "Nómina");
                            // Complete is the last step, so the scope commits on dispose only when
                            // every earlier step succeeded.
                            transaction.Complete();

                        }
                    }
                    catch (Exception exc)
                    {

                        // The message from GetOriginalException is returned to the user; one
                        // containing "clave duplicada", the Spanish wording of a duplicate key
                        // error, is replaced with a friendlier text.
                        string JsonError = exc.GetOriginalException().Message;

                        if (JsonError.Contains("clave duplicada"))
                        {
                            JsonError = "Ya existe un registro, revisar su información";
                        }

                        return JsonView(false, JsonError);


                    }

                }
            }
            // si ya se ha capturado la evaluación, se procede a actualizar 
            else
            {



                if (ModelState.IsValid)
                {

                    try
                    {
                        using (var transaction = new TransactionScope(TransactionScopeOption.Required))
                        {



                            // The tracked entity takes the posted values, with the session user
                            // and current time as registrant and registration time.
                            ExisteResutladoEvaluacion.IdEvaluacionIngreso = Kardex_resultadoevaluacion.IdEvaluacionIngreso;
                            ExisteResutladoEvaluacion.IdKardex = Kardex_resultadoevaluacion.IdKardex;
                            ExisteResutladoEvaluacion.FechaEvaluacion = Kardex_resultadoevaluacion.FechaEvaluacion;
                            ExisteResutladoEvaluacion.EsAceptable = Kardex_resultadoevaluacion.EsAceptable;
                            ExisteResutladoEvaluacion.IdAreaConocimiento = Kardex_resultadoevaluacion.IdAreaConocimiento;
                            ExisteResutladoEvaluacion.IdKardexUsuario = IdKardex;
                            ExisteResutladoEvaluacion.FechaRegistro = DateTime.Now;
                            ExisteResutladoEvaluacion.NumeroOficio = Kardex_resultadoevaluacion.NumeroOficio;
                            ExisteResutladoEvaluacion.EsEvaluado = Kardex_resultadoevaluacion.EsEvaluado;

                            db.Entry(ExisteResutladoEvaluacion).State = System.Data.Entity.EntityState.Modified;
                            db.SaveChanges();

                            var llave = db.Kardex_SolicitudEvaluaciones
                                .Where(a => a.IdKardexSolicitudEvaluacion == IdKardexSolicitudEvaluacion)
                                .FirstOrDefault();

                            // Same status rule as the insert branch: 2 for a passing result, 3
                            // plus the negative-result call otherwise.
                            llave.IdAreaConocimiento = Kardex_resultadoevaluacion.IdAreaConocimiento;
                            if (Kardex_resultadoevaluacion.EsAceptable)
                            {
                                llave.IdEstatusContratacion = 2;
                            }
                            else
                            {
                                llave.IdEstatusContratacion = 3; // < Evaluación Reprobatoria
                                Nova.Models.IngresoPersonal.IngresoPersonal.enviaResultadoEvaluacionNegativo(llave.IdKardexSolicitudEvaluacion);
                            }

                            db.Entry(llave).State = System.Data.Entity.EntityState.Modified;
                            db.SaveChanges();

                            // Here the link is built only when the result passes and the request's
                            // IdRelacionLaboral equals 2, while the insert branch builds it for
                            // every passing result.
                            if (Kardex_resultadoevaluacion.EsAceptable && ObjKardexSolicitudEvaluaciones.IdRelacionLaboral == 2)
                            {

                                UrlEncryptor query = new UrlEncryptor(new { llave.IdKardexSolicitudEvaluacion });
                                var UrlAsignado = Request.Url.GetLeftPart(UriPartial.Authority) + Url.Action("Index", "Seleccion", new { token = query.EncryptedQueryString });
                                

                                

                                if (EnviarCorreo)
                                {
                                    
                                    Nova.Models.IngresoPersonal.IngresoPersonal.enviaMailIngresoPersonal(UrlAsignado, llave.IdKardexSolicitudEvaluacion);
                                }
                               
                            }

                           
                            string Json = $"se ha guardado la solicitud para: {AspiranteBD.Nombre} {AspiranteBD.ApellidoPaterno} {AspiranteBD.ApellidoMaterno}";
                            SendPushNotification(Json, TypePushNotification.success, "Nómina");
                            transaction.Complete();

                        }
                    }
                    catch (Exception exc)
                    {

                        // Same error handling as the insert branch, mapping a duplicate key
                        // message to a friendlier text.
                        string JsonError = exc.GetOriginalException().Message;

                        if (JsonError.Contains("clave duplicada"))
                        {
                            JsonError = "Ya existe un registro, revisar su información";
                        }

                        return JsonView(false, JsonError);


                    }

                }
            }


            // Reached after a committed save in either branch; the success flag is taken from
            // ModelState.IsValid.
            return JsonView(ModelState.IsValid, "El registro de evaluación se agrego satisfactoriamente");
        }
    }



}
