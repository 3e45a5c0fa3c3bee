/*
 * Controller actions for printing student credentials. AdministradorPlantel builds the
 * administrator screen for study modality 1. It loads print processes, reports, open incidents,
 * the newest inventory row and the orders that can be printed. CargarCredencialesData,
 * ReporteGralCredenciales and ReporteGeneralXls render the current-cycle status report as JSON, as
 * a view or as an Excel download. Atender handles a posted list of orders. For each order it marks
 * the payment service attended, records a process row, takes one card from inventory and logs the
 * print, all in one transaction per order. The history actions pass an Id and an admin-or-user
 * flag to shared views.
 */
using System.Web.Mvc;
using Nova.Models;
using System.Data.Entity;
using System;
using Nova.Libraries;
using System.Collections.Generic;
using System.Linq;
using Nova.App_Start;
using System.Transactions;

namespace Nova.Controllers.Credenciales
{
    public partial class CredencialesController : Controller
    {
        /// <summary>
        /// Modality and campus are fixed at 1 here, so the screen only shows plantel data; the view
        /// reads everything from ViewBag except the order list passed as the model.
        /// </summary>
        public ActionResult AdministradorPlantel()
        {
            Models.Credenciales credenciales = new Models.Credenciales();
            List<Credenciales_Proceso> procesoimpresion = bdnova.Credenciales_Proceso.ToList();

            ViewBag.Tipo = "administrador";
            ViewBag.Modalidad = " Administrador de impresión de credenciales PLANTEL";
            ViewBag.ListaImpresiones = procesoimpresion;

            List<Credenciales_Reporte> reportesdelusuario = bdnova.Credenciales_Reporte.Where(r => r.IdModalidadEstudio == 1 && r.IdTipoReporte == 2).OrderByDescending(w => w.FechaReporte).ToList();
            // Uses the same filter and order as the list above, newest first, so
            // ReportesDelUsuario and ReportesRecoleccion start out with the same rows from two
            // separate queries.
            List<Credenciales_Reporte> reportesrecoleccion = bdnova.Credenciales_Reporte.Where(r => r.IdModalidadEstudio == 1 && r.IdTipoReporte == 2).OrderByDescending(w => w.FechaReporte).ToList();

            ViewBag.ReportesDelUsuario = reportesdelusuario;
            ViewBag.ReportesRecoleccion = reportesrecoleccion;
           
            long idcampusplantel = 1;           
            
            ViewBag.IdModalidadEstudio = 1;

            //Incidentes
            List<Credenciales_Incidentes> incidentes = bdnova.Credenciales_Incidentes.Where(q => q.FechaCorrecion == null && q.IdModalidadEstudio == 1).ToList();
            ViewBag.incidentes = incidentes;
            // Gives a list of at most one row, the inventory entry with the highest id for
            // modality 1; it is empty when none exists.
            List<Credenciales_Inventario> inventario = bdnova.Credenciales_Inventario.Where(q => q.IdModalidadEstudio == 1).OrderByDescending(w => w.IdCredencialesInventario).Take(1).ToList();
            ViewBag.inventario = inventario;
            List<OrdenesCredenciales> iLista = credenciales.getCredencialesParaImpresion(idcampusplantel);
                     
            //llenamos CampusPlantel
            ViewBag._Campus = new SelectList(from o in iLista
                                             group o by o.Campus into g
                                             orderby g.Key
                                             select g.Key);
            return View("_solicitudes", iLista);
        }

        /// <summary>
        /// A failure still returns a normal JSON response, but its data is a Tuple serialized as
        /// Item1 = true and Item2 = message instead of the report list, so the client must tell the
        /// two shapes apart; MaxJsonLength is raised so large reports are not cut off by the
        /// serializer limit.
        /// </summary>
        [HttpPost]
        public JsonResult CargarCredencialesData()
        {
            try
            {
                var list = Nova.Models.Credenciales.getEstatusCredencialCicloVigente();
                
                var jsonResult = new JsonResult
                {
                    Data = list,
                    MaxJsonLength = Int32.MaxValue,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                };
                return jsonResult;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Error en CargarCredencialesData: " + ex.Message);
                System.Diagnostics.Debug.WriteLine("StackTrace: " + ex.StackTrace);
                var aList = new Tuple<bool, string>(true, "Error interno del servidor: " + ex.Message);
                var jsonResult = new JsonResult
                {
                    Data = aList,
                    MaxJsonLength = Int32.MaxValue,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                };
                return jsonResult;
            }
        }

        public ActionResult ReporteGralCredenciales()
        {
            var reporte = Nova.Models.Credenciales.getEstatusCredencialCicloVigente();
            return View(reporte);

        }

        public ActionResult ReporteGeneralXls()
        {
            List<dynamic> reporte = Nova.Models.Credenciales.getCredencialesReporteGral();
            // The date part follows the server culture's short date format.
            string filename = "Credenciales_ReporteGeneral_Fecha_" + DateTime.Now.ToShortDateString() + ".xls";
            // The view renders markup, and these headers make the browser save it as an .xls
            // attachment instead of showing it.
            Response.AddHeader("Content-Type", "application/vnd.ms-excel");
            Response.AddHeader("Content-Disposition", "attachment;filename=/" + filename);
            return View(reporte);
        }

        [HttpPost]
        [NoCache]
        public ActionResult Atender()
        {
            Models.Credenciales cPI = new Models.Credenciales();
            List<OrdenesCredenciales> ordenesAtendidas = new List<OrdenesCredenciales>();
            // The posted field holds items separated by '|', each as
            // "idorden*idcampus*idpagoservicio"; for "15*3*7|16*3*8|" Split gives three pieces, so
            // ViewBag.total is 3 while only two are processed.
            string[] voafectadas = Request["hfatenderids"].Split('|');
            ViewBag.total = voafectadas.Length;

            // These options are reused by the separate TransactionScope opened for each order
            // below.
            System.Transactions.TransactionOptions transactionOptions = new System.Transactions.TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted;
            
            int itemscorrectos = 0;

            // Counts only non-blank pieces; this total is what the stock check compares against.
            foreach (string s in voafectadas)
            {
                if (s.Trim() != "")
                {
                    itemscorrectos += 1;
                }
            }
            int ContadorDeRegistros = 0;
            
            //Procedimiento
            foreach (string s in voafectadas)
            {
                if (s.Trim() != "")
                {
                    var vw = s.Split('*');

                    //tratamos de hacer el movimiento en un parámetro que lo marque como realizado o retrocesados
                    stPagosServicios stPago = new stPagosServicios();
                    int idorden = Libraries.ConvertToInt.ConvertToInt32(vw[0]);
                    short idcampus = Libraries.ConvertToInt.ConvertToInt16(vw[1]);
                    short idpagoservicio = Libraries.ConvertToInt.ConvertToInt16(vw[2]);

                    // A fresh context is made per order with change detection and validation off,
                    // so the explicit Entry state settings below decide what is written: only
                    // Atendido and FechaAtendido on the payment row.
                    bdAriesEntities _context = new bdAriesEntities();
                    _context.Configuration.AutoDetectChangesEnabled = false;
                    _context.Configuration.ValidateOnSaveEnabled = false;

                    stPago = _context.stPagosServicios.Where(e => e.IdOrden == idorden && e.IdCampus == idcampus && e.IdPagoServicio == idpagoservicio).FirstOrDefault();

                    stPago.Atendido = true;
                    stPago.FechaAtendido = DateTime.Now;

                    _context.Entry(stPago).State = EntityState.Modified;
                    _context.Entry(stPago).Property("Atendido").IsModified = true;
                    _context.Entry(stPago).Property("FechaAtendido").IsModified = true;

                    OrdenesCredenciales op = new OrdenesCredenciales();
                    // Loads the order's data by order id and campus; its modality picks the
                    // inventory batch, and its fields are copied into the process row.
                    op = cPI.getCredencial(Libraries.ConvertToInt.ConvertToInt32(vw[0]), Libraries.ConvertToInt.ConvertToInt16(vw[1]));

                    //Buscamos el material Para imprimir
                    Credenciales_Inventario Credencial_Inventario = bdnova.Credenciales_Inventario.Where(q => q.IdModalidadEstudio == op.IdModalidadEstudio && q.Existencias > 0).OrderByDescending(q => q.IdCredencialesInventario).FirstOrDefault();

                    ContadorDeRegistros++;

                    // Stock is checked once, on the first non-blank item, against the whole
                    // request; with 5 orders and 4 cards the exception is thrown before any
                    // SaveChanges, so nothing from this request is written.
                    if (ContadorDeRegistros == 1)
                    {
                        if (itemscorrectos > Credencial_Inventario.Existencias)
                        {
                            throw new ApplicationException("Las existencias de material es de "+ Credencial_Inventario.Existencias.ToString() + " , el cual excede al total de impresiones requeridas (" + itemscorrectos.ToString() + ")");
                        }
                    }

                    Credenciales_Proceso Credencial_Proceso = new Credenciales_Proceso();
                    Credencial_Proceso.IdOrden = op.IdOrden;
                    Credencial_Proceso.IdCampus = op.IdCampus;

                    Credencial_Proceso.DiasSinFoto = op.DiasSinFoto;
                    Credencial_Proceso.DiasSinCompletarDatos = op.DiasSinCompletarDatos;
                    Credencial_Proceso.DiasSinImprimir = op.DiasSinImprimir;
                    Credencial_Proceso.FechaRegistro = DateTime.Now;
                    Credencial_Proceso.Documento = op.Documento;
                    Credencial_Proceso.Servicio = op.Servicio;
                    Credencial_Proceso.IdModalidadEstudio = op.IdModalidadEstudio;
                    Credencial_Proceso.CicloEscolarAlumno = op.CicloEscolarAlumno;
                    Credencial_Proceso.CicloEscolarOrden = op.CicloEscolarOrden;
                    Credencial_Proceso.PlanEstudio = op.PlanEstudio;

                    bdnova.Entry(Credencial_Proceso).State = EntityState.Added;
                   

                    // Each print uses one card; the cast is needed because short arithmetic yields
                    // an int.
                    Credencial_Inventario.Existencias = (short) (Credencial_Inventario.Existencias - 1);

                    bdnova.Entry(Credencial_Inventario).State = EntityState.Modified;
                    bdnova.Entry(Credencial_Inventario).Property("Existencias").IsModified = true;

                    // Required scope ties the payment update, the process insert, the inventory
                    // decrement and the print log of this one order together; an order that fails
                    // rolls back alone, while orders already handled in earlier loop passes stay
                    // committed.
                    using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, transactionOptions))
                    {
                        try
                        {
                            // The payment context saves first; if either save throws, the scope is
                            // left without Complete and both are rolled back.
                            _context.SaveChanges();
                            bdnova.SaveChanges();

                        }
                        catch (Exception ex)
                        {
                            // Adds the order, campus and payment ids to the root error message so
                            // the failing item can be found; the rethrow ends the whole loop.
                            throw new Exception(ex.GetOriginalException().Message + " IdOrden:" + op.IdOrden.ToString() + " IdCampus:" + op.IdCampus.ToString() + " IdPagoServicio:" + idpagoservicio.ToString());
                        }

                        // Built only after bdnova.SaveChanges so that
                        // Credencial_Proceso.IdCredencialesProceso holds the key of the saved
                        // process row.
                        Credenciales_Impresiones Credencial_Impresiones = new Credenciales_Impresiones();
                        Credencial_Impresiones.IdCredencialesProceso = Credencial_Proceso.IdCredencialesProceso;
                        Credencial_Impresiones.FechaReimpresion = DateTime.Now;
                        // The print is credited to the current user's category id from the
                        // security identity.
                        Credencial_Impresiones.IdConvenioLaboralTrabajadorCategoriaImprimio = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
                        Credencial_Impresiones.IdCredencialesMotivoReimpresion = 1;
                        Credencial_Impresiones.IdCredencialesInventario = Credencial_Inventario.IdCredencialesInventario;
                        bdnova.Entry(Credencial_Impresiones).State = EntityState.Added;
                        bdnova.SaveChanges();

                        scope.Complete();
                    }
                    _context = null;
                }
            }
            
            var jsonResult = this.View(ordenesAtendidas);
            return jsonResult;
        }

        /// <summary>
        /// The HistorialUsuario and HistorialAdministrador partials get the same Id and differ only
        /// by EsUsuario, "Si" or "No".
        /// </summary>
        public ActionResult HistorialUsuario(short Id)
        {
            ViewData["Id"] = Id;
            ViewData["EsUsuario"] = "Si";
            return PartialView("_HistorialUsuario");

        }

        /// <summary>
        /// ImpresionesAdministrador and ImpresionesUsuario share the HistorialImpresiones view;
        /// ViewBag.tipo "administrador" or empty tells the view which mode to render.
        /// </summary>
        public ActionResult ImpresionesAdministrador(short Id)
        {
            ViewData["Id"] = Id;
            ViewBag.tipo = "administrador";
            return View("HistorialImpresiones");
        }

        public ActionResult ImpresionesUsuario(short Id)
        {
            ViewData["Id"] = Id;
            ViewBag.tipo = "";
            return View("HistorialImpresiones");
        }
        
        public ActionResult HistorialAdministrador(short Id)
        {
            ViewData["Id"] = Id;
            ViewData["EsUsuario"] = "No";
            return PartialView("_HistorialAdministrador");
        }
    }
}
