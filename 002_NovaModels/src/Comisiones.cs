/*
 * Records a worker's commission to a different organizational structure, and declares two related
 * data shapes. A caller sets the properties on ConvenioUbicacionFisica and calls
 * GeneraComisionPorCambiodeUbicacionFisica, which writes everything through one Entity Framework
 * context inside a single transaction scope. If the worker's agreement is BASE, it first adds a
 * commissioned category row at the new structure and a closed incidence. In every case it then
 * adds an attended substitution request of type 6 and a control row linking the request to the
 * categories. The result reports success, or failure with a message.
 */
using Dapper;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Spatial;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using System.Web;

namespace Nova.Models
{
    /// <summary>
    /// Pairs the category being covered with the one covering it, plus dates, school cycle and
    /// folios; nothing here reads these properties.
    /// </summary>
    public class EnroqueComisionModel {

        public int IdConvenioLaboralTrabajadorCategoriaSuplido { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaSuplente { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaTermino { get; set; }
        public string CicloEscolar { get; set; }
        public string Folio { get; set; }
        public string FolioReferencia { get; set; }
    
    }
    /// <summary>
    /// Adds the commission incidence text and its status to the inherited worker view fields.
    /// </summary>
    public class ComisionesLicencias: vwDatosAspirantesTrabajadores
    {
       
        public string IncidenciaComision { get; set; }
        public string EstatusIncidencia { get; set; }
    }

    /// <summary>
    /// Input for a physical-location change: the method reads the category id, target structure,
    /// school cycle and dates, but not EsComisionado or EstructuraOrganica.
    /// </summary>
    public class ConvenioUbicacionFisica
    {
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public bool EsComisionado { get; set; }
        public Int16 IdEstructuraOrganica { get; set; }
        public string EstructuraOrganica { get; set; }
        public string CicloEscolar { get; set; }
        public DateTime FechaInicio { get; set; }
        /// <summary>
        /// Null means the commission has no end date.
        /// </summary>
        public DateTime? FechaTermino { get; set; }

        /// <summary>
        /// Exceptions inside the transaction are caught and returned as an invalid result; a failed
        /// lookup at the Find step happens before the try and propagates.
        /// </summary>
        public Models.AsignarPlaza.Resultados GeneraComisionPorCambiodeUbicacionFisica()
        {
            var r = new Models.AsignarPlaza.Resultados();
            bdNovaEntities db = new bdNovaEntities();

            // Loads the worker's current category assignment; its IdEstructuraOrganica is the
            // current location that the request is compared against.
            var ctCategoria =db.Convenios_stConvenioLaboralTrabajadorCategoria.Find(this.IdConvenioLaboralTrabajadorCategoria);
            Nomina_SuplenciasSolicitudes suplenciaSolicitud = new Nomina_SuplenciasSolicitudes();
           
            // Example: current structure 12 and requested 12 gives IsValid false, and nothing is
            // written.
            if(ctCategoria.IdEstructuraOrganica == this.IdEstructuraOrganica)
            {
                r.IsValid = false;
                r.Messsage = "Debe de elegir una ubicacion diferente a la actual";
                return r;
            }
           

            // All SaveChanges calls below run in this new ReadCommitted scope, so none of them
            // persist unless Complete is reached.
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.RequiresNew, new TransactionOptions() { IsolationLevel = IsolationLevel.ReadCommitted }))
            {

                try
                {
                    
                    // Substitution type 6 is the commission type; its name is matched against the
                    // incidence catalog text to find the incidence type id.
                    var incidencia = db.Nomina_SuplenciaTipo.Where(z => z.IdTipoSuplencia == 6).FirstOrDefault();
                    var TipoIncidenciaSuplencia = db.Catalogos_ctTipoIncidencia.Where(x => x.Incidencia == incidencia.TipoSuplencia).FirstOrDefault().IdTipoIncidencia;
                    // Defaults to the original category; the BASE branch replaces it with the
                    // newly created category.
                    var IdConvenioLaboralTrabajadorCategoria = this.IdConvenioLaboralTrabajadorCategoria;

                    // Only agreements whose category resolves to the "BASE" convenio get a
                    // separate commissioned category and incidence.
                    if(ctCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral == "BASE") { 

                    //En caso de ser una de tipo base se hacen los tramites pertinentes para generar la comision
                        #region GENERACION DE COMISION PARA BASE EN BASE

                        Convenios_stConvenioLaboralTrabajadorCategoria registroCategoriaSuplente = new Convenios_stConvenioLaboralTrabajadorCategoria();
                        var ctTrabajador = db.Kardex_ctTrabajador.Find(ctCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdTrabajador);
                        // Loaded to reuse the worker's existing agreement key for the new
                        // category.
                        var registroSuplente = db.Convenios_stConvenioLaboralTrabajador.Find(ctCategoria.IdConvenioLaboralTrabajador);
                        registroCategoriaSuplente.IdConvenioLaboralTrabajador = registroSuplente.IdConvenioLaboralTrabajador;
                        registroCategoriaSuplente.IdDistribucionPlazaCategoria = ctCategoria.IdDistribucionPlazaCategoria;
                        // The new row keeps the same plaza distribution but points at the
                        // requested structure and is flagged as commissioned.
                        registroCategoriaSuplente.IdEstructuraOrganica = this.IdEstructuraOrganica;
                        registroCategoriaSuplente.EsComisionado = true;
                        registroCategoriaSuplente.FechaInicio = this.FechaInicio;
                        registroCategoriaSuplente.FechaTermino = this.FechaTermino;
                        registroCategoriaSuplente.EsCancelado = false;
                        registroCategoriaSuplente.UserId = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
                        registroCategoriaSuplente.FechaCreacion = DateTime.Now;
                        registroCategoriaSuplente.Observacion = "";
                        registroCategoriaSuplente.EsCuotaSindical = false;
                        registroCategoriaSuplente.FechaInicioPago = null;
                        registroCategoriaSuplente.EsPrimerCalculo = false;
                        db.Entry(registroCategoriaSuplente).State = EntityState.Added;
                        // Saving here makes Entity Framework fill in the generated key that is
                        // read after the region.
                        db.SaveChanges();

                        // Se registra la incidencia
                        var incidenciaTrabajador = new IncidenciaPermiso_stIncidenciaTrabajador();
                        incidenciaTrabajador.IdTipoIncidencia = (short)TipoIncidenciaSuplencia;
                        incidenciaTrabajador.EsCancelada = false;
                        // The incidence is stored already closed and not cancelled.
                        incidenciaTrabajador.EsCerrada = true;
                        incidenciaTrabajador.FechaCreacion = DateTime.Now;
                        incidenciaTrabajador.FechaInicio = this.FechaInicio;
                        if (this.FechaTermino != null) incidenciaTrabajador.FechaTermino = this.FechaTermino;
                        // The incidence belongs to the original category, not to the commissioned
                        // one.
                        incidenciaTrabajador.IdConvenioLaboralTrabajadorCategoria = ctCategoria.IdConvenioLaboralTrabajadorCategoria;
                        incidenciaTrabajador.IdConvenioLaboralTrabajadorCategoriaRegistro = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
                        db.Entry(incidenciaTrabajador).State = EntityState.Added;
                        db.SaveChanges();

                        #endregion

                        // From here on, the control row refers to the commissioned category
                        // instead of the original.
                        IdConvenioLaboralTrabajadorCategoria = registroCategoriaSuplente.IdConvenioLaboralTrabajadorCategoria;
                    }

                    suplenciaSolicitud.IdCategoria = ctCategoria.Plazas_stDistribucionPlazaCategoria.IdCategoria;
                    suplenciaSolicitud.IdTipoSuplencia = 6;//Tipo de Suplencia por Comision
                    suplenciaSolicitud.IdKardexSuplente = ctCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.IdKardex;
                    // The request keeps the original structure, and the requested one is recorded
                    // as the physical structure.
                    suplenciaSolicitud.IdEstructuraOrganica = ctCategoria.IdEstructuraOrganica;
                    suplenciaSolicitud.IdEstructuraOrganicaFisica = IdEstructuraOrganica;
                    // No office folio is given, so the placeholder "sn" is stored.
                    suplenciaSolicitud.FolioOficio = "sn";
                    suplenciaSolicitud.CicloEscolar = this.CicloEscolar;
                    suplenciaSolicitud.FechaInicio = FechaInicio;
                    suplenciaSolicitud.FechaTermino = FechaTermino;                    
                    // The request is created already checked and attended, with the current user
                    // recorded as registrar, attendant and checker.
                    suplenciaSolicitud.EsCotejada = true;
                    suplenciaSolicitud.EsAtendida = true;
                    suplenciaSolicitud.FechaSolicitud = DateTime.Now;
                    suplenciaSolicitud.FechaRevision = DateTime.Now;
                    suplenciaSolicitud.FechaAtencion = DateTime.Now;
                    suplenciaSolicitud.IdConvenioLaboralTrabajadorCategoriaAtendio = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
                    suplenciaSolicitud.IdConvenioLaboralTrabajadorCategoriaRegistro = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
                    suplenciaSolicitud.IdConvenioLaboralTrabajadorCategoriaCotejo = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
                    db.Entry(suplenciaSolicitud).State = EntityState.Added;
                    db.SaveChanges();

                    var suplenciaControl = new Convenios_SuplenciasControl();
                    // Example: a BASE worker with category 500 commissioned as new category 731
                    // gets a control row with 731 here and 500 as both previous and covered.
                    suplenciaControl.IdConvenioLaboralTrabajadorCategoria = IdConvenioLaboralTrabajadorCategoria;
                    suplenciaControl.IdConvenioLaboralTrabajadorCategoriaAnterior = ctCategoria.IdConvenioLaboralTrabajadorCategoria;
                    suplenciaControl.IdConvenioLaboralTrabajadorCategoriaCubierto = ctCategoria.IdConvenioLaboralTrabajadorCategoria;
                    // Uses the key generated when the request was saved just above.
                    suplenciaControl.IdSuplenciaSolicitud = suplenciaSolicitud.IdSuplenciaSolicitud;
                    db.Entry(suplenciaControl).State = EntityState.Added;
                    db.SaveChanges();
                }

                catch (Exception Ex)
                {
                    // Returning before Complete lets the scope roll back every row saved so far.
                    r.Messsage = Ex.Message;
                    r.IsValid = false;
                    return r;
                }
                // Commits all inserts as one unit.
                transaction.Complete();
            }
            r.IsValid = true;
            return r;
        }
    }
 
}
