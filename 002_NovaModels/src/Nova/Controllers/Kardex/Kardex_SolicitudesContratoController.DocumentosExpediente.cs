/*
 * Controller actions for a worker's expediente documents, split across two databases: metadata
 * rows live in bdNova.dbo.Kardex_DocumentosExpediente and the file bytes in
 * bdNovaDocumentacion.dbo.Kardex_DocumentosExpedienteTrabajador, joined by
 * IdKardexDocumentosExpediente. DescargarInfo reads a stored file and streams it back with a
 * download name built from its MIME type. Edit (GET) resolves the kardex of the signed-in user
 * through Identidad.Usuario() and fills ViewBag select lists for a partial view. The posted Edit
 * checks that the document belongs to that same kardex, then rewrites the metadata and, when a
 * file is uploaded, updates or inserts its bytes inside one transaction scope, answering with
 * JSON. Delete shows a Kardex_GradoAcademico record found by id.
 */
using Dapper;
using Nova.Libraries;
using Nova.Models;
using Seguridad;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Mvc;

namespace Nova.Controllers.Kardex
{
    public partial class Kardex_SolicitudesContratoController : BaseController
    {
        /// <summary>
        /// Looks up one stored file by its own primary key, not by the expediente id, and returns
        /// its bytes as a download.
        /// </summary>
        public FileResult DescargarInfo(int idkardexdocumentosexpedientetrabajador)
        {

            // Opened on the bdNovaEntities connection; it is closed as soon as ToList has
            // materialized the rows, before any result is built.
            Nova.Libraries.DapperQuery con = new Nova.Libraries.DapperQuery("bdNovaEntities");
            string consulta = @"select* from bdNovaDocumentacion.dbo.Kardex_DocumentosExpedienteTrabajador
            where bdNovaDocumentacion.dbo.Kardex_DocumentosExpedienteTrabajador.IdKardexDocumentosExpedienteTrabajador = @idkardexdocumentosexpedientetrabajador";
            var documentos = con.connection.Query<Kardex_DocumentosExpedienteTrabajador>(consulta, new { idkardexdocumentosexpedientetrabajador = idkardexdocumentosexpedientetrabajador }).ToList();
            con.Close();
            // The stored MIME type picks both the response type and the file extension; the first
            // matching row is used. For example, TipoDocumento "image/jpeg" with NombreArchivo
            // "acta" downloads as "Descarga_acta.jpg".
            if (documentos.FirstOrDefault().TipoDocumento == "application/pdf")
            {
                return File(documentos.FirstOrDefault().Archivo, "application/pdf", "Descarga_" + documentos.FirstOrDefault().NombreArchivo + ".pdf");
            }
            else if(documentos.FirstOrDefault().TipoDocumento == "application/msword")
            {
                return File(documentos.FirstOrDefault().Archivo, "application/msword", "Descarga_" + documentos.FirstOrDefault().NombreArchivo + ".doc");
            }
            else if (documentos.FirstOrDefault().TipoDocumento == "image/jpeg")
            {
                return File(documentos.FirstOrDefault().Archivo, "image/jpeg", "Descarga_" + documentos.FirstOrDefault().NombreArchivo + ".jpg");
            }
            else if (documentos.FirstOrDefault().TipoDocumento == "application/vnd.ms-excel")
            {
                return File(documentos.FirstOrDefault().Archivo, "application/vnd.ms-excel", "Descarga_" + documentos.FirstOrDefault().NombreArchivo + ".xls");
            }
            else if (documentos.FirstOrDefault().TipoDocumento == "application/octet-stream")
            {
                // A generic binary type is always named with a .zip extension.
                return File(documentos.FirstOrDefault().Archivo, "application/octet-stream", "Descarga_" + documentos.FirstOrDefault().NombreArchivo + ".zip");
            }
            else if (documentos.FirstOrDefault().TipoDocumento == "application/vnd.openxmlformats-officedocument.wordprocessingml.document")
            {
                // Any type not listed above, including a null TipoDocumento, is served as an .xlsx
                // spreadsheet.
                return File(documentos.FirstOrDefault().Archivo, "application/vnd.openxmlformats-officedocument.wordprocessingml.document", "Descarga_" + documentos.FirstOrDefault().NombreArchivo + ".docx");
            }
            else
                return File(documentos.FirstOrDefault().Archivo, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "Descarga_" + documentos.FirstOrDefault().NombreArchivo + ".xlsx");


        }

         /// <summary>
         /// Builds the edit form for one expediente document of the signed-in worker; id is an
         /// IdKardexDocumentosExpediente.
         /// </summary>
         public ActionResult Edit(int id)
         {

            // The kardex always comes from the session user, never from the request, so every
            // query below is limited to that worker's expediente.
            int idkardex = Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;
            // Left joins keep expediente rows that have no personal data, no type or no uploaded
            // file yet; those columns come back null.
            string consultar = @"select a.IdKardexDocumentosExpediente,a.IdKardex,a.IdKardexTipoDocumento, a.IdConvenioLaboralTrabajadorCategoriaRegistro,
                         a.FechaActualizacion,a.FechaEntrega,a.CicloEscolar, b.Nombre,b.ApellidoPaterno,b.ApellidoMaterno,c.IdKardexTipoDocumento,
                         c.DocumentoExpediente, d.IdKardexDocumentosExpedienteTrabajador,d.Archivo,d.TipoDocumento,
                         d.NombreArchivo,d.FechaRegistro from bdNova.dbo.Kardex_DocumentosExpediente a
                         left join bdNova.dbo.Kardex_ctDatosPersonales b on a.IdKardex=b.IdKardex
                         left join bdNova.dbo.Kardex_TipoDocumento c on a.IdKardexTipoDocumento = c.IdKardexTipoDocumento
                         left join bdNovaDocumentacion.dbo.Kardex_DocumentosExpedienteTrabajador d  on a.IdKardexDocumentosExpediente = d.IdKardexDocumentosExpediente
                        where a.IdKardex = @IdKardex
                        ";
            ViewBag.IdKardex = idkardex;
            // The view needs both ids to post them back to Edit (POST).
            ViewBag.IdKardexDocumentosExpediente = id;
            Nova.Libraries.DapperQuery dbconexion = new Nova.Libraries.DapperQuery("bdNovaEntities");

            var documentos = dbconexion.connection.Query<KardexDocumentosExpedienteTrabajador>(consultar, new { IdKardex = idkardex }).ToList();

            // Returns each expediente row of this kardex together with its document type; it
            // supplies the current type of the document being edited.
            string query = @"Select * from (Select * from bdNova.dbo.Kardex_TipoDocumento Tp
                                     where Tp.IdKardexTipoDocumento in (select  bdNova.dbo.Kardex_DocumentosExpediente.IdKardexTipoDocumento 
                                           from bdNova.dbo.Kardex_DocumentosExpediente )) a
                                    inner join bdNova.dbo.Kardex_DocumentosExpediente b on a.IdKardexTipoDocumento = b.IdKardexTipoDocumento
                                    where b.IdKardex=@IdKardex";
            var TipoDocumento = dbconexion.connection.Query<KardexDocumentosExpedienteTrabajador>(query, (new { IdKardex = idkardex })).ToList();
            // Current type of the requested document. It is found only among this worker's rows,
            // so an id belonging to another kardex matches nothing here.
            int? TipoDocu = TipoDocumento.Where(z => z.IdKardexDocumentosExpediente == id).FirstOrDefault().IdKardexTipoDocumento;


            // The labour agreement is reached through the user's plaza category chain; it decides
            // which document types may be chosen.
            int IdConvenio = Identidad.Usuario().Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.IdConvenioLaboral;

            // Document types enabled for that agreement; these become the options of the type
            // drop-down.
            string queryTipos = @"SELECT *  FROM bdNova.dbo.Kardex_stTipoDocumentoConvenio Tp
								 INNER JOIN  bdNova.dbo.Kardex_TipoDocumento a on a.IdKardexTipoDocumento = Tp.IdKardexTipoDocumento
								 inner join  bdNova.dbo.Catalogos_ctConvenioLaboral b on b.IdConvenioLaboral = Tp.IdConvenioLaboral
								 where Tp.IdConvenioLaboral=@IdConvenioLaboral ";

            var listaDoc = dbconexion.connection.Query<Kardex_TipoDocumento>(queryTipos, (new { IdConvenioLaboral = IdConvenio })).ToList();

            // The expediente stores the school cycle by name, so the name is joined to
            // ctCicloescolar to recover its numeric id for preselection.
            string consultarciclo = @"select a.IdCicloEscolar, b.CicloEscolar from bdCtlEscSeg.dbo.ctCicloescolar a
                            inner join bdNova.dbo.Kardex_DocumentosExpediente b on a.Nombre=b.CicloEscolar
                            where b.IdKardexDocumentosExpediente=@id";
            var cicloescolar = dbconexion.connection.Query<KardexDocumentosExpedienteTrabajador>(consultarciclo, new { id = id }).ToList();
            int idciclo = cicloescolar.FirstOrDefault().IdCicloEscolar;
            KardexDocumentosExpedienteTrabajador doc = documentos.Where(z => z.IdKardex == id).FirstOrDefault();
            if (documentos == null)
            {
                return HttpNotFound();
            }
            // Each SelectList's last argument is the value shown as selected, so the form opens
            // with the document's current type and cycle.
            ViewBag.IdKardexNivelEstudio = new SelectList(db.Kardex_NivelEstudio, "IdKardexNivelEstudio", "KardexNivelEstudio");
            ViewBag.IdKardexTipoDocumento = new SelectList(listaDoc.ToList(), "IdKardexTipoDocumento", "DocumentoExpediente", listaDoc.Where(x => x.IdKardexTipoDocumento == TipoDocu).FirstOrDefault().IdKardexTipoDocumento);
            // GetCiclosEscolares is called twice: once for the options and once to find the
            // preselected cycle id.
            ViewBag.IdCicloEscolar = new SelectList(Models.Kardex.cicloescolar.GetCiclosEscolares(), "IdCicloEscolar", "CicloEscolar", Models.Kardex.cicloescolar.GetCiclosEscolares().Where(a => a.IdCicloEscolar == idciclo).FirstOrDefault().IdCicloEscolar);
            dbconexion.Close();

            // No model is passed; the partial view reads everything from ViewBag.
            return PartialView();

         }

        /// <summary>
        /// Bind limits model binding to the listed columns. The chosen cycle id and the uploaded
        /// file arrive as separate parameters.
        /// </summary>
        [HttpPost]
        public ActionResult Edit([Bind(Include = "IdKardexDocumentosExpediente,IdKardex,IdKardexTipoDocumento,IdConvenioLaboralTrabajadorCategoriaRegistro,FechaActualizacion,FechaEntrega,CicloEscolar,NombreArchivo,FechaRegistro")] Kardex_DocumentosExpediente kardex_DocumentosExpediente, int IdCicloEscolar, HttpPostedFileBase upload)
        {

            string json = "El Grado académico ha sido editado existosamente!";
            Kardex_stGradoAcademicoFotografia fotografia = new Kardex_stGradoAcademicoFotografia();
            // The registering category written on the row is always the session user's, not a
            // posted value.
            int categoria = Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
            // Solo un documento del expediente de quien tiene la sesión, como en Edit (GET)
            int idkardex = Identidad.Usuario().Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;
            // Two checks: the posted IdKardex must equal the session kardex, and the posted
            // document id must exist under that kardex. Either failure returns 403 before anything
            // is written.
            if (kardex_DocumentosExpediente.IdKardex != idkardex || !db.Kardex_DocumentosExpediente.Any(d => d.IdKardexDocumentosExpediente == kardex_DocumentosExpediente.IdKardexDocumentosExpediente && d.IdKardex == idkardex))
                return new HttpStatusCodeResult(HttpStatusCode.Forbidden);
            // The row stores the cycle name, so the posted cycle id is translated to its name
            // here.
            string Ciclo = Models.Kardex.cicloescolar.GetCiclosEscolares().Where(z => z.IdCicloEscolar == IdCicloEscolar).FirstOrDefault().CicloEscolar;
            // Formatting and parsing again drops the time part, leaving today's date at midnight
            // for FechaRegistro.
            DateTime fechaselect = Convert.ToDateTime(DateTime.Now.ToString("yyyy/MM/dd"));
            if (ModelState.IsValid)
            {
                try
                {
                    // With a non-empty upload both tables are written; otherwise the else branch
                    // only updates the metadata.
                    if (upload != null && upload.ContentLength > 0)
                    {
                        byte[] uploadedfile = null;
                        string contenttype = "";

                        // ContentLength bytes are read from the upload stream and the
                        // browser-reported content type is kept; DescargarInfo later chooses the
                        // download extension from that type.
                        using (var binaryReader = new BinaryReader(upload.InputStream))
                        {
                            uploadedfile = binaryReader.ReadBytes(upload.ContentLength);
                            contenttype = upload.ContentType;
                        }

                        // Both writes share one ambient transaction: they commit only when
                        // Complete runs, and leaving the block without it, for example through an
                        // exception, rolls both back.
                        using (var trans = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required))
                        {
                            Nova.Libraries.DapperQuery con = new Nova.Libraries.DapperQuery("bdNovaEntities");
                            // Both dates are set to today as "yyyy/MM/dd" text; FechaEntrega is
                            // overwritten on every edit as well.
                            string editR1 = "UPDATE bdNova.dbo.Kardex_DocumentosExpediente SET IdKardex = @IdKardex,IdKardexTipoDocumento = @IdKardexTipoDocumento,IdConvenioLaboralTrabajadorCategoriaRegistro = @Categoria,FechaActualizacion = @FechaActualizacion,FechaEntrega = @FechaEntrega,CicloEscolar = @CicloEscolar WHERE IdKardexDocumentosExpediente = @IdKardexDocumentosExpediente";
                            var affectedRows = con.connection.Execute(editR1, new
                            {
                                IdKardex = kardex_DocumentosExpediente.IdKardex,
                                IdKardexTipoDocumento = kardex_DocumentosExpediente.IdKardexTipoDocumento,
                                Categoria = categoria,
                                FechaActualizacion = DateTime.Now.ToString("yyyy/MM/dd"),
                                FechaEntrega = DateTime.Now.ToString("yyyy/MM/dd"),
                                CicloEscolar = Ciclo,
                                IdKardexDocumentosExpediente = kardex_DocumentosExpediente.IdKardexDocumentosExpediente
                            });
                            string consultaoldArchivo = @"SELECT IdKardexDocumentosExpediente
                                           FROM bdNovaDocumentacion.dbo.Kardex_DocumentosExpedienteTrabajador
						where IdKardexDocumentosExpediente = @IdKardexDocumentosExpediente";
                            // When no file row exists the query returns no value and
                            // ExecuteScalar<int> yields 0, which sends control to the insert
                            // branch.
                            var olddocumento = con.connection.ExecuteScalar<int>(consultaoldArchivo, new { IdKardexDocumentosExpediente = kardex_DocumentosExpediente.IdKardexDocumentosExpediente });
                            if (olddocumento != 0)
                            {
                                // Replaces the bytes, type, name and registration date of every
                                // file row linked to this expediente document; the second
                                // parameter exists only to name the WHERE value.
                                affectedRows = con.connection.Execute(@"UPDATE bdNovaDocumentacion.dbo.Kardex_DocumentosExpedienteTrabajador 
                                                                    SET IdKardex=@IdKardex, Archivo= @Archivo, TipoDocumento = @TipoDocumento, NombreArchivo=@NombreArchivo, FechaRegistro=@FechaRegistro, IdKardexDocumentosExpediente=@IdKardexDocumentosExpediente
                                                                        WHERE IdKardexDocumentosExpediente = @IdKardexDocumentosExpediente01", new
{
                                    IdKardex = kardex_DocumentosExpediente.IdKardex,
                                    Archivo = uploadedfile,
                                    TipoDocumento = contenttype,
                                    NombreArchivo = upload.FileName,
                                    FechaRegistro = fechaselect,
                                    IdKardexDocumentosExpediente = kardex_DocumentosExpediente.IdKardexDocumentosExpediente,
                                    IdKardexDocumentosExpediente01 = kardex_DocumentosExpediente.IdKardexDocumentosExpediente
                                });
                                //editar registro update
                            }
                            else
                            {
                                // First upload for this document: a new file row is created and
                                // linked to the expediente document by its id.
                                string r3 = @"Insert Into bdNovaDocumentacion.dbo.Kardex_DocumentosExpedienteTrabajador (IdKardex ,Archivo,TipoDocumento,NombreArchivo,FechaRegistro,IdKardexDocumentosExpediente) Values(@IdKardex,@Archivo,@TipoDocumento,@NombreArchivo,@FechaRegistro,@IdKardexDocumentosExpediente)  ";
                                var score = con.connection.ExecuteScalar(r3, new
                                {
                                    IdKardex = kardex_DocumentosExpediente.IdKardex,
                                    Archivo = uploadedfile,
                                    TipoDocumento = contenttype,
                                    NombreArchivo = upload.FileName,
                                    FechaRegistro = fechaselect,
                                    IdKardexDocumentosExpediente = kardex_DocumentosExpediente.IdKardexDocumentosExpediente
                                });
                            }
                            // The connection is closed before Complete, so the commit happens when
                            // the scope is disposed on leaving the using block.
                            con.Close();
                            trans.Complete();
                            // The return happens inside the using block, so the scope is disposed
                            // with Complete already called and the writes commit.
                            return Json(new { success = true, Message = "El archivo fue agregado satisfactoriamente" });
                        }
                    }
                    else
                    {
                        // Same metadata update as the upload branch, with no file table involved.
                        using (var trans = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required))
                        {
                            Nova.Libraries.DapperQuery con = new Nova.Libraries.DapperQuery("bdNovaEntities");
                            string editR1 = "UPDATE bdNova.dbo.Kardex_DocumentosExpediente SET IdKardex = @IdKardex,IdKardexTipoDocumento = @IdKardexTipoDocumento,IdConvenioLaboralTrabajadorCategoriaRegistro = @Categoria,FechaActualizacion = @FechaActualizacion,FechaEntrega = @FechaEntrega,CicloEscolar = @CicloEscolar WHERE IdKardexDocumentosExpediente = @IdKardexDocumentosExpediente";
                            var affectedRows = con.connection.Execute(editR1, new
                            {
                                IdKardex = kardex_DocumentosExpediente.IdKardex,
                                IdKardexTipoDocumento = kardex_DocumentosExpediente.IdKardexTipoDocumento,
                                Categoria = categoria,
                                FechaActualizacion = DateTime.Now.ToString("yyyy/MM/dd"),
                                FechaEntrega = DateTime.Now.ToString("yyyy/MM/dd"),
                                CicloEscolar = Ciclo,
                                IdKardexDocumentosExpediente = kardex_DocumentosExpediente.IdKardexDocumentosExpediente
                            });
                            con.Close();
                            trans.Complete();
                            return Json(new { success = true, Message = "El archivo fue agregado satisfactoriamente" });
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure in either branch is reported as JSON with the innermost
                    // exception's message instead of an error page.
                    return Json(new { success = false, Message = e.GetOriginalException().Message });
                }
            }


            // Reached only when model binding failed; all validation messages are joined with "; "
            // into one text.
            var message = string.Join("; ", ModelState.Values
                                .SelectMany(x => x.Errors)
                                .Select(x => x.ErrorMessage));
            return JsonView(ModelState.IsValid, message);

        }

        /// <summary>
        /// Shows a Kardex_GradoAcademico record by id; it writes nothing.
        /// </summary>
        public ActionResult Delete(int? id)
        {
            // A missing id answers 400 Bad Request, and an id with no record answers 404.
            if (id == null)
            {
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest);
            }
            Kardex_GradoAcademico kardex_GradoAcademico = db.Kardex_GradoAcademico.Find(id);
            if (kardex_GradoAcademico == null)
            {
                return HttpNotFound();
            }
            return View(kardex_GradoAcademico);
        }
    }
}
