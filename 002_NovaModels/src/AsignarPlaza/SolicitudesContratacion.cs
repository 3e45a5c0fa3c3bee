/*
 * Validates and records staffing requests: substitutions, commissions, incorporations, mutual
 * swaps and escalafón (promotion-ladder) moves, each saved as a Nomina_SuplenciasSolicitudes row.
 * Each public Guardar method parses its date strings and runs a chain of checks: teaching
 * schedule, date order, fit inside the covered licence, overlapping contracts or commissions, and
 * pending requests. The first failed check returns a Resultados with a Spanish message and IsValid
 * left false. When every check passes, the method builds the request and saves it inside a new
 * ReadCommitted TransactionScope. When an evaluation id is given, it then calls
 * CambiaEstatusSolicitud to move that evaluation to ENESPERADECONTRATO. Every method opens its own
 * bdNovaEntities context, so no state is shared between calls.
 */
using System;
using System.Linq;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using Nova.Libraries;
using Nova.Models;
using System.Data;
using Dapper;
using System.Data.Entity;
using System.Transactions;
using Nova.Models.Sindicato;

namespace Nova.Models.AsignarPlaza
{
    /// <summary>
    /// The class keeps no fields. Each call creates its own database context and LicenciasPermisos
    /// helper, so instances can be created per request and discarded.
    /// </summary>
    public class SolicitudesContratacion
    {
        /// <summary>
        /// Asks the database whether the worker has a teaching load in the given school cycle. It
        /// calls the stored procedure spObtenCargaHorariaCicloKardex through Dapper on the
        /// DapperQuery connection and returns true when the procedure yields at least one
        /// CargaHoraria row. Every Guardar method calls it only after the chosen or covered
        /// position is classified as DOCENTE, and blocks the request when it returns false.
        /// </summary>
        private Boolean ValidaHorario(int idkardex, string cicloescolar) {
            Boolean retorno = false;
            bdAriesEntities db = new bdAriesEntities();
            DapperQuery qw = new DapperQuery("bdNovaEntities");
            SqlConnection connection = qw.connection;

            String sq = "spObtenCargaHorariaCicloKardex";

            // The anonymous object's property names become the procedure's parameter names, so
            // ciclo and kardex must match it exactly. All spaces are stripped from the cycle
            // first, so a value typed as "A - B" is sent as "A-B".
            var parameters = new {ciclo =cicloescolar.Replace(" ", ""), kardex =idkardex};
            var fromCache = true;
            CommandType? commandType = CommandType.StoredProcedure;
            // buffered: true reads every row into memory before ToList, so the connection is free
            // once the call returns. Only the count is used afterwards.
            var cargaHoraria = connection.Query<CargaHoraria>(sq, parameters, commandType: commandType, buffered: fromCache).ToList();

            // Any positive count is enough. One schedule row for the cycle counts the same as
            // many.
            if (cargaHoraria.Count() > 0) retorno = true;
            return retorno;
        }

        /// <summary>
        /// CambiaEstatusSolicitud compares a member's ToString() with the catalog's
        /// EstatusContratos text after removing its spaces. Each member name must therefore equal a
        /// catalog entry written without spaces, and renaming a member breaks that lookup. In this
        /// class only ENESPERADECONTRATO is passed.
        /// </summary>
        public enum EstutusContratosEnum
        {
            ACEPTABLE,
            CONCARGAHORARIA,
            CONCITA,
            INFORMACIONCOTEJADA,
            ENESPERADECONTRATO,
            CONTRATADO,
            ENCENTROEDUCATIVO,
            NOACEPTABLE,
            PARAEVALUACIÓN
        }

        /// <summary>
        /// Sets the contract status of one Kardex_SolicitudEvaluaciones row. It finds the
        /// evaluation by key, looks up the catalog status whose space-free text equals the enum
        /// name, copies that status id into IdEstatusContratacion and saves. It uses a context
        /// separate from the caller's. The Guardar methods call it inside their open
        /// TransactionScope, right after their own SaveChanges has inserted the request.
        /// </summary>
        public void CambiaEstatusSolicitud(int ids, EstutusContratosEnum tipo)
        {
          

            Resultados r = new Resultados();
            bdNovaEntities db = new bdNovaEntities();
            // Find returns null for an unknown id, and FirstOrDefault on the next line returns
            // null when no catalog text matches. In either case the assignment below throws
            // NullReferenceException, which the callers' catch blocks turn into the result
            // message.
            var kse = db.Kardex_SolicitudEvaluaciones.Find(ids);
            // With a catalog text such as "EN ESPERA DE CONTRATO", the Replace gives
            // "ENESPERADECONTRATO", which equals
            // EstutusContratosEnum.ENESPERADECONTRATO.ToString().
            var estatus = db.Catalogos_ctEstatusContratos.Where(q => q.EstatusContratos.Replace(" ", "") == tipo.ToString()).FirstOrDefault();
            kse.IdEstatusContratacion = estatus.IdEstatusContratos;
            // Marking the entity Modified makes SaveChanges issue an UPDATE of its mapped columns,
            // not only the changed status column.
            db.Entry(kse).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();
        }
        /// <summary>
        /// Records a mutual swap between two workers. Two type-22 requests are created, each worker
        /// substituting for the other at the other's category and structure. Both workers are
        /// looked up in vwDatosAspirantesTrabajadores by their category-assignment ids. Before
        /// anything is written, the swap is refused if either worker already substitutes in the
        /// same cycle with an end date on or after the new start, or if both hold the same
        /// category.
        /// </summary>
        public Resultados GuardarEnroque(EnroqueComisionModel model)
        {
            Resultados r = new Resultados();
            bdNovaEntities db = new bdNovaEntities();
            // Equal dates are refused as well, so a swap that starts and ends on the same day
            // never gets past this point.
            if (model.FechaInicio >= model.FechaTermino)
            {
                r.Messsage = "La fecha de inicio debe de ser mayor o igual a la fecha de termino";
                return r;
            }
            // Both lookups use FirstOrDefault, and the lines below dereference the results without
            // a null test, so both assignment ids must exist in the view.
            var trabajador1 = db.vwDatosAspirantesTrabajadores.Where(a => a.IdConvenioLaboralTrabajadorCategoria == model.IdConvenioLaboralTrabajadorCategoriaSuplido).FirstOrDefault();
            var trabajador2 = db.vwDatosAspirantesTrabajadores.Where(a => a.IdConvenioLaboralTrabajadorCategoria == model.IdConvenioLaboralTrabajadorCategoriaSuplente).FirstOrDefault();

            // Only the first request found where the worker is the substitute in this cycle is
            // compared. For example, an existing request ending on the 15th blocks a swap starting
            // on the 15th, because the test is >=.
            var datoscomision1 = db.Nomina_SuplenciasSolicitudes.Where(x => x.IdKardexSuplente == trabajador1.IdKardex && x.CicloEscolar == model.CicloEscolar).FirstOrDefault();
            if (datoscomision1 != null)
            {
                if (datoscomision1.FechaTermino >= model.FechaInicio)
                {
                    r.Messsage = "Ya existe una solicitud que finaliza" + datoscomision1.FechaTermino +
                        " para " + datoscomision1.Kardex_ctDatosPersonales1.Nombre + " " + datoscomision1.Kardex_ctDatosPersonales1.ApellidoPaterno +
                        " " + datoscomision1.Kardex_ctDatosPersonales1.ApellidoMaterno + " para el ciclo escolar: " + model.CicloEscolar +
                        " verifique su información.";
                    return r;
                }
            }
            // The same test for the second worker, looked up by that worker's own kardex.
            var datoscomision2 = db.Nomina_SuplenciasSolicitudes.Where(x => x.IdKardexSuplente == trabajador2.IdKardex && x.CicloEscolar == model.CicloEscolar).FirstOrDefault();
            if (datoscomision2 != null)
            {
                if (datoscomision2.FechaTermino >= model.FechaInicio)
                {
                    r.Messsage = "Ya existe una solicitud que finaliza" + datoscomision2.FechaTermino +
                        " para " + datoscomision2.Kardex_ctDatosPersonales1.Nombre + " " + datoscomision2.Kardex_ctDatosPersonales1.ApellidoPaterno +
                        " " + datoscomision2.Kardex_ctDatosPersonales1.ApellidoMaterno + " para el ciclo escolar: " + model.CicloEscolar +
                        " verifique su información.";
                    return r;
                }
            }
            // A same-category pair ends here with IsValid still false and nothing saved.
            if (trabajador1.IdCategoria == trabajador2.IdCategoria){
                r.Messsage = "No pueden ser trabajadores con la misma categoria";
            }
            else {
                // RequiresNew starts a transaction of its own even if the caller is already inside
                // a TransactionScope, so the two inserts commit or roll back together but
                // independently of any outer work.
                TransactionOptions transactionOptions = new TransactionOptions();
                transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.RequiresNew, transactionOptions))
                {
                    try
                    {
                        // The first worker is the one substituted and the second the substitute,
                        // at the first worker's category and assigned structure. The physical
                        // structure is stored only when it differs from the assigned one,
                        // otherwise null. The current user is recorded as both registrar and
                        // collator, and EsCotejada is true, so the row is saved as already
                        // collated.
                        Nomina_SuplenciasSolicitudes datossolicitud1 = new Nomina_SuplenciasSolicitudes()
                        {
                            CicloEscolar = model.CicloEscolar,
                            IdConvenioLaboralTrabajadorCategoriaRegistro = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria,
                            IdConvenioLaboralTrabajadorCategoriaCotejo = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria,
                            EsCotejada = true,
                            IdEstructuraOrganica = trabajador1.IdEstructuraOrganica.Value,
                            IdEstructuraOrganicaFisica = trabajador1.IdEstructuraOrganica != trabajador1.IdEstructuraOrganicaFisica ? trabajador1.IdEstructuraOrganicaFisica.Value : (short?)null,
                            FechaSolicitud = System.DateTime.Now,
                            FechaAtencion = System.DateTime.Now,
                            FechaInicio = model.FechaInicio,
                            FechaTermino = model.FechaTermino,
                            FolioOficio = model.Folio,
                            OficioReferencia = model.FolioReferencia,
                            IdCategoria = trabajador1.IdCategoria,
                            IdKardexSuplido = trabajador1.IdKardex,
                            IdKardexSuplente = trabajador2.IdKardex,
                            IdTipoSuplencia = 22
                        };
                        // Mirror of the first request with the roles swapped. This one also stamps
                        // FechaRevision.
                        Nomina_SuplenciasSolicitudes datossolicitud2 = new Nomina_SuplenciasSolicitudes()
                        {
                            CicloEscolar = model.CicloEscolar,
                            EsCotejada = true,
                            IdEstructuraOrganica = trabajador2.IdEstructuraOrganica.Value,
                            IdEstructuraOrganicaFisica = trabajador2.IdEstructuraOrganica != trabajador2.IdEstructuraOrganicaFisica ? trabajador2.IdEstructuraOrganicaFisica.Value : (short?)null,
                            IdConvenioLaboralTrabajadorCategoriaRegistro = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria,
                            IdConvenioLaboralTrabajadorCategoriaCotejo = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria,
                            FechaAtencion = System.DateTime.Now,
                            FechaRevision = System.DateTime.Now,
                            FechaSolicitud = System.DateTime.Now,
                            FechaInicio = model.FechaInicio,
                            FechaTermino = model.FechaTermino,
                            FolioOficio = model.Folio,
                            OficioReferencia = model.FolioReferencia,
                            IdCategoria = trabajador2.IdCategoria,
                            IdKardexSuplido = trabajador2.IdKardex,
                            IdKardexSuplente = trabajador1.IdKardex,
                            IdTipoSuplencia = 22
                        };
                        // Each request is saved with its own SaveChanges call. Both calls run
                        // inside the scope, so a failure on the second one leaves the first
                        // uncommitted.
                        db.Entry(datossolicitud1).State = System.Data.Entity.EntityState.Added;
                        db.SaveChanges();

                        db.Entry(datossolicitud2).State = System.Data.Entity.EntityState.Added;
                        db.SaveChanges();

                        r.IsValid = true;
                        r.Messsage = "La comisión por enroque ha sido grabada exitosamente";
                    }
                    catch (System.Data.Entity.Validation.DbEntityValidationException e)
                    {
                        // Every validation error of every entity becomes one paragraph element,
                        // and the paragraphs are joined with newlines so the message can be shown
                        // as HTML.
                        var errorMessages = e.EntityValidationErrors.SelectMany(validationError => validationError.ValidationErrors).Select(validationError => "<p>" + validationError.ErrorMessage + "</p>");
                        var fullErrorMessage = string.Join("\n", errorMessages);

                        r.Messsage = fullErrorMessage;
                    }
                    catch (Exception e)
                    {
                        // Any other failure reports the message of the exception returned by
                        // ExceptionExtensions.GetOriginalException, with IsValid left false.
                        var mysql = ExceptionExtensions.GetOriginalException(e).Message;
                        r.Messsage = mysql;
                    }
                    // Complete is reached only when both rows were saved. Otherwise, disposing the
                    // scope rolls back any row saved before the failure.
                    if (r.IsValid)
                        ts.Complete();
                }
            }
            return r;
        }
        /// <summary>
        /// Creates a commission request in which worker id is the substitute. The checks run in
        /// this order: a DOCENTE category needs a schedule; the dates must be in order unless idts
        /// is 5; no overlap with past contracts; for type 7 without an evaluation, the category's
        /// relation must differ from the worker's current one; no unattended request for the
        /// worker; no overlapping commission. With an evaluation, the substituted worker is the
        /// holder of the post the evaluation covers, and an active matching licence must exist.
        /// Without one, the worker is recorded as substituting for himself.
        /// </summary>
        public Resultados GuardarSolicitudComision(int idin, int id, int idts, string fol, int ideo, int idc, string fi, string ff, string idce, string ideof = null,int idkardexeval=0)
        {
            int idks;
            Resultados r = new Resultados();
            bdNovaEntities db = new bdNovaEntities();
            Boolean traslape = false;

            LicenciasPermisos lp = new LicenciasPermisos();
            // DateTime.Parse uses the current culture and runs before any try block, so a
            // malformed fi or ff throws to the caller instead of producing a message.
            DateTime fechainicio =
              DateTime.Parse(fi);
            // When ff is empty, the current time stands in as the end date for the checks below,
            // but the request itself is later saved with a null end date.
            DateTime fechatermino = System.DateTime.Now;
            if (ff!="")
                fechatermino = DateTime.Parse(ff);
           
            
           

            var categoriaseleccionada = new Plazas_ctCategoria();

            Kardex_SolicitudEvaluaciones datosaspirante = new Kardex_SolicitudEvaluaciones();

            // The evaluation row is loaded only for a positive id. Otherwise the empty instance
            // created above stays, and the branches that read it also test idkardexeval first.
            if (idkardexeval > 0)
            {
               datosaspirante = db.Kardex_SolicitudEvaluaciones.Find(idkardexeval);
            }

            // Include loads the relation in the same query so the DOCENTE test below can read it.
            // A Contains test means any relation text containing "DOCENTE" triggers the schedule
            // check.
            categoriaseleccionada = db.Plazas_ctCategoria.Include(a => a.Convenios_stRelacionConvenioLaboral).Where(z => z.IdCategoria == idc).FirstOrDefault();
            if (categoriaseleccionada.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("DOCENTE"))
            {
                if (!ValidaHorario(id, idce)) {
                    r.Messsage = "Se ha elegido una categoría DOCENTE, para continuar primero asigne un horario al trabajador seleccionado, a traves del sistema ARIES ";
                    return r;
                }
            }
            // Type 5 is exempt from the start-before-end rule in every method of this class that
            // checks it.
            if (fechainicio >= fechatermino && idts != 5)
            {


                r.Messsage = "La fecha de inicio no puede ser igual o mayor a la de término del contrato";
                return r;
            }




            int idccat = 0;
            traslape = lp.HayTraslapeContratosHistorial(id, fechainicio,   fechatermino,   idts);

            if (traslape)

            {
                r.IsValid = false;

                r.Messsage = "No se puede agregar la solicitud porque existe traslape  de fechas con CONTRATOS Anteriores ";
                return r;
            }





            var datossuplente = db.vwDatosAspirantesTrabajadores.Where(z => z.IdKardex == id).FirstOrDefault();
            
            // This check applies only to type 7 without an evaluation. It compares the relation
            // texts for exact equality, so a category with the same relation as the candidate's
            // current one is refused.
            if (idkardexeval == 0 && idts == 7)
            {
                if (categoriaseleccionada.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral == datossuplente.RelacionConvenioLaboral)
                {
                    r.Messsage = "Ha elegido un categoria de la misma relacion laboral que tiene el candidato " +
                                    datossuplente.RelacionConvenioLaboral +", revise su información";
                    return r;
                }
            }


            idks = datossuplente.IdKardex;
            // Any request where this worker is the substitute and EsAtendida is false blocks a new
            // commission, whatever its cycle or dates.
            var solicitudpendiente=db.Nomina_SuplenciasSolicitudes.Where(x => x.IdKardexSuplente == idks && x.EsAtendida == false).ToList();
            if (solicitudpendiente.Count > 0)
            {
                r.Messsage = "No se puede agregar la comisión porque existe una solicitud para el trabajador que no ha sido atendida";
                return r;
            }
            // .Value requires the worker to have a current category assignment in the view. A null
            // here throws InvalidOperationException, and this code sits outside the try block.
            idccat = datossuplente.IdConvenioLaboralTrabajadorCategoria.Value;
            Kardex_ctDatosPersonales datossuplenteimpresion;
            datossuplenteimpresion = db.Kardex_ctDatosPersonales.Find(idks);

            // This overlap check is keyed by both the worker's kardex and the assignment, unlike
            // the contract-history check above, which uses only the kardex.
            traslape = lp.HayTraslapeComision(idks, idccat, fechainicio, fechatermino, idts);
            if (traslape)
            {
                r.Messsage = "No se puede agregar la comisión porque existe traslape de fechas";
                return r;
            }




            Nomina_SuplenciasSolicitudes datossolicitud = new Nomina_SuplenciasSolicitudes();

            datossolicitud.IdKardexSuplente = idks;
            if (idkardexeval> 0)
            {
                // The substituted worker is reached by walking from the assignment the evaluation
                // covers up to the worker's personal record.
                datossolicitud.IdKardexSuplido = datosaspirante.Convenios_stConvenioLaboralTrabajadorCategoria1.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.IdKardex;
            // The licence must be ACTIVA, belong to the covered assignment, and have an Incidencia
            // text equal to the evaluation's substitution-type text. Without such a licence,
            // nothing is saved.
            var licenciatrabajador=db.vwLicenciasTrabajadores.Where(a => a.IdConvenioLaboralTrabajadorCategoria == datosaspirante.IdConvenioLaboralTrabajadorCategoriaaCubrir
                                                                       && a.Incidencia == datosaspirante.Nomina_SuplenciaTipo.TipoSuplencia
                                                                       && a.ESTATUS == "ACTIVA").FirstOrDefault();
                if (licenciatrabajador != null)
                    datossolicitud.IdIncidenciaTrabajador = licenciatrabajador.IdIncidenciaTrabajador;
                else
                {
                    r.Messsage = "No se encuentra una comisión activa para el personal de base, revise su información";
                    return r;
                }
                
            }
            else
            {
                // With no evaluation there is no other worker, so the substitute is stored as the
                // substituted worker too and no licence is linked.
                datossolicitud.IdKardexSuplido = idks;
                datossolicitud.IdIncidenciaTrabajador = null;
            }
            
            datossolicitud.CicloEscolar = idce;
            datossolicitud.FechaInicio = fechainicio;
            // An empty ff is saved as a null end date, so the request is open-ended even though
            // the checks used the current time.
            if (ff!="")
                datossolicitud.FechaTermino =  fechatermino;
            else
                datossolicitud.FechaTermino =   null;
            datossolicitud.FechaSolicitud = System.DateTime.Now;
            datossolicitud.FolioOficio = fol;
            // Type 6 stores idc cast to short. Other types store the id of the category loaded
            // from idc, which is the same number whenever that lookup succeeded.
            if (idts == 6)
                datossolicitud.IdCategoria = (short)idc;
            else
                datossolicitud.IdCategoria = categoriaseleccionada.IdCategoria;
            datossolicitud.IdConvenioLaboralTrabajadorCategoriaRegistro =
                 Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
            datossolicitud.IdEstructuraOrganica = (short)ideo;
            // The physical structure is set only when ideof is neither null nor empty. Otherwise
            // the property keeps its default.
            if (ideof != null)
                if (ideof != "")
                    datossolicitud.IdEstructuraOrganicaFisica = ConvertToInt.ConvertToInt16(ideof);
            datossolicitud.IdTipoSuplencia = idts;
            datossolicitud.EsCotejada = true;
            datossolicitud.IdConvenioLaboralTrabajadorCategoriaCotejo = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
            datossolicitud.FechaRevision = System.DateTime.Now;
            try
            {
                TransactionOptions transactionOptions = new TransactionOptions();
                transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                // The insert and the evaluation status change share the scope. Complete is called
                // only after both succeed, and an exception from either skips it, so disposing the
                // scope undoes the insert.
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.RequiresNew, transactionOptions))
                {
                    db.Entry(datossolicitud).State = System.Data.Entity.EntityState.Added;
                    db.SaveChanges();
                    if (idkardexeval > 0)
                    {
                        CambiaEstatusSolicitud(idkardexeval, EstutusContratosEnum.ENESPERADECONTRATO);
                    }
                   
                    ts.Complete();
                }
                    // These lines run only after the using block has disposed the committed scope.
                    r.IsValid = true;
                    r.Messsage = "Ha generado una solicitud de comisión para: " +
                datossuplenteimpresion.Nombre + " " + datossuplenteimpresion.ApellidoPaterno;
                    return r;
            }
            catch (Exception e)
            {
                var mysql = ExceptionExtensions.GetOriginalException(e).Message;
                // A database message containing "UK_", such as the name of a unique constraint, is
                // reported as a duplicate request. Any other message is passed through as it is.
                if (mysql.IndexOf("UK_") > -1)
                {
                    r.Messsage = "Ya existe una solicitud con los datos proporcionados, revise su información";
                    return r;
                }
                r.Messsage = mysql;
                return r;
            }
        }

        /// <summary>
        /// Creates a contract request for worker id to cover the licence or permission idin. The
        /// licence holder is always recorded as the substituted worker, and the request is linked
        /// to the licence. The request's dates must fall inside the licence's dates unless idts is
        /// 5, and a DOCENTE category needs a schedule for the cycle.
        /// </summary>
        public Resultados GuardarSolicitud(int idin, int id, int idts, string fol, int ideo, int idc, string fi, string ff,string idce, string ideof=null,int idkardexeval=0)
        {
            Resultados r = new Resultados();
            bdNovaEntities db = new bdNovaEntities();
            DateTime fechainicio =
                DateTime.Parse(fi);
            DateTime fechatermino = System.DateTime.Now;
            if (ff != "")
                fechatermino = DateTime.Parse(ff);

            // The licence row is required on every path: its dates and holder are read below
            // without a null test.
            var datosescalafon = db.IncidenciaPermiso_stIncidenciaTrabajador.Find(idin);
            var categoriaseleccionada = new Plazas_ctCategoria();
            // For type 5 without an evaluation, the structure and category come from the licence
            // holder's post and override the ideo and idc arguments.
            if (idts == 5 && idkardexeval==0)
            {
                ideo = (short)datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.IdEstructuraOrganica;
                categoriaseleccionada = db.Plazas_ctCategoria.Find(datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.IdCategoria);
                idc = categoriaseleccionada.IdCategoria;
            }
            else
            {
                categoriaseleccionada = db.Plazas_ctCategoria.Find(idc);
            }
            if (categoriaseleccionada.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("DOCENTE"))
            {
                if (!ValidaHorario(id, idce))
                {
                    r.Messsage = "Se ha elegido una categoría DOCENTE, para continuar primero asigne un horario al trabajador seleccionado, a traves del sistema ARIES ";
                    return r;
                }
            }


            // The dates are checked in order: start before end, then start not before the licence
            // start, then end not after the licence end when ff was given. For a licence running
            // from the 1st to the 30th, a request from the 5th to the 31st passes the first two
            // tests and is refused by the third.
            if (fechainicio >= fechatermino && idts!=5)
            {


                r.Messsage = "La fecha de inicio no puede ser igual o mayor a la de término del contrato";
                return r;
            }
            else if(fechainicio<datosescalafon.FechaInicio && idts != 5)
            {
                r.Messsage = "La fecha de inicio de la propuesta no puede ser menor a la de inicio del permiso y/o licencia";
                return r;
            }
            if (ff != "")
            {
                if (fechatermino > datosescalafon.FechaTermino && idts != 5)
                {
                    r.Messsage = "La fecha de termino de la propuesta no puede ser mayor a la de término del permiso y/o licencia";
                    return r;
                }
            }
            
            int  idkta = 0;
            // The substituted worker is the worker behind the licence's category assignment.
            idkta = datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;
            Kardex_ctDatosPersonales datosimpresion;
            // The substitute's personal record is used only for the success message.
            datosimpresion = db.Kardex_ctDatosPersonales.Find(id);

            LicenciasPermisos lp = new LicenciasPermisos();
            Boolean traslape = false;
            
           traslape=lp.HayTraslapeContratosHistorial( id, fechainicio,   fechatermino,  idts);
            
            if (traslape)

            {
                r.IsValid = false;

                r.Messsage = "No se puede agregar la solicitud porque existe traslape  de fechas con CONTRATOS Anteriores ";
                return r;
            }



            Nomina_SuplenciasSolicitudes datossolicitud = new Nomina_SuplenciasSolicitudes();

            datossolicitud.IdKardexSuplente = id;
            datossolicitud.IdKardexSuplido = idkta;
            datossolicitud.CicloEscolar = idce;
            datossolicitud.FechaInicio = fechainicio;
            if (ff!="")
                datossolicitud.FechaTermino = fechatermino;
            else
                datossolicitud.FechaTermino = null;
            datossolicitud.FechaSolicitud = System.DateTime.Now;
            datossolicitud.FolioOficio = fol;
            datossolicitud.IdCategoria = (short)idc;
            datossolicitud.IdConvenioLaboralTrabajadorCategoriaRegistro =
                 Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
            datossolicitud.IdEstructuraOrganica = (short)ideo;
            if (ideof != null)
                if (ideof != "")
                    datossolicitud.IdEstructuraOrganicaFisica = ConvertToInt.ConvertToInt16(ideof);
            datossolicitud.IdTipoSuplencia = idts;
            // The request is tied to the licence it covers.
            datossolicitud.IdIncidenciaTrabajador = idin;

            // Only categories whose relation text contains ADMINISTRATIVO are marked collated,
            // with the current user and time, at creation. Other requests are saved without these
            // fields set here.
            if (categoriaseleccionada.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("ADMINISTRATIVO"))
            {
                datossolicitud.EsCotejada = true;
                datossolicitud.IdConvenioLaboralTrabajadorCategoriaCotejo = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
                datossolicitud.FechaRevision = System.DateTime.Now;
            }
            try
            {
                TransactionOptions transactionOptions = new TransactionOptions();
                transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.RequiresNew, transactionOptions))
                {
                    // The evaluation id is set before the insert so it is stored in the same
                    // INSERT.
                    if(idkardexeval>0)
                    {
                  
                        datossolicitud.IdKardexSolicitudEvaluacion = idkardexeval;
                        
                    }
                    db.Entry(datossolicitud).State = System.Data.Entity.EntityState.Added;
                    db.SaveChanges();
                    if (idkardexeval > 0)
                    {
                       
                       

                        CambiaEstatusSolicitud(idkardexeval, EstutusContratosEnum.ENESPERADECONTRATO);
                    }
                    ts.Complete();
                }
                r.IsValid = true;
                r.Messsage = "Ha generado una solicitud de contratación para: " +
               datosimpresion.Nombre + " " + datosimpresion.ApellidoPaterno;
                return r;
            }
            catch (Exception e)
            {
                var mysql = ExceptionExtensions.GetOriginalException(e).Message;
                if (mysql.IndexOf("UK_") > -1)
                {
                    r.Messsage = "Ya existe una solicitud con los datos proporcionados, revise su información";
                    return r;
                }
                r.Messsage = mysql;
                return r;
            }
        }
        /// <summary>
        /// Creates an incorporation request with no covered licence. ofsin and obs are stored as
        /// OficioReferencia and ObservacionFinal. Unlike the other methods, ff is trimmed before
        /// its emptiness test, so an end date made only of spaces counts as absent.
        /// </summary>
        public Resultados GuardarIncorporacion(int id, int idts, string fol, int ideo, int idc, string fi, string ff, string idce,
            string ofsin, string obs, string ideof = null,int idkardexeval=0)
        {

            bdNovaEntities db = new bdNovaEntities();
            Resultados r = new Resultados();
            DateTime fechainicio =
                DateTime.Parse(fi);
            // With an empty ff, fechatermino stays at default(DateTime), midnight of 1 January of
            // year 1, and that value is what HayTraslapeContratosHistorial receives.
            DateTime fechatermino = new DateTime();
            if(ff.Trim()!="")
                fechatermino = DateTime.Parse(ff);
            // The category is found by idc, and its IdCategoria is what the request stores.
            var  categoriaseleccionada = db.Plazas_ctCategoria.Find(idc);

            LicenciasPermisos lp = new LicenciasPermisos();

            Boolean traslape = lp.HayTraslapeContratosHistorial(id, fechainicio, fechatermino, idts);

            


            if (traslape)

            {
                r.IsValid = false;

                r.Messsage = "No se puede agregar la solicitud porque existe traslape  de fechas con CONTRATOS Anteriores ";
                return r;
            }

            if (categoriaseleccionada.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral.Contains("DOCENTE"))
            {
                if (!ValidaHorario(id, idce))
                {
                    r.IsValid = false;
                    r.Messsage = "Se ha elegido una categoría DOCENTE, para continuar primero asigne un horario al trabajador seleccionado para el ciclo escolar "+idce+", a traves del sistema ARIES ";
                    return r;
                }
            }
            // The start-before-end rule applies only when an end date was given, since there is no
            // fallback end date here.
            if (ff.Trim() != "")
                if (fechainicio >= fechatermino)
                {


                    r.Messsage = "La fecha de inicio no puede ser igual o mayor a la de término del contrato";
                    return r;
                }
            // One attended request of this worker as substitute in the same cycle is compared. If
            // it ends on or after the new start, the incorporation is refused.
            var sp=  db.Nomina_SuplenciasSolicitudes.Where(x => x.IdKardexSuplente == id && x.CicloEscolar == idce && x.EsAtendida==true).FirstOrDefault();
            if (sp != null)
            {
                if (sp.FechaTermino >= fechainicio)
                {
                    r.Messsage = "Ya existe una solicitud que finaliza" + sp.FechaTermino +
                        " para " + sp.Kardex_ctDatosPersonales1.Nombre + " " + sp.Kardex_ctDatosPersonales1.ApellidoPaterno +
                        " " + sp.Kardex_ctDatosPersonales1.ApellidoMaterno + " para el ciclo escolar: " + idce +
                        " verifique su información.";
                    return r;
                }
            }

           var datosimpresion =  db.Kardex_ctDatosPersonales.Find(id);           

            Nomina_SuplenciasSolicitudes datossolicitud = new Nomina_SuplenciasSolicitudes();

            datossolicitud.IdKardexSuplente = id;
            // Type 6 records the worker as substituting for himself. Every other type has no
            // substituted worker.
            if (idts == 6)
            {
                datossolicitud.IdKardexSuplido = id;
            }
            else {
                datossolicitud.IdKardexSuplido = null;
            }
            
            // Only the empty string skips this assignment.
            if (ideof != "")
                datossolicitud.IdEstructuraOrganicaFisica = ConvertToInt.ConvertToInt16(ideof);
            datossolicitud.CicloEscolar = idce;
            datossolicitud.FechaInicio = fechainicio;
            if (ff.Trim()!="")
                datossolicitud.FechaTermino = fechatermino;
            else
                datossolicitud.FechaTermino = null;
            datossolicitud.FechaSolicitud = System.DateTime.Now;
            datossolicitud.FolioOficio = fol;
            datossolicitud.IdCategoria = (short)categoriaseleccionada.IdCategoria;
            datossolicitud.IdConvenioLaboralTrabajadorCategoriaRegistro =
                 Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
            datossolicitud.IdEstructuraOrganica = (short)ideo;
            datossolicitud.IdIncidenciaTrabajador = null;
            datossolicitud.IdTipoSuplencia = idts;
            datossolicitud.IdIncidenciaTrabajador = null;
            datossolicitud.OficioReferencia = ofsin;
            datossolicitud.ObservacionFinal = obs;

            datossolicitud.EsCotejada = true;
            datossolicitud.IdConvenioLaboralTrabajadorCategoriaCotejo = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
            datossolicitud.FechaRevision = System.DateTime.Now;

            try
            {
                TransactionOptions transactionOptions = new TransactionOptions();
                transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.RequiresNew, transactionOptions))
                {
                    if (idkardexeval > 0)
                    {
                     
                        datossolicitud.IdKardexSolicitudEvaluacion = idkardexeval;
                    }
                    db.Entry(datossolicitud).State = System.Data.Entity.EntityState.Added;
                    db.SaveChanges();
                    if (idkardexeval > 0)
                    {
                        CambiaEstatusSolicitud(idkardexeval, EstutusContratosEnum.ENESPERADECONTRATO);
                    }
                    ts.Complete();
                }
                // This method has a single return after the try/catch, so both outcomes pass
                // through it.
                r.IsValid = true;
                r.Messsage = "Ha generado una solicitud de contratación para: " +
                    datosimpresion.Nombre + " " + datosimpresion.ApellidoPaterno;

            }
            catch (Exception e)
            {
                var mysql = ExceptionExtensions.GetOriginalException(e).Message;
                if (mysql.IndexOf("UK_") > -1)
                    r.Messsage = "Ya existe una solicitud con los datos proporcionados, revise su información";
                else
                    r.Messsage = mysql;
            }
            return r;
        }

        /// <summary>
        /// Creates a request for a substitute to cover licence idin, with type 11 treated
        /// separately. The request must fall inside the licence's dates, which the condition
        /// further down checks. The substitute must differ from the licence holder unless the type
        /// is 11, must have no unattended request, and must pass the contract, licence and
        /// commission overlap checks. For type 7, the two workers' labour relations must differ. A
        /// schedule is required when the covered worker's relation is DOCENTE and the type is not
        /// 11. Category and structure come from the licence holder's post, from the arguments for
        /// type 11, or from the substitute's own post for type 7.
        /// </summary>
        public Resultados GuardarSolicitudLicencia(int idin, int id, int idts, string fol, int ideo, int idc, string fi, string ff, string idce, string ideof=null,int idkardexeval=0)
        {
          
           

            int idks;
            Resultados r = new Resultados();
            bdNovaEntities db = new bdNovaEntities();
            Boolean traslape = false;
           
            LicenciasPermisos lp = new LicenciasPermisos();
            var categoriaseleccionada = new Plazas_ctCategoria();
          categoriaseleccionada=  db.Plazas_ctCategoria.Find(idc);
            // The request type's TipoSuplencia text is later matched against the incidence catalog
            // to pick the incidence type.
            Nomina_SuplenciaTipo tipoIncidencia = db.Nomina_SuplenciaTipo.Where(z => z.IdTipoSuplencia == idts).FirstOrDefault();
            DateTime fechainicio =
                DateTime.Parse(fi);
            DateTime fechatermino =System.DateTime.Now;
            if (ff != "")
                fechatermino =  DateTime.Parse(ff);
            
            // Include loads the path from the licence to the holder's worker record in the same
            // query.
            var datosescalafon = db.IncidenciaPermiso_stIncidenciaTrabajador.Include(s=>s.Convenios_stConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador).Where(z => z.IdIncidenciaTrabajador == idin).FirstOrDefault();
           
            if (fechainicio >= fechatermino && idts!=5)
            {


                r.Messsage = "La fecha de inicio no puede ser igual o mayor a la de término de la solicitud";
                return r;
            }
            // Every branch of this condition also includes a bare "fechatermino >
            // datosescalafon.FechaTermino" or "fechainicio < datosescalafon.FechaInicio", so the
            // whole test reduces to: reject when the request starts before the leave starts or
            // ends after the leave ends. When the leave has no end date, the comparison with
            // null is false and only the start date is checked.
            if (fechainicio < datosescalafon.FechaInicio && (fechatermino > datosescalafon.FechaTermino|| datosescalafon.FechaTermino ==  null) || fechainicio < datosescalafon.FechaInicio && (fechatermino > datosescalafon.FechaTermino || datosescalafon.FechaTermino == null) || fechainicio < datosescalafon.FechaInicio && fechatermino < datosescalafon.FechaTermino || fechainicio < datosescalafon.FechaInicio && datosescalafon.FechaTermino == null || fechatermino > datosescalafon.FechaTermino || fechainicio < datosescalafon.FechaInicio)
            {
                r.Messsage = "El periodo de fechas de la solicitud está fuera del periodo de la licencia";
                return r;

            }
            // An id of 0 means the licence holder is the substitute. Combined with the next test,
            // this works only for type 11: for any other type the holder would then equal id and
            // be refused.
            if (id == 0)
                id = datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;
            if (idts != 11)
               if (datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex == id)
            {
                r.Messsage = "No es posible realizar una solicitud cuyo suplente es el mismo trabajador";
                return r;
            }

            traslape = lp.HayTraslapeContratosHistorial(id, fechainicio, fechatermino, idts);
            if (traslape)

            {
                r.IsValid = false;

                r.Messsage = "No se puede agregar la solicitud porque existe traslape  de fechas con CONTRATOS Anteriores ";
                return r;
            }
            
            var datossuplenteseleccionado = db.vwDatosAspirantesTrabajadores.Where(z => z.IdKardex == id).FirstOrDefault();
            idks = datossuplenteseleccionado.IdKardex;
            // Any unattended request where this worker substitutes blocks the new one.
            var solicitudpendiente = db.Nomina_SuplenciasSolicitudes.Where(x => x.IdKardexSuplente == idks && x.EsAtendida == false).ToList();
            if (solicitudpendiente.Count > 0)
            {
                r.Messsage = "No se puede la solicitud porque existe una solicitud  que no ha sido atendida";
                return r;
            }
            // The covered worker's view row supplies the relation tests below and the kardex for
            // the licence-overlap check.
            var datostrabajadorsuplido = db.vwDatosAspirantesTrabajadores.Where(x => x.IdKardex == datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex).FirstOrDefault();

            if (idts == 7)
            {
                // RelacionLaboral is compared for exact equality, and the message shows both
                // values.
                if (datossuplenteseleccionado.RelacionLaboral == datostrabajadorsuplido.RelacionLaboral)
                {
                    r.Messsage = "No se puede generar la solicitud porque la relación-conveniolaboral del trabajador suplente ("+ datossuplenteseleccionado.RelacionLaboral + ") es igual al del trabajador suplido ("+ datostrabajadorsuplido.RelacionLaboral + ")";
                    return r;
                }
            }
            // The schedule requirement depends on the covered worker's relation rather than on a
            // chosen category, and it is skipped for type 11.
            if (datostrabajadorsuplido.RelacionConvenioLaboral.Contains("DOCENTE") && idts != 11)
            {
                if (!ValidaHorario(id, idce))
                {
                    r.Messsage = "Se ha elegido una categoría DOCENTE, para continuar primero asigne un horario al trabajador seleccionado, a traves del sistema ARIES ";
                    return r;
                }
            }

            // This overlap check runs against the covered worker's licences, not the substitute's.
            traslape = lp.HayTraslapeLicencia(datostrabajadorsuplido.IdKardex, fechainicio, fechatermino, idts);
            if (traslape)
            {
                r.Messsage = "No se puede agregar la solicitud porque existe traslape  de fechas con otra solicitud no atendida";
                return r;
            }

            int idccat = 0;
            idccat = datossuplenteseleccionado.IdConvenioLaboralTrabajadorCategoria.Value;
            Kardex_ctDatosPersonales datossuplenteimpresion;
            datossuplenteimpresion = db.Kardex_ctDatosPersonales.Find(idks);
           
            // The incidence type whose Incidencia text equals the request type's text is used.
            // FirstOrDefault().IdTipoIncidencia throws when no catalog entry matches, outside the
            // try block.
            int motivositd =  db.Catalogos_ctTipoIncidencia.Where(x => x.Incidencia == tipoIncidencia.TipoSuplencia).FirstOrDefault().IdTipoIncidencia;

            // A closed, non-cancelled incidence for the substitute's assignment is built, starting
            // at the request start. It gets an end date only when ff was given.
            IncidenciaPermiso_stIncidenciaTrabajador datosincidencia = new IncidenciaPermiso_stIncidenciaTrabajador()
            {
                IdTipoIncidencia = (short)motivositd,
                EsCancelada = false,
                EsCerrada = true,
                FechaCreacion = System.DateTime.Now,
                FechaInicio = fechainicio,
                FechaTermino = null,
                IdConvenioLaboralTrabajadorCategoria = datossuplenteseleccionado.IdConvenioLaboralTrabajadorCategoria.Value,
                IdConvenioLaboralTrabajadorCategoriaRegistro = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria
            };
            if (ff != "")
                datosincidencia.FechaTermino = fechatermino;
            // This overlap result also sets the traslape value the transaction block tests later.
            traslape = lp.HayTraslapeComision(idks, idccat, fechainicio, fechatermino, idts);
            if (traslape && idts!=11)
            {
                r.Messsage = "No se puede agregar la incidencia y/o permiso porque existe traslape de fechas";
                return r;
            }


            
            Nomina_SuplenciasSolicitudes datossolicitud = new Nomina_SuplenciasSolicitudes();

            datossolicitud.IdKardexSuplente = idks;
            datossolicitud.IdKardexSuplido = datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;
            datossolicitud.CicloEscolar = idce;
            datossolicitud.FechaInicio = fechainicio;
            if (ff != "")
                datossolicitud.FechaTermino = fechatermino;
            else
                datossolicitud.FechaTermino = null;
            datossolicitud.FechaSolicitud = System.DateTime.Now;
            datossolicitud.FolioOficio = fol;
            datossolicitud.IdConvenioLaboralTrabajadorCategoriaRegistro =
                 Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
            // Types other than 7 and 11 take the category and assigned structure of the licence
            // holder's distributed post, and the holder assignment's own structure as the physical
            // one. Type 11 takes the arguments. Type 7 takes the substitute's own current post.
            if (idts != 11 && idts != 7)
            {
                datossolicitud.IdCategoria = datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria;
                datossolicitud.IdEstructuraOrganica = datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.IdEstructuraOrganica;
                datossolicitud.IdEstructuraOrganicaFisica = datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.IdEstructuraOrganica;
            }else if (idts == 11)
            {
                datossolicitud.IdCategoria = (short)idc;
                datossolicitud.IdEstructuraOrganica =  (short)ideo;
                if (ideof != "")
                   datossolicitud.IdEstructuraOrganicaFisica = ConvertToInt.ConvertToInt16(ideof);
            }
            else
            {
                datossolicitud.IdCategoria = datossuplenteseleccionado.IdCategoria;
                datossolicitud.IdEstructuraOrganica = datossuplenteseleccionado.IdEstructuraOrganica.Value;
                datossolicitud.IdEstructuraOrganicaFisica = datossuplenteseleccionado.IdEstructuraOrganicaFisica;
            }
            datossolicitud.IdTipoSuplencia = idts;
            datossolicitud.IdIncidenciaTrabajador = null;
            datossolicitud.EsCotejada = true;
            datossolicitud.IdConvenioLaboralTrabajadorCategoriaCotejo = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
            datossolicitud.FechaRevision = System.DateTime.Now;
           
            // When another request already references this licence, the new one is attached to it
            // through IdSuplenciaSolicitudPadre. When several exist, FirstOrDefault picks one
            // without a defined order.
            var sr = db.Nomina_SuplenciasSolicitudes.Where(z => z.IdIncidenciaTrabajador == datosescalafon.IdIncidenciaTrabajador).FirstOrDefault();
            if (sr != null)
                datossolicitud.IdSuplenciaSolicitudPadre = sr.IdSuplenciaSolicitud;
            try
            {
                TransactionOptions transactionOptions = new TransactionOptions();
                transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.RequiresNew, transactionOptions))
                {
                    if (traslape && idts!=11)
                    {
                        db.Entry(datosincidencia).State = System.Data.Entity.EntityState.Added;
                        db.SaveChanges();
                        if (idts != 7)
                            datossolicitud.IdIncidenciaTrabajador = datosincidencia.IdIncidenciaTrabajador;
                    }
                    else
                    {
                        // The request is linked to the licence being covered.
                        datossolicitud.IdIncidenciaTrabajador = datosescalafon.IdIncidenciaTrabajador;
                    }
                    if (idkardexeval > 0)
                    {
                     
                        datossolicitud.IdKardexSolicitudEvaluacion = idkardexeval;
                    }
                    db.Entry(datossolicitud).State = System.Data.Entity.EntityState.Added;
                    db.SaveChanges();
                    // The status change runs after the insert and before Complete, so a failure
                    // there also discards the request.
                    if (idkardexeval > 0)
                    {
                        CambiaEstatusSolicitud(idkardexeval, EstutusContratosEnum.ENESPERADECONTRATO);
                    }
                    r.IsValid = true;
                    r.Messsage = "Ha generado una solicitud de escalafón para: " +
                        datossuplenteimpresion.Nombre + " " + datossuplenteimpresion.ApellidoPaterno;
                    // The scope is completed before returning from inside the using block.
                    ts.Complete();
                    return r;
                }
            }
            catch (Exception e)
            {
                var mysql = ExceptionExtensions.GetOriginalException(e).Message;
                if (mysql.IndexOf("UK_") > -1)
                {
                    r.Messsage = "Ya existe una solicitud con los datos proporcionados, revise su información";
                    return r;
                }
                r.Messsage = mysql;
                return r;
            }

        }



        /// <summary>
        /// Creates an escalafón request for worker id, optionally tied to licence idin and to
        /// evaluation idkardexeval. Unlike the other methods, idkardexeval comes before ideof here,
        /// and folref is stored as OficioReferencia when given. The category and structures come
        /// from a branch chosen by type, evaluation, licence and the substitute's status. Type 8
        /// with a DOCENTE substitute is also attended at once, moving the substitute's assignment
        /// and writing a Convenios_SuplenciasControl row.
        /// </summary>
        public Resultados GuardarSolicitudEscalafon(int idin, int id, int idts, string fol, int ideo, int idc, string fi, string ff, string idce,
                                                    int idkardexeval=0,string ideof=null,string folref=null)
        {
            Nomina_SuplenciasSolicitudes datossolicitud = new Nomina_SuplenciasSolicitudes();
            Resultados r = new Resultados();
            bdNovaEntities db = new bdNovaEntities();
            Boolean traslape = false;
            LicenciasPermisos lp = new LicenciasPermisos();
            DateTime fechainicio =
                DateTime.Parse(fi);
            DateTime fechatermino = System.DateTime.Now;
            IncidenciaPermiso_stIncidenciaTrabajador datosescalafon = null;
            if (ff != "")
                fechatermino = DateTime.Parse(ff);
            // The licence is loaded whenever there is no evaluation or idin is positive, and its
            // holder may not be the substitute. With an evaluation and idin 0, datosescalafon
            // stays null and the licence checks further down are skipped.
            if (idkardexeval == 0 || idin> 0)
            {
                 datosescalafon = db.IncidenciaPermiso_stIncidenciaTrabajador.Where(z => z.IdIncidenciaTrabajador == idin).FirstOrDefault();
                if (datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex == id)
                {
                    r.IsValid = false;
                    r.Messsage = "No es posible realizar una solicitud cuyo suplente es el mismo trabajador";
                    return r;

                }
            }
           
            Kardex_SolicitudEvaluaciones datossuplenteeval = new Kardex_SolicitudEvaluaciones();

            // For an evaluation, the schedule check applies when the evaluation's category has a
            // relation exactly equal to "DOCENTE", and never for type 18.
            if (idkardexeval > 0)
            {
                datossuplenteeval = db.Kardex_SolicitudEvaluaciones.Find(idkardexeval);
                vwDatosAspirantesTrabajadores datosTrabajadores = db.vwDatosAspirantesTrabajadores.Where(
                       
                      

                        a => a.IdKardex == datossuplenteeval.IdKardexCandidato
                ).FirstOrDefault();
                if (datossuplenteeval.Plazas_ctCategoria.Convenios_stRelacionConvenioLaboral.Catalogos_ctRelacionLaboral.RelacionLaboral ==
                    "DOCENTE" && idts!=18)
                {
                    if (!ValidaHorario(id, idce))
                    {
                        r.IsValid = false;
                        r.Messsage = "Se ha elegido una categoría DOCENTE, para continuar primero asigne un horario al trabajador seleccionado, a traves del sistema ARIES ";
                        return r;
                    }
                }

            }
            else
            {
                vwDatosAspirantesTrabajadores datosTrabajadores;
                // Type 17 accepts the worker only through a view row carrying that specific
                // licence. Other types need a row whose RestringirMenu is null, so a worker under
                // a restricting incidence finds no row and is refused below.
                if (idts == 17)
                {
                    datosTrabajadores = db.vwDatosAspirantesTrabajadores.Where(
                        z => z.IdKardex == id && z.Incidencia == "LICENCIA SIN GOCE DE SUELDO POR CAMBIO DE NOMINA"
                    ).FirstOrDefault();
                }
                else {
                    datosTrabajadores = db.vwDatosAspirantesTrabajadores.Where(
                        z => z.IdKardex == id && z.RestringirMenu == null
                    ).FirstOrDefault();
                }
                


                // A missing row stops every type except 17. For type 17, a missing row only skips
                // the schedule check.
                if (datosTrabajadores == null && !(idts==17))
                {
                    r.IsValid = false;
                    r.Messsage = "Se ha elegido a un trabajdor con alguna comisión, incapacidad o licencia, revise su información";
                    return r;
                }
                // Here the schedule is required when the worker's relation text contains DOCENTE,
                // except for type 18.
                if(datosTrabajadores!=null)
                if (datosTrabajadores.RelacionConvenioLaboral != null && idts != 18)
                    if (datosTrabajadores.RelacionConvenioLaboral.Contains("DOCENTE"))
                    {
                        if (!ValidaHorario(id, idce))
                        {
                            r.IsValid = false;
                            r.Messsage = "Se ha elegido una categoría DOCENTE, para continuar primero asigne un horario al trabajador seleccionado, a traves del sistema ARIES ";
                            return r;
                        }
                    }
            }


            if (fechainicio >= fechatermino && idts != 5)
            {
                r.IsValid = false;
                r.Messsage = "La fecha de inicio no puede ser igual o mayor a la de término del contrato";
                return r;
                 
            }
            if (datosescalafon != null)
            {
                // As written, the request is rejected if it starts before the leave or ends after
                // it. When the leave has no end date, only the start date is checked.
                if (fechainicio < datosescalafon.FechaInicio && (fechatermino > datosescalafon.FechaTermino || datosescalafon.FechaTermino == null) || fechainicio < datosescalafon.FechaInicio && (fechatermino > datosescalafon.FechaTermino || datosescalafon.FechaTermino == null) || fechainicio < datosescalafon.FechaInicio && fechatermino < datosescalafon.FechaTermino || fechainicio < datosescalafon.FechaInicio && datosescalafon.FechaTermino == null || fechatermino > datosescalafon.FechaTermino || fechainicio < datosescalafon.FechaInicio)
                {
                    r.IsValid = false;
                    r.Messsage = "El periodo de fechas de la solicitud está fuera del periodo de la licencia";
                    return r;

                }
            }
            int idccat = 0;
            int idks;

            
            traslape = lp.HayTraslapeContratosHistorial(id,fechainicio,fechatermino,idts);
            if (traslape)

            {
                r.IsValid = false;    
                r.Messsage = "No se puede agregar la solicitud porque existe traslape  de fechas con CONTRATOS Anteriores ";
                return r;
            }


          
            // The substitute's view row is read without a RestringirMenu filter and supplies the
            // pending, contract-end and commission checks and the later branches.
            var datossuplente = db.vwDatosAspirantesTrabajadores.Where(z=>z.IdKardex==id).FirstOrDefault();
            idks = datossuplente.IdKardex;
            var solicitudpendiente = db.Nomina_SuplenciasSolicitudes.Where(x => x.IdKardexSuplente == idks && x.EsAtendida == false).ToList();
            if (solicitudpendiente.Count > 0)
            {
                r.IsValid = false;
                r.Messsage = "No se puede agregar el escalafón porque existe una solicitud  que no ha sido atendida";
                return r;

            }
            // A current contract of the substitute that ends on or after the requested start
            // refuses the request. A null end date skips the test.
            if (datossuplente.FechaTermino != null)
                if (datossuplente.FechaTermino >= fechainicio)
                {
                    r.IsValid = false;
                    r.Messsage =string.Format( "El aspirante: {0} {1} tiene un contrato qeu termina : {2} cuya fecha es mayo= igual a la fecha de incio {3}",datossuplente.Nombre,datossuplente.ApellidoPaterno,datossuplente.FechaTermino,fechainicio);
                    return r;
                }
            

            // idccat stays 0 when the substitute has no assignment, and that 0 is what the
            // commission-overlap check receives.
            if (datossuplente.IdConvenioLaboralTrabajadorCategoria != null)
                idccat = datossuplente.IdConvenioLaboralTrabajadorCategoria.Value;
            Kardex_ctDatosPersonales datosimpresion;
            datosimpresion = db.Kardex_ctDatosPersonales.Find(idks);
            
            traslape = lp.HayTraslapeComision(idks, idccat, fechainicio, fechatermino, idts);
            if (traslape)
            {
                r.IsValid = false;
                r.Messsage = "No se puede agregar la incidencia y/o permiso porque existe traslape de fechas";
                return r;
               
            }


           
         

            datossolicitud.IdKardexSuplente = idks;

            // The substituted worker is the licence holder when there is no evaluation. With an
            // evaluation, it is whoever currently holds the assignment the evaluation covers. With
            // neither, IdKardexSuplido is left unset.
            if ( idkardexeval == 0 && datosescalafon != null)
            {
                datossolicitud.IdKardexSuplido = datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;
            }
            else if (idkardexeval > 0) {
               var trabajador = db.vwDatosAspirantesTrabajadores.Where(a => a.IdConvenioLaboralTrabajadorCategoria == datossuplenteeval.IdConvenioLaboralTrabajadorCategoriaaCubrir).FirstOrDefault();
                datossolicitud.IdKardexSuplido = trabajador.IdKardex;

            }

            datossolicitud.CicloEscolar = idce;
            datossolicitud.FechaInicio = fechainicio;
            if (ff != "")
                datossolicitud.FechaTermino = fechatermino;
            else
                datossolicitud.FechaTermino = null;
            datossolicitud.FechaSolicitud = System.DateTime.Now;
            datossolicitud.FolioOficio = fol;
            if(folref!=null)
            datossolicitud.OficioReferencia = folref;
            // This if is separate from the chain below, so for type 8 the evaluation branch can
            // still replace these values. For example, idts 8 with a positive idkardexeval ends up
            // with the evaluation's category and structures.
            if (idts==8)
            {
                datossolicitud.IdCategoria = datossuplente.IdCategoria;
                datossolicitud.IdEstructuraOrganica = datossuplente.IdEstructuraOrganica.Value;
                datossolicitud.IdEstructuraOrganicaFisica = datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.IdEstructuraOrganica;                
            }
            // Exactly one branch of this chain runs: type 18 uses the arguments, an evaluation
            // uses its aspirant category and structures, the licence path applies when both rows
            // exist, and the last branch covers the rest.
            if (idts  == 18)
            {
                datossolicitud.IdCategoria = (short)idc;
                datossolicitud.IdEstructuraOrganica = (short)ideo;
                if (ideof != "")
                    datossolicitud.IdEstructuraOrganicaFisica = ConvertToInt.ConvertToInt16(ideof);
            } else if (idkardexeval > 0)
            {
                datossolicitud.IdCategoria = datossuplenteeval.IdCategoriaAspirante;
                datossolicitud.IdEstructuraOrganica = datossuplenteeval.IdEstructuraOrganicaAdscripcion.Value;
                datossolicitud.IdEstructuraOrganicaFisica = datossuplenteeval.IdEstructuraOrganicaLaboraFisicamente;
                
            }else if (datosescalafon != null && datossuplente!=null )
            {   if ((idts==20 || idts==14 || idts==1) && (datossuplente.EstatusTrabajador =="ASPIRANTE"
                  || datossuplente.EstatusTrabajador == "BAJA")
                  ||(idts==20 && datossuplente.EstatusTrabajador =="ALTA")
                  || (idts == 20 && datossuplente.EstatusTrabajador == "BAJA")
                  ||(idts == 16 && datossuplente.EstatusTrabajador == "ASPIRANTE" && datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral == "BASE"))
                {
                    // An administrative licence post is mapped to the category with the same
                    // Categoria text under the CONTRATO convenio, matched only by that text and
                    // convenio.
                    if (datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Convenios_stRelacionConvenioLaboral.Catalogos_ctRelacionLaboral.RelacionLaboral == "ADMINISTRATIVO")
                    {
                       Plazas_ctCategoria categoriacontrato= db.Plazas_ctCategoria.Where(s => s.Categoria == datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria 
                                                                 && s.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral=="CONTRATO")
                                                    .FirstOrDefault();
                        if (categoriacontrato == null)
                        {
                            r.IsValid = false;
                            r.Messsage = "No se existe la categoria administrativa " + datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria
                                + " para contrato en este centro";
                            return r;
                            
                        }
                        datossolicitud.IdCategoria = categoriacontrato.IdCategoria;
                    }
                    else
                    {
                        Plazas_ctCategoria categoriacontratod = db.Plazas_ctCategoria.Where(s => s.Categoria =="PROF. SOLLEDOR I"
                                                                 && s.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral == "CONTRATO")
                                                    .FirstOrDefault();
                        if (categoriacontratod == null)
                        {
                            r.IsValid = false;
                            r.Messsage = "No se existe la categoria docente PROF. SOLLEDOR I para contrato en este centro";
                            return r;
                           
                        }
                        datossolicitud.IdCategoria = categoriacontratod.IdCategoria;
                    }
                }else  if (idts != 8 && !datossuplente.RelacionConvenioLaboral.Contains("DOCENTE"))
                {
                    datossolicitud.IdCategoria = datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria;
                }
                // The licence post's structures are copied under the same condition, so type 8 and
                // DOCENTE substitutes get no structure from this branch.
                if (idts != 8 && !datossuplente.RelacionConvenioLaboral.Contains("DOCENTE"))
                {
                    datossolicitud.IdEstructuraOrganica = datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.IdEstructuraOrganica;
                    datossolicitud.IdEstructuraOrganicaFisica = datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.IdEstructuraOrganica;
                }
            }
            else {
               // Runs when no earlier branch of the chain applied. For an administrative licence
               // post, type 17 takes its category, and types other than 8 take its assigned and
               // physical structures.
               if(datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Convenios_stRelacionConvenioLaboral.Catalogos_ctRelacionLaboral.RelacionLaboral == "ADMINISTRATIVO")
                {
                    if (idts == 17)
                    {
                        datossolicitud.IdCategoria = datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria;
                    }
                    if (idts!=8)
                    {
                        datossolicitud.IdEstructuraOrganica = datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.IdEstructuraOrganica;
                        datossolicitud.IdEstructuraOrganicaFisica = datosescalafon.Convenios_stConvenioLaboralTrabajadorCategoria.IdEstructuraOrganica;
                    }

                    
                }
            }
            
            datossolicitud.IdConvenioLaboralTrabajadorCategoriaRegistro =
                 Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
            datossolicitud.IdTipoSuplencia = idts;
            // An idin of 0 or less is stored as no linked licence.
            if (idin > 0)
                datossolicitud.IdIncidenciaTrabajador = idin;
            else
                datossolicitud.IdIncidenciaTrabajador = null;
            datossolicitud.EsCotejada = true;
            // Here the request is stamped with FechaAtencion at creation, while the other methods
            // stamp FechaRevision.
            datossolicitud.FechaAtencion = System.DateTime.Now;
            datossolicitud.IdConvenioLaboralTrabajadorCategoriaCotejo = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;

            // As in the licence method, an existing request for the same licence becomes the
            // parent of the new one.
            if (idin > 0)
            {
                var datossr = db.Nomina_SuplenciasSolicitudes.Where(z => z.IdIncidenciaTrabajador == datosescalafon.IdIncidenciaTrabajador).FirstOrDefault();
                if (datossr != null)
                    datossolicitud.IdSuplenciaSolicitudPadre = datossr.IdSuplenciaSolicitud;
            }
            try
            {
                TransactionOptions transactionOptions = new TransactionOptions();
                transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.RequiresNew, transactionOptions))
                {



                    if (idkardexeval > 0)
                    {
                       
                        datossolicitud.IdKardexSolicitudEvaluacion = idkardexeval;
                    }
                    var tipBaja = db.Nomina_SuplenciaTipo.Find(idts);
                    db.Entry(datossolicitud).State = System.Data.Entity.EntityState.Added;
                    // The first SaveChanges inserts the request so its key is available for the
                    // control row below.
                    db.SaveChanges();
                    // For type 8 with a DOCENTE substitute, the request is marked attended at
                    // once. These changes to the already-tracked request are written by the next
                    // SaveChanges together with the assignment update.
                    if (idts == 8 && datossuplente.RelacionConvenioLaboral.Contains("DOCENTE"))
                    {
                        datossolicitud.EsAtendida = true;
                        datossolicitud.FechaAtencion = System.DateTime.Now;
                        datossolicitud.IdConvenioLaboralTrabajadorCategoriaAtendio = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
                        var sd =db.Convenios_stConvenioLaboralTrabajadorCategoria.Find(datossuplente.IdConvenioLaboralTrabajadorCategoria);
                        // .Value requires a physical structure on the request, set earlier from
                        // the licence holder's assignment or from the evaluation, and moves the
                        // substitute's assignment there.
                        sd.IdEstructuraOrganica = datossolicitud.IdEstructuraOrganicaFisica.Value;
                        db.Entry(sd).State = System.Data.Entity.EntityState.Modified;
                        db.SaveChanges();
                        // The control row records the substitute's assignment as both current and
                        // previous, and the covered assignment. The covered assignment is the
                        // licence holder's when idin is positive and the substitute's own
                        // otherwise.
                        Convenios_SuplenciasControl cs = new Convenios_SuplenciasControl()
                        {
                            IdConvenioLaboralTrabajadorCategoria = datossuplente.IdConvenioLaboralTrabajadorCategoria.Value,
                            IdConvenioLaboralTrabajadorCategoriaAnterior  = datossuplente.IdConvenioLaboralTrabajadorCategoria.Value,
                        };
                        if(idin>0)
                        {
                            cs.IdIncidenciaTrabajador = idin;
                            var re = db.IncidenciaPermiso_stIncidenciaTrabajador.Find(idin);
                            cs.IdConvenioLaboralTrabajadorCategoriaCubierto = re.IdConvenioLaboralTrabajadorCategoria;
                        }else
                        {
                            cs.IdConvenioLaboralTrabajadorCategoriaCubierto = datossuplente.IdConvenioLaboralTrabajadorCategoria;
                        }
                       
                        // The request's key, filled in by the earlier SaveChanges, links the
                        // control row to the request.
                        cs.IdSuplenciaSolicitud = datossolicitud.IdSuplenciaSolicitud;
                        db.Entry(cs).State = EntityState.Added;
                        db.SaveChanges();

                    }
                    if (idkardexeval > 0)
                    {
                        CambiaEstatusSolicitud(idkardexeval, EstutusContratosEnum.ENESPERADECONTRATO);
                    }
                    ts.Complete();
                }
                r.IsValid = true;
                r.Messsage = "Ha generado una solicitud de escalafón para: " +
                   datosimpresion.Nombre + " " + datosimpresion.ApellidoPaterno;
                return r;
            }
            catch (Exception e)
            {
                // Both failure paths set IsValid false explicitly. A message containing "UK_" is
                // reported as a duplicate, and any other message is passed through.
                var mysql = ExceptionExtensions.GetOriginalException(e).Message;
                if (mysql.IndexOf("UK_") > -1)
                {
                    r.IsValid = false;
                    r.Messsage = "Ya existe una solicitud con los datos proporcionados, revise su información";
                    
                }
                else {
                    r.IsValid = false;
                    r.Messsage = mysql;
                }
                 return r;
            }
        }
    }
}
