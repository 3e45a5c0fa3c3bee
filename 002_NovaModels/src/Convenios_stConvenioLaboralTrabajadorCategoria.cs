/*
 * Holds one row that links a worker's labor agreement to a plaza category, together with query
 * helpers that read the database directly. Every method opens its own bdNovaEntities context or
 * Dapper connection, so no context is shared between calls. ValidaModelo checks the worker's
 * agreement with the largest id and the payment start date. The license helpers build raw SQL
 * against vwLicenciasTrabajadores and return incidence ids, which the public getters reload as
 * entities; getSuplenteEscalafon and getDocentesPosiblesSuplentes choose a query by a numeric
 * idts. ObtenFechaInicioConvenio must run before ObtenFechaTerminoConvenio on the same instance,
 * because the two share the FechaInicioE field.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using Dapper;

    /// <summary>
    /// The MetadataType attribute lets data-annotation validation read attributes declared on
    /// Convenios_stConvenioLaboralTrabajadorCategoriaMetaData as if they were declared on these
    /// properties, so validation rules for this entity are kept in that class rather than here.
    /// </summary>
    [MetadataType(typeof(Convenios_stConvenioLaboralTrabajadorCategoriaMetaData))]
    public class Convenios_stConvenioLaboralTrabajadorCategoria : ValidacionModelos
    {
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public short IdConvenioLaboralTrabajador { get; set; }
        public int IdDistribucionPlazaCategoria { get; set; }
        public short IdEstructuraOrganica { get; set; }
        public bool EsComisionado { get; set; }
        public System.DateTime FechaInicio { get; set; }
        /// <summary>
        /// FechaTermino is nullable on this row; note that ValidaModelo tests FechaTermino on the
        /// parent agreement row it loads, not this value.
        /// </summary>
        public Nullable<System.DateTime> FechaTermino { get; set; }
        public bool EsCancelado { get; set; }
        public int UserId { get; set; }
        public System.DateTime FechaCreacion { get; set; }
        public string Observacion { get; set; }
        public bool EsCuotaSindical { get; set; }
        public Nullable<System.DateTime> FechaCuotaSindical { get; set; }
        /// <summary>
        /// FechaInicioPago is nullable; when it has a value, ValidaModelo requires it to be on or
        /// after FechaInicio, and when it is null that check is skipped entirely.
        /// </summary>
        public Nullable<System.DateTime> FechaInicioPago { get; set; }
        public bool EsPrimerCalculo { get; set; }
        public Nullable<long> IdIncidenciaTrabajador { get; set; }
        public bool EsPlazaBase { get; set; }
    
        /// <summary>
        /// Navigation collections for rows in other tables that point at this row. Being virtual,
        /// they can be overridden by Entity Framework lazy-loading proxies, so reading one may
        /// issue a query while the owning context is open. Names ending in 1 or 2 share an element
        /// type with the unsuffixed property but are separate relationships, so adding a child to
        /// the wrong one links it through a different foreign key.
        /// </summary>
        public virtual ICollection<Capacitacion_AspiranteResultadoEvaluacion> Capacitacion_AspiranteResultadoEvaluacion { get; set; }
        public virtual ICollection<Capacitacion_stParticipantes> Capacitacion_stParticipantes { get; set; }
        public virtual ICollection<Cinedebates_stPrestamos> Cinedebates_stPrestamos { get; set; }
        public virtual ICollection<Convenios_ConvenioLaboralTrabajadorCategoriaComisiones> Convenios_ConvenioLaboralTrabajadorCategoriaComisiones { get; set; }
        public virtual ICollection<Convenios_ConvenioLaboralTrabajadorCategoriaComisiones> Convenios_ConvenioLaboralTrabajadorCategoriaComisiones1 { get; set; }
        public virtual ICollection<Convenios_ConvenioLaboralTrabajadorCategoriaComisiones> Convenios_ConvenioLaboralTrabajadorCategoriaComisiones2 { get; set; }
        /// <summary>
        /// These two are single references rather than collections: this row points to one parent
        /// of each of these types.
        /// </summary>
        public virtual Convenios_stConvenioLaboralTrabajador Convenios_stConvenioLaboralTrabajador { get; set; }
        public virtual Plazas_stDistribucionPlazaCategoria Plazas_stDistribucionPlazaCategoria { get; set; }
        public virtual ICollection<Convenios_SuplenciasControl> Convenios_SuplenciasControl { get; set; }
        public virtual ICollection<Convenios_SuplenciasControl> Convenios_SuplenciasControl1 { get; set; }
        public virtual ICollection<Convenios_SuplenciasControl> Convenios_SuplenciasControl2 { get; set; }
        public virtual ICollection<Credenciales_Entregas> Credenciales_Entregas { get; set; }
        public virtual ICollection<Credenciales_Entregas> Credenciales_Entregas1 { get; set; }
        public virtual ICollection<Credenciales_Inventario> Credenciales_Inventario { get; set; }
        public virtual ICollection<Credenciales_Impresiones> Credenciales_Impresiones { get; set; }
        public virtual ICollection<Credenciales_Reporte> Credenciales_Reporte { get; set; }
        public virtual ICollection<Credenciales_Reporte> Credenciales_Reporte1 { get; set; }
        public virtual ICollection<Deducciones_stDeduccionesPersonalizadas> Deducciones_stDeduccionesPersonalizadas { get; set; }
        public virtual ICollection<Incidencia_stSuspensionPagoTrabajador> Incidencia_stSuspensionPagoTrabajador { get; set; }
        public virtual ICollection<Juridico_stAmonestacionTrabajador> Juridico_stAmonestacionTrabajador { get; set; }
        public virtual ICollection<Kardex_ctTrabajadorGafetes> Kardex_ctTrabajadorGafetes { get; set; }
        public virtual ICollection<Kardex_ctTrabajadorGafetesEdificio> Kardex_ctTrabajadorGafetesEdificio { get; set; }
        public virtual ICollection<Kardex_stEstatusTrabajador> Kardex_stEstatusTrabajador { get; set; }
        public virtual ICollection<Kardex_stTrabajadorFormacionAcademica> Kardex_stTrabajadorFormacionAcademica { get; set; }
        public virtual ICollection<Kardex_stTrabajadorFormacionAcademica> Kardex_stTrabajadorFormacionAcademica1 { get; set; }
        public virtual ICollection<Mst_ComentariosReporte> Mst_ComentariosReporte { get; set; }
        public virtual ICollection<Mst_ComentariosTicket> Mst_ComentariosTicket { get; set; }
        public virtual ICollection<Mst_ComentariosTicket> Mst_ComentariosTicket1 { get; set; }
        public virtual ICollection<Mst_EntregaReporte> Mst_EntregaReporte { get; set; }
        public virtual ICollection<Mst_EntregaReporte> Mst_EntregaReporte1 { get; set; }
        public virtual ICollection<Mst_GrupoReporte> Mst_GrupoReporte { get; set; }
        public virtual ICollection<Mst_GrupoReporte> Mst_GrupoReporte1 { get; set; }
        public virtual ICollection<Mst_Reporte> Mst_Reporte { get; set; }
        public virtual ICollection<Mst_SolucionReporte> Mst_SolucionReporte { get; set; }
        public virtual ICollection<Mst_Ticket> Mst_Ticket { get; set; }
        public virtual ICollection<Mst_Ticket> Mst_Ticket1 { get; set; }
        public virtual ICollection<Mst_Ticket> Mst_Ticket2 { get; set; }
        public virtual ICollection<Nomina_AnticipoAguinaldo> Nomina_AnticipoAguinaldo { get; set; }
        public virtual ICollection<Nomina_CalendarioEventos> Nomina_CalendarioEventos { get; set; }
        public virtual ICollection<Nomina_DemandasLaborales> Nomina_DemandasLaborales { get; set; }
        public virtual ICollection<Nomina_DocentesHorasPago> Nomina_DocentesHorasPago { get; set; }
        public virtual ICollection<Nomina_IncidenciasSaldos> Nomina_IncidenciasSaldos { get; set; }
        public virtual ICollection<Nomina_PartesProporcionales> Nomina_PartesProporcionales { get; set; }
        public virtual ICollection<Nomina_PartesProporcionales> Nomina_PartesProporcionales1 { get; set; }
        public virtual ICollection<Nomina_RelojChecadorControlUsuarios> Nomina_RelojChecadorControlUsuarios { get; set; }
        public virtual ICollection<Nomina_RelojChecadorLibre> Nomina_RelojChecadorLibre { get; set; }
        public virtual ICollection<Nomina_RelojChecadorLibre> Nomina_RelojChecadorLibre1 { get; set; }
        public virtual ICollection<Nomina_stDescuento> Nomina_stDescuento { get; set; }
        public virtual ICollection<Nomina_stDevolucion> Nomina_stDevolucion { get; set; }
        public virtual ICollection<Nomina_stNominaTrabajador> Nomina_stNominaTrabajador { get; set; }
        public virtual ICollection<Nomina_stProyeccion> Nomina_stProyeccion { get; set; }
        public virtual ICollection<Nomina_stQuinquenioConfianza> Nomina_stQuinquenioConfianza { get; set; }
        public virtual ICollection<Nomina_stQuinquenioConfianza> Nomina_stQuinquenioConfianza1 { get; set; }
        public virtual ICollection<Nomina_SuplenciasSolicitudes> Nomina_SuplenciasSolicitudes { get; set; }
        public virtual ICollection<Nomina_SuplenciasSolicitudes> Nomina_SuplenciasSolicitudes1 { get; set; }
        public virtual ICollection<Nomina_SuplenciasSolicitudes> Nomina_SuplenciasSolicitudes2 { get; set; }
        public virtual ICollection<Nomina_ImpresionNombramientos> Nomina_ImpresionNombramientos { get; set; }
        public virtual ICollection<Percepciones_stPercepcionesConcedidas> Percepciones_stPercepcionesConcedidas { get; set; }
        public virtual ICollection<Percepciones_stPercepcionesPersonalizadas> Percepciones_stPercepcionesPersonalizadas { get; set; }
        public virtual ICollection<Percepciones_stUtilesEscolares> Percepciones_stUtilesEscolares { get; set; }
        public virtual ICollection<Poa_CalendarioObservacionTrimestral> Poa_CalendarioObservacionTrimestral { get; set; }
        public virtual ICollection<Poa_CalendarioObservacionTrimestralEstatal> Poa_CalendarioObservacionTrimestralEstatal { get; set; }
        public virtual ICollection<Poa_EstructuraProgramaticaEstatalActividadAño> Poa_EstructuraProgramaticaEstatalActividadAño { get; set; }
        public virtual ICollection<Poa_EstructuraProgramaticaEstatalActividadAñoMetas> Poa_EstructuraProgramaticaEstatalActividadAñoMetas { get; set; }
        public virtual ICollection<Poa_Indicadores> Poa_Indicadores { get; set; }
        public virtual ICollection<Poa_Mir> Poa_Mir { get; set; }
        public virtual ICollection<Poa_MirHistorialEstatus> Poa_MirHistorialEstatus { get; set; }
        public virtual ICollection<Poa_ProyectoArbol> Poa_ProyectoArbol { get; set; }
        public virtual ICollection<Poa_ProyectosEstatales> Poa_ProyectosEstatales { get; set; }
        public virtual ICollection<Poa_ProyectosEstatales> Poa_ProyectosEstatales1 { get; set; }
        public virtual ICollection<Portal_Articulos> Portal_Articulos { get; set; }
        public virtual ICollection<ServiciosRequisicionEventos> ServiciosRequisicionEventos { get; set; }
        public virtual ICollection<ServiciosRequisicionServicios> ServiciosRequisicionServicios { get; set; }
        public virtual ICollection<spd_stInscripcionConvocatoriaSede> spd_stInscripcionConvocatoriaSede { get; set; }
        public virtual ICollection<Suplencia_stSuplenciaTrabajador> Suplencia_stSuplenciaTrabajador { get; set; }
        public virtual ICollection<Kardex_DocumentosExpediente> Kardex_DocumentosExpediente { get; set; }
        public virtual ICollection<IncidenciaPermiso_stIncidenciaTrabajador> IncidenciaPermiso_stIncidenciaTrabajador { get; set; }
        public virtual ICollection<IncidenciaPermiso_stIncidenciaTrabajador> IncidenciaPermiso_stIncidenciaTrabajador1 { get; set; }
        public virtual ICollection<IncidenciaPermiso_stIncidenciaTrabajador> IncidenciaPermiso_stIncidenciaTrabajador2 { get; set; }
        public virtual ICollection<Nomina_IncidenciasSaldosAuxiliar> Nomina_IncidenciasSaldosAuxiliar { get; set; }
        /// <summary>
        /// Another single parent reference placed among the collections; the constructor leaves it
        /// null because only collection properties get a default value there.
        /// </summary>
        public virtual Catalogos_ctEstructuraOrganica Catalogos_ctEstructuraOrganica { get; set; }
        public virtual ICollection<Kardex_SolicitudEvaluaciones> Kardex_SolicitudEvaluaciones { get; set; }
        public virtual ICollection<Kardex_SolicitudEvaluaciones> Kardex_SolicitudEvaluaciones1 { get; set; }
        public virtual ICollection<Nomina_stNomina> Nomina_stNomina { get; set; }
        public virtual ICollection<Deducciones_stDeduccionesPersonalizadas> Deducciones_stDeduccionesPersonalizadas1 { get; set; }
        public virtual ICollection<Nomina_AjustePresupuestal> Nomina_AjustePresupuestal { get; set; }
        public virtual ICollection<Nomina_PrestacionesAdicionales> Nomina_PrestacionesAdicionales { get; set; }
        public virtual ICollection<Nomina_PrestacionesAdicionales> Nomina_PrestacionesAdicionales1 { get; set; }
        public virtual ICollection<Nomina_PrestacionesAdicionales> Nomina_PrestacionesAdicionales2 { get; set; }
        public virtual ICollection<Nomina_AjustePresupuestal> Nomina_AjustePresupuestal1 { get; set; }
        public virtual ICollection<Nomina_AjustePresupuestal> Nomina_AjustePresupuestal2 { get; set; }

        /// <summary>
        /// A public field, not a property, so Entity Framework does not map it to a column. It only
        /// carries the latest agreement start date from ObtenFechaInicioConvenio to
        /// ObtenFechaTerminoConvenio on the same instance, and holds default(DateTime) until the
        /// first of those runs.
        /// </summary>
        public System.DateTime FechaInicioE;

        /// <summary>
        /// Gives every collection an empty HashSet so code can add children to a freshly built
        /// object without null checks. Because these are sets, adding the same object twice keeps a
        /// single entry.
        /// </summary>
        public Convenios_stConvenioLaboralTrabajadorCategoria()
     {
            this.Capacitacion_AspiranteResultadoEvaluacion = new HashSet<Capacitacion_AspiranteResultadoEvaluacion>();
            this.Capacitacion_stParticipantes = new HashSet<Capacitacion_stParticipantes>();
            this.Cinedebates_stPrestamos = new HashSet<Cinedebates_stPrestamos>();
            this.Convenios_ConvenioLaboralTrabajadorCategoriaComisiones = new HashSet<Convenios_ConvenioLaboralTrabajadorCategoriaComisiones>();
            this.Convenios_ConvenioLaboralTrabajadorCategoriaComisiones1 = new HashSet<Convenios_ConvenioLaboralTrabajadorCategoriaComisiones>();
            this.Convenios_ConvenioLaboralTrabajadorCategoriaComisiones2 = new HashSet<Convenios_ConvenioLaboralTrabajadorCategoriaComisiones>();
            this.Convenios_SuplenciasControl = new HashSet<Convenios_SuplenciasControl>();
            this.Convenios_SuplenciasControl1 = new HashSet<Convenios_SuplenciasControl>();
            this.Convenios_SuplenciasControl2 = new HashSet<Convenios_SuplenciasControl>();
            this.Credenciales_Entregas = new HashSet<Credenciales_Entregas>();
            this.Credenciales_Entregas1 = new HashSet<Credenciales_Entregas>();
            this.Credenciales_Inventario = new HashSet<Credenciales_Inventario>();
            this.Credenciales_Impresiones = new HashSet<Credenciales_Impresiones>();
            this.Credenciales_Reporte = new HashSet<Credenciales_Reporte>();
            this.Credenciales_Reporte1 = new HashSet<Credenciales_Reporte>();
            this.Deducciones_stDeduccionesPersonalizadas = new HashSet<Deducciones_stDeduccionesPersonalizadas>();
            this.Incidencia_stSuspensionPagoTrabajador = new HashSet<Incidencia_stSuspensionPagoTrabajador>();
            this.Juridico_stAmonestacionTrabajador = new HashSet<Juridico_stAmonestacionTrabajador>();
            this.Kardex_ctTrabajadorGafetes = new HashSet<Kardex_ctTrabajadorGafetes>();
            this.Kardex_ctTrabajadorGafetesEdificio = new HashSet<Kardex_ctTrabajadorGafetesEdificio>();
            this.Kardex_stEstatusTrabajador = new HashSet<Kardex_stEstatusTrabajador>();
            this.Kardex_stTrabajadorFormacionAcademica = new HashSet<Kardex_stTrabajadorFormacionAcademica>();
            this.Kardex_stTrabajadorFormacionAcademica1 = new HashSet<Kardex_stTrabajadorFormacionAcademica>();
            this.Mst_ComentariosReporte = new HashSet<Mst_ComentariosReporte>();
            this.Mst_ComentariosTicket = new HashSet<Mst_ComentariosTicket>();
            this.Mst_ComentariosTicket1 = new HashSet<Mst_ComentariosTicket>();
            this.Mst_EntregaReporte = new HashSet<Mst_EntregaReporte>();
            this.Mst_EntregaReporte1 = new HashSet<Mst_EntregaReporte>();
            this.Mst_GrupoReporte = new HashSet<Mst_GrupoReporte>();
            this.Mst_GrupoReporte1 = new HashSet<Mst_GrupoReporte>();
            this.Mst_Reporte = new HashSet<Mst_Reporte>();
            this.Mst_SolucionReporte = new HashSet<Mst_SolucionReporte>();
            this.Mst_Ticket = new HashSet<Mst_Ticket>();
            this.Mst_Ticket1 = new HashSet<Mst_Ticket>();
            this.Mst_Ticket2 = new HashSet<Mst_Ticket>();
            this.Nomina_AnticipoAguinaldo = new HashSet<Nomina_AnticipoAguinaldo>();
            this.Nomina_CalendarioEventos = new HashSet<Nomina_CalendarioEventos>();
            this.Nomina_DemandasLaborales = new HashSet<Nomina_DemandasLaborales>();
            this.Nomina_DocentesHorasPago = new HashSet<Nomina_DocentesHorasPago>();
            this.Nomina_IncidenciasSaldos = new HashSet<Nomina_IncidenciasSaldos>();
            this.Nomina_PartesProporcionales = new HashSet<Nomina_PartesProporcionales>();
            this.Nomina_PartesProporcionales1 = new HashSet<Nomina_PartesProporcionales>();
            this.Nomina_RelojChecadorControlUsuarios = new HashSet<Nomina_RelojChecadorControlUsuarios>();
            this.Nomina_RelojChecadorLibre = new HashSet<Nomina_RelojChecadorLibre>();
            this.Nomina_RelojChecadorLibre1 = new HashSet<Nomina_RelojChecadorLibre>();
            this.Nomina_stDescuento = new HashSet<Nomina_stDescuento>();
            this.Nomina_stDevolucion = new HashSet<Nomina_stDevolucion>();
            this.Nomina_stNominaTrabajador = new HashSet<Nomina_stNominaTrabajador>();
            this.Nomina_stProyeccion = new HashSet<Nomina_stProyeccion>();
            this.Nomina_stQuinquenioConfianza = new HashSet<Nomina_stQuinquenioConfianza>();
            this.Nomina_stQuinquenioConfianza1 = new HashSet<Nomina_stQuinquenioConfianza>();
            this.Nomina_SuplenciasSolicitudes = new HashSet<Nomina_SuplenciasSolicitudes>();
            this.Nomina_SuplenciasSolicitudes1 = new HashSet<Nomina_SuplenciasSolicitudes>();
            this.Nomina_SuplenciasSolicitudes2 = new HashSet<Nomina_SuplenciasSolicitudes>();
            this.Nomina_ImpresionNombramientos = new HashSet<Nomina_ImpresionNombramientos>();
            this.Percepciones_stPercepcionesConcedidas = new HashSet<Percepciones_stPercepcionesConcedidas>();
            this.Percepciones_stPercepcionesPersonalizadas = new HashSet<Percepciones_stPercepcionesPersonalizadas>();
            this.Percepciones_stUtilesEscolares = new HashSet<Percepciones_stUtilesEscolares>();
            this.Poa_CalendarioObservacionTrimestral = new HashSet<Poa_CalendarioObservacionTrimestral>();
            this.Poa_CalendarioObservacionTrimestralEstatal = new HashSet<Poa_CalendarioObservacionTrimestralEstatal>();
            this.Poa_EstructuraProgramaticaEstatalActividadAño = new HashSet<Poa_EstructuraProgramaticaEstatalActividadAño>();
            this.Poa_EstructuraProgramaticaEstatalActividadAñoMetas = new HashSet<Poa_EstructuraProgramaticaEstatalActividadAñoMetas>();
            this.Poa_Indicadores = new HashSet<Poa_Indicadores>();
            this.Poa_Mir = new HashSet<Poa_Mir>();
            this.Poa_MirHistorialEstatus = new HashSet<Poa_MirHistorialEstatus>();
            this.Poa_ProyectoArbol = new HashSet<Poa_ProyectoArbol>();
            this.Poa_ProyectosEstatales = new HashSet<Poa_ProyectosEstatales>();
            this.Poa_ProyectosEstatales1 = new HashSet<Poa_ProyectosEstatales>();
            this.Portal_Articulos = new HashSet<Portal_Articulos>();
            this.ServiciosRequisicionEventos = new HashSet<ServiciosRequisicionEventos>();
            this.ServiciosRequisicionServicios = new HashSet<ServiciosRequisicionServicios>();
            this.spd_stInscripcionConvocatoriaSede = new HashSet<spd_stInscripcionConvocatoriaSede>();
            this.Suplencia_stSuplenciaTrabajador = new HashSet<Suplencia_stSuplenciaTrabajador>();
            this.Kardex_DocumentosExpediente = new HashSet<Kardex_DocumentosExpediente>();
            this.IncidenciaPermiso_stIncidenciaTrabajador = new HashSet<IncidenciaPermiso_stIncidenciaTrabajador>();
            this.IncidenciaPermiso_stIncidenciaTrabajador1 = new HashSet<IncidenciaPermiso_stIncidenciaTrabajador>();
            this.IncidenciaPermiso_stIncidenciaTrabajador2 = new HashSet<IncidenciaPermiso_stIncidenciaTrabajador>();
            this.Nomina_IncidenciasSaldosAuxiliar = new HashSet<Nomina_IncidenciasSaldosAuxiliar>();
            this.Kardex_SolicitudEvaluaciones = new HashSet<Kardex_SolicitudEvaluaciones>();
            this.Kardex_SolicitudEvaluaciones1 = new HashSet<Kardex_SolicitudEvaluaciones>();
            this.Nomina_stNomina = new HashSet<Nomina_stNomina>();
            this.Deducciones_stDeduccionesPersonalizadas1 = new HashSet<Deducciones_stDeduccionesPersonalizadas>();
            this.Nomina_AjustePresupuestal = new HashSet<Nomina_AjustePresupuestal>();
            this.Nomina_PrestacionesAdicionales = new HashSet<Nomina_PrestacionesAdicionales>();
            this.Nomina_PrestacionesAdicionales1 = new HashSet<Nomina_PrestacionesAdicionales>();
            this.Nomina_PrestacionesAdicionales2 = new HashSet<Nomina_PrestacionesAdicionales>();
            this.Nomina_AjustePresupuestal1 = new HashSet<Nomina_AjustePresupuestal>();
            this.Nomina_AjustePresupuestal2 = new HashSet<Nomina_AjustePresupuestal>();
        }


        /// <summary>
        /// Decides whether worker idt may take a plaza change. It loads the worker's agreements,
        /// judges only the first after sorting, and writes the outcome into parenresult, which this
        /// class does not declare and so inherits. The same object is changed and returned on every
        /// call, so a caller holding an earlier result sees it overwritten by the next call.
        /// </summary>
        public override ValidacionModelos.ResultadoValidacion ValidaModelo(int idt)
        {
            Nova.Models.Convenios_stConvenioLaboralTrabajador cl = new Nova.Models.Convenios_stConvenioLaboralTrabajador();
            Nova.Models.bdNovaEntities db = new Nova.Models.bdNovaEntities();
            int idtrabajador = idt;
            // The descending sort puts the highest IdConvenioLaboralTrabajador first, so the
            // agreement judged is the one with the largest id, not necessarily the one with the
            // latest FechaInicio.
            List<Nova.Models.Convenios_stConvenioLaboralTrabajador> lcl = (from s in db.Convenios_stConvenioLaboralTrabajador
                                                                           where s.IdTrabajador == idtrabajador
                                                                           orderby s.IdConvenioLaboralTrabajador descending
                                                                           select s).ToList();

            // With no agreement the method returns at once with IsValid false, and the payment
            // date check further down never runs.
            if (lcl.Count() == 0)
            {
                parenresult.Mensaje = "El trabajador no tiene un Convenio Laboral";
                parenresult.IsValid = false;
                return parenresult;
            }

            // lcl has at least one element here, so FirstOrDefault always returns a row.
            cl = lcl.FirstOrDefault();

            // Any end date on that agreement blocks the change. Otherwise Mensaje carries the
            // agreement id as text, for example "42", so callers read Mensaje as the id whenever
            // IsValid is true.
            if (cl.FechaTermino != null)
            {
                parenresult.Mensaje = "El convenio laboral del trabajador tiene fecha de término, no procede el cambio de plaza";
                parenresult.IsValid = false;
            }
            else
            {
                parenresult.Mensaje = cl.IdConvenioLaboralTrabajador.ToString();
                parenresult.IsValid = true;
            }

            // This check runs after the agreement check and overwrites both fields, so a bad
            // payment date replaces either the id or the end-date message. The lifted comparison
            // on a nullable DateTime is reached only with a value. Example: FechaInicio on the
            // 10th and FechaInicioPago on the 9th of the same month gives IsValid false; equal
            // dates pass.
            if (FechaInicioPago != null) 
                if (FechaInicioPago < FechaInicio) 
                { 
                    parenresult.Mensaje = "La fecha de pago no puede ser menor a la de inicio del contrato"; 
                    parenresult.IsValid = false;
                }

            return parenresult;
        }

        /// <summary>
        /// Tells whether fechainicio falls inside a closed payroll period. The join keeps only
        /// Nomina_stNomina rows whose IdPlantillaNomina exists in Nomina_ctPlantillaNomina, and
        /// both bounds are inclusive. Example: a closed period running from day 1 to day 15 gives
        /// true for day 15 and false for day 16.
        /// </summary>
        public bool EstaFechaInicioPlazaEnNominaCerrada2(DateTime fechainicio, int idrcl)
        {
            Nova.Models.bdNovaEntities db = new Models.bdNovaEntities();
            bool ext = false;

            var sol = (from a in db.Nomina_ctPlantillaNomina
                       join b in db.Nomina_stNomina on a.IdPlantillaNomina equals b.IdPlantillaNomina
                       where b.EsCerrada == true
                       && (b.FechaInicio <= fechainicio && b.FechaTermino >= fechainicio)
                       select new
                       {
                           b.IdPlantillaNomina
                       });
            // Count() is executed on the server as a COUNT query; one matching period from any
            // template is enough to return true.
            if (sol.Count() > 0)
            {
                ext = true;
            }
            return ext;

        }

        /// <summary>
        /// Same test as the closed-period method but for open periods (EsCerrada false). A date can
        /// fall in both an open and a closed period when periods of different templates overlap, so
        /// the two methods are not opposites; false from both means no period covers the date.
        /// </summary>
        public bool EstaFechaInicioPlazaEnNominaAbierta2(DateTime fechainicio, int idrcl)
        {
            Nova.Models.bdNovaEntities db = new Models.bdNovaEntities();
            bool ext = false;

            var sol = (from a in db.Nomina_ctPlantillaNomina
                       join b in db.Nomina_stNomina on a.IdPlantillaNomina equals b.IdPlantillaNomina
                       where b.EsCerrada == false
                       && (b.FechaInicio <= fechainicio && b.FechaTermino >= fechainicio)
                       select new
                       {
                           b.IdPlantillaNomina
                       });
            if (sol.Count() > 0)
            {
                ext = true;
            }
            return ext;

        }

        /// <summary>
        /// Resolves a plaza-category distribution id to the IdRelacionConvenioLaboral of its
        /// category, through the join on IdCategoria.
        /// </summary>
        public int ObtenerIdRCL2(int iddpc)
        {
            Nova.Models.bdNovaEntities db = new Models.bdNovaEntities();
            var rc = (from a in db.Plazas_stDistribucionPlazaCategoria
                      join b in db.Plazas_ctCategoria on a.IdCategoria equals b.IdCategoria
                      where a.IdDistribucionPlazaCategoria == iddpc
                      select new
                      {
                          b.IdRelacionConvenioLaboral
                      });

            // First throws InvalidOperationException when iddpc has no row, or when its category
            // is absent from Plazas_ctCategoria so the inner join yields nothing.
            int rcli = rc.First().IdRelacionConvenioLaboral;
            return rcli;
        }

        /// <summary>
        /// Returns the latest FechaInicio among the worker's agreements as a short date string in
        /// the current culture, or null when the worker has none. It also stores that date in
        /// FechaInicioE for ObtenFechaTerminoConvenio.
        /// </summary>
        public string ObtenFechaInicioConvenio(int idtrabajador)
        {
            Nova.Models.bdNovaEntities db = new Nova.Models.bdNovaEntities();
            // The count guard matters because Max over a non-nullable DateTime throws on an empty
            // set; with the guard, Max always has at least one row.
            int consulta1 = db.Convenios_stConvenioLaboralTrabajador.Where(cl => (cl.IdTrabajador == idtrabajador)).Count();
            if (consulta1 > 0)
            {
                // The field and the returned string come from two separate Max queries, each sent
                // to the database.
                FechaInicioE = db.Convenios_stConvenioLaboralTrabajador.Where(cl => (cl.IdTrabajador == idtrabajador)).Max(c => c.FechaInicio);
                return db.Convenios_stConvenioLaboralTrabajador.Where(cl => (cl.IdTrabajador == idtrabajador)).Max(c => c.FechaInicio).ToShortDateString();
            }
            else
            {
                return null;
            }


        }

        /// <summary>
        /// Returns the end date of the worker's agreement whose FechaInicio equals FechaInicioE, so
        /// ObtenFechaInicioConvenio for the same worker must run first. If several agreements share
        /// that start date, Max takes the latest non-null end date. When every matching row has a
        /// null end, or nothing matches, Max yields null and ToString turns it into an empty
        /// string; null is returned only when the worker has no agreements. A value is formatted as
        /// full date and time in the current culture.
        /// </summary>
        public string ObtenFechaTerminoConvenio(int idtrabajador)
        {
            Nova.Models.bdNovaEntities db = new Nova.Models.bdNovaEntities();
            int consulta1 = db.Convenios_stConvenioLaboralTrabajador.Where(cl => (cl.IdTrabajador == idtrabajador)).Count();
            if (consulta1 > 0)
            {
                return db.Convenios_stConvenioLaboralTrabajador.Where(j => (j.IdTrabajador == idtrabajador && j.FechaInicio == FechaInicioE)).Max(c => c.FechaTermino).ToString();

            }
            else
            {
                return null;
            }

        }
        static long[] getConsultaLincencias(string condicion, object parametros = null) {
            Nova.Models.bdNovaEntities db = new Models.bdNovaEntities();
            // DapperQuery is built from the connection name "bdNovaEntities"; its connection is
            // closed at the end, after ToArray has read every row.
            Nova.Libraries.DapperQuery aDB = new Nova.Libraries.DapperQuery("bdNovaEntities");
            string sql = " select * from vwLicenciasTrabajadores q inner join " +
            @" Catalogos_ctTipoIncidenciaPermiso w on q.IdTipoIncidenciaPermiso = w.IdTipoIncidenciaPermiso
            WHERE
            w.TipoIncidenciaPermiso <> 'PERMISO CON GOCE DE SUELDO' and
              ESTATUS ='ACTIVA'  "+ condicion+@"  and (incidencia='LICENCIA SIN GOCE DE SUELDO PARA ATENDER SITUACIONES PERSONALES'
              or incidencia='LICENCIA SIN GOCE DE SUELDO PARA OCUPAR PUESTO DE ELECCIÓN POPULAR'
               or incidencia='LICENCIA SIN GOCE DE SUELDO PARA OCUPAR PUESTO DE CONFIANZA'
              or incidencia='LICENCIA SIN GOCE DE SUELDO POR ENFERMEDAD TEMPORAL DEFINITIVA'
                               )

                                 and Idkardex not in
	                            ( 
	                            select z.idkardex from vwLicenciasTrabajadores z 
		                            inner join
		                            Nomina_SuplenciasSolicitudes k on k.IdIncidenciaTrabajador=z.IdIncidenciaTrabajador
			                            
			                            
			                            where z.ESTATUS='ACTIVA' and k.EsAtendida=0
	                            )      
                                  ";
            // Dapper maps each row of the joined select onto
            // IncidenciaPermiso_stIncidenciaTrabajador by column name, ignoring columns without a
            // matching property, and only IdIncidenciaTrabajador is kept. ToArray forces the whole
            // read before aDB.Close runs.
            var old = aDB.connection.Query<Nova.Models.IncidenciaPermiso_stIncidenciaTrabajador>(sql, parametros).Select(s => s.IdIncidenciaTrabajador);
            var incidencias = old.ToArray();
            aDB.Close();
            return incidencias;
        }

        static long[] getLicenciasBase(string condicion, int idts, string tipo) {
            Nova.Models.bdNovaEntities db = new Models.bdNovaEntities();
            Nova.Libraries.DapperQuery aDB = new Nova.Libraries.DapperQuery("bdNovaEntities");
            string sql = "";
            // For incapacities the view is filtered by condicion alone, with no ESTATUS test, so
            // its leading "and" must go. Replace removes every "and" substring, case-sensitively:
            // " and ConvenioLaboral in ('BASE') " becomes "   ConvenioLaboral in ('BASE') ".
            // Kardex are then dropped when they have a request ending after the server's current
            // time whose substitute differs from the person substituted.
            if (tipo.Contains("INCAPACIDAD")) {
                condicion = condicion.Replace("and", " ");
                sql ="  select * from vwLicenciasTrabajadores  "+
                              @" where   "+
                             condicion + @"  and incidencia=@tipo" +
                              @"
                                 and Idkardex not in
	                            ( 
	                            select z.idkardex from vwLicenciasTrabajadores z 
		                            inner join
		                            Nomina_SuplenciasSolicitudes k on k.IdIncidenciaTrabajador=z.IdIncidenciaTrabajador
			                            
			                            
			                            where k.FechaTermino>GETDATE() and k.IdKardexSuplente<>k.IdKardexSuplido
	                            )      
                                  ";
            } else if (idts == 11) {

                // For idts 11 the sense flips: only kardex that already have an attended request
                // (EsAtendida=1) on an active or upcoming license are kept. The default branch
                // below keeps active or upcoming licenses unless the kardex has an unexpired
                // request that is either attended by someone else or still unattended with the
                // same kardex on both sides.
                sql = "  select * from vwLicenciasTrabajadores  " +
                           @" where ESTATUS in('ACTIVA','PROXIMA') " +
                          condicion + @"  and incidencia=@tipo
                                 and Idkardex  in
	                            ( 
	                            select z.idkardex from vwLicenciasTrabajadores z 
		                            inner join
		                            Nomina_SuplenciasSolicitudes k on k.IdIncidenciaTrabajador=z.IdIncidenciaTrabajador
			                            
			                            
			                            where z.ESTATUS in('ACTIVA','PROXIMA') and k.EsAtendida=1
	                            )      
                                  ";
            }
            else
              sql ="  select * from vwLicenciasTrabajadores  "+
                              @" where  ESTATUS in ('ACTIVA','PROXIMA')  "+
                             condicion + @"  and incidencia=@tipo" +
                              @"
                                 and Idkardex not in
	                            ( 
	                            select z.idkardex from vwLicenciasTrabajadores z 
		                            inner join
		                            Nomina_SuplenciasSolicitudes k on k.IdIncidenciaTrabajador=z.IdIncidenciaTrabajador
			                            
			                            
			                            where k.FechaTermino>GETDATE() and 
			                            z.ESTATUS='ACTIVA' and ((k.IdKardexSuplido<>k.IdKardexSuplente and k.EsAtendida=1) or 
			                            (k.IdKardexSuplido=k.IdKardexSuplente and k.EsAtendida=0))
	                            )      
                                  ";
            // Only @tipo is sent as a parameter, so any value inside condicion has to be written
            // into it as a literal.
            var old = aDB.connection.Query<Nova.Models.IncidenciaPermiso_stIncidenciaTrabajador>(sql, new { tipo }).Select(s => s.IdIncidenciaTrabajador);
            var incidencias = old.ToArray();
            aDB.Close();
            return incidencias;
        }

        /// <summary>
        /// Returns ids of active licenses for payroll change whose incidence type belongs to the
        /// 'PERMISO' category, minus kardex with an unattended request on an active license.
        /// condicion is appended right after the ESTATUS test and must begin with " and ".
        /// </summary>
        static long[] getCambioDeNomina(string condicion) {
            Nova.Models.bdNovaEntities db = new Models.bdNovaEntities();
            Nova.Libraries.DapperQuery aDB = new Nova.Libraries.DapperQuery("bdNovaEntities");
            string sql = "  select * from vwLicenciasTrabajadores  " +
                              @" where incidencia='LICENCIA SIN GOCE DE SUELDO POR CAMBIO DE NOMINA' 
                        and ESTATUS='ACTIVA' " +
             condicion + @"  and 
                             IdTipoIncidenciaPermiso in (select  IdTipoIncidenciaPermiso 
                            from Catalogos_ctTipoIncidenciaPermiso
                            where TipoIncidenciaPermiso in ('PERMISO'))
                                 and Idkardex not in
	                            ( 
	                            select z.idkardex from vwLicenciasTrabajadores z 
		                            inner join
		                            Nomina_SuplenciasSolicitudes k on k.IdIncidenciaTrabajador=z.IdIncidenciaTrabajador
			                            
			                            
			                            where z.ESTATUS='ACTIVA' and k.EsAtendida=0
	                            )      
                                  ";
            // No parameter object is passed, so condicion may hold literals only; an @name inside
            // it would reach the server unbound.
            var old = aDB.connection.Query<Nova.Models.IncidenciaPermiso_stIncidenciaTrabajador>(sql).Select(s => s.IdIncidenciaTrabajador);
            var incidencias = old.ToArray();
            aDB.Close();
            return incidencias;
        }
        /// <summary>
        /// Returns ids of active or upcoming licenses whose type is provisional escalafón, a
        /// commission to fill a vacant plaza, or anything in the INCAPACIDAD category, minus kardex
        /// with an unattended request on an active license. condicion must begin with " and ".
        /// </summary>
        static long[] getConsultaSuplenteEscalafon(string condicion) {
            Nova.Models.bdNovaEntities db = new Models.bdNovaEntities();
            Nova.Libraries.DapperQuery aDB = new Nova.Libraries.DapperQuery("bdNovaEntities");
            string sql = "  select * from vwLicenciasTrabajadores  " +
                              @" where ESTATUS in ('ACTIVA','PROXIMA')" +
             condicion + @"  and 
                             IdTipoIncidenciaPermiso in (select  IdTipoIncidenciaPermiso 
                            from Catalogos_ctTipoIncidenciaPermiso
                            where (incidencia='ESCALAFON PROVISIONAL' or incidencia='COMISIÓN PARA OCUPAR PLAZA VACANTE'
                    or TipoIncidenciaPermiso in ('INCAPACIDAD')) )

                                 and Idkardex not in
	                            ( 
	                            select z.idkardex from vwLicenciasTrabajadores z 
		                            inner join
		                            Nomina_SuplenciasSolicitudes k on k.IdIncidenciaTrabajador=z.IdIncidenciaTrabajador
			                            
			                            
			                            where z.ESTATUS='ACTIVA' and k.EsAtendida=0
	                            )      
                                  ";
            var old = aDB.connection.Query<Nova.Models.IncidenciaPermiso_stIncidenciaTrabajador>(sql).Select(s => s.IdIncidenciaTrabajador);
            var incidencias = old.ToArray();
            aDB.Close();
            return incidencias;
        }
        /// <summary>
        /// Same shape as the escalafón query but limited to paid licenses for vacation replacement;
        /// getSuplenteEscalafon uses it for idts 20.
        /// </summary>
        static long[] getLicenciaPorReposiciiondeVacaciones(string condicion) {
            Nova.Models.bdNovaEntities db = new Models.bdNovaEntities();
            Nova.Libraries.DapperQuery aDB = new Nova.Libraries.DapperQuery("bdNovaEntities");
            string sql = "  select * from vwLicenciasTrabajadores  " +
                              @" where ESTATUS in ('ACTIVA','PROXIMA')" +
             condicion + @"  and 
                             IdTipoIncidenciaPermiso in (select  IdTipoIncidenciaPermiso 
                            from Catalogos_ctTipoIncidenciaPermiso
                            where incidencia='LICENCIA CON GOCE DE SUELDO POR REPOSICIÓN DE VACACIONES') 

                                 and Idkardex not in
	                            ( 
	                            select z.idkardex from vwLicenciasTrabajadores z 
		                            inner join
		                            Nomina_SuplenciasSolicitudes k on k.IdIncidenciaTrabajador=z.IdIncidenciaTrabajador
			                            
			                            
			                            where z.ESTATUS='ACTIVA' and k.EsAtendida=0
	                            )      
                                  ";
            var old = aDB.connection.Query<Nova.Models.IncidenciaPermiso_stIncidenciaTrabajador>(sql).Select(s => s.IdIncidenciaTrabajador);
            var incidencias = old.ToArray();
            aDB.Close();
            return incidencias;
        }

       
       /// <summary>
       /// Widens the escalafón query by also accepting every type in the 'PERMISO' category;
       /// getSuplenteEscalafon uses it for idts 18 and 8.
       /// </summary>
       static long[] getConsultaSuplenteEscalafonIngreso(string condicion) {
            Nova.Models.bdNovaEntities db = new Models.bdNovaEntities();
            Nova.Libraries.DapperQuery aDB = new Nova.Libraries.DapperQuery("bdNovaEntities");
            string sql = "  select * from vwLicenciasTrabajadores  " +
                              @" where ESTATUS in ('ACTIVA','PROXIMA')" +
             condicion + @"  and 
                             IdTipoIncidenciaPermiso in (select  IdTipoIncidenciaPermiso 
                            from Catalogos_ctTipoIncidenciaPermiso
                            where (incidencia='ESCALAFON PROVISIONAL' or incidencia='COMISIÓN PARA OCUPAR PLAZA VACANTE'
                    or TipoIncidenciaPermiso in ('INCAPACIDAD') or  TipoIncidenciaPermiso in ('PERMISO')) )

                                 and Idkardex not in
	                            ( 
	                            select z.idkardex from vwLicenciasTrabajadores z 
		                            inner join
		                            Nomina_SuplenciasSolicitudes k on k.IdIncidenciaTrabajador=z.IdIncidenciaTrabajador
			                            
			                            
			                            where z.ESTATUS='ACTIVA' and k.EsAtendida=0
	                            )      
                                  ";
            var old = aDB.connection.Query<Nova.Models.IncidenciaPermiso_stIncidenciaTrabajador>(sql).Select(s => s.IdIncidenciaTrabajador);
            var incidencias = old.ToArray();
            aDB.Close();
            return incidencias;
        }
        /// <summary>
        /// Finds one open license for worker idt. Because idt is an int, the appended text holds
        /// only digits and an optional minus sign. The result is whichever matching row the
        /// database returns first, with no ordering, or null when there is none. Each call opens
        /// two connections: Dapper for the ids and an EF context for the entity.
        /// </summary>
        public static IncidenciaPermiso_stIncidenciaTrabajador getLicenciaTrabajador(int idt) {
            Nova.Models.bdNovaEntities db = new Nova.Models.bdNovaEntities();
            string condicion = "";
            condicion = " and IdTrabajador="+idt.ToString();
            // Contains on a local long[] becomes a SQL IN list, so the second query grows with the
            // number of ids returned here.
            long[] incidencias =getConsultaLincencias(condicion);
            var ii = (from f in db.IncidenciaPermiso_stIncidenciaTrabajador
                         where incidencias.Contains(f.IdIncidenciaTrabajador)
                         select f).FirstOrDefault();
            return ii;
        }

        public static List<IncidenciaPermiso_stIncidenciaTrabajador> getLicencias(string ConvenioLaboral = null) {
            Nova.Models.bdNovaEntities db = new Nova.Models.bdNovaEntities();

            string condicion = "";
            if (ConvenioLaboral != null)
                condicion = " and ConvenioLaboral in (@ConvenioLaboral)";
            // The anonymous parameter object is passed whether or not condicion refers to it.
            long[] incidencias = getConsultaLincencias(condicion, new { ConvenioLaboral });
            var ii = (from f in db.IncidenciaPermiso_stIncidenciaTrabajador
                      where incidencias.Contains(f.IdIncidenciaTrabajador)
                      select f);
            return ii.ToList();
        }
        /// <summary>
        /// Returns incidences in the 'BAJAS' category that have no substitution request yet and
        /// whose worker is not currently 'ALTA'. Both exclusion lists are first loaded into memory
        /// and then sent back as IN lists. The worker id is reached by following the incidence to
        /// its agreement-category row and then to the agreement.
        /// </summary>
        public static List<IncidenciaPermiso_stIncidenciaTrabajador> getBajasActivas() {
            Nova.Models.bdNovaEntities db = new Nova.Models.bdNovaEntities();
            var y = (from x in db.vwDatosAspirantesTrabajadores where x.EstatusTrabajador == "ALTA" select x.IdTrabajador).ToList();
            // solicitudes is long?[] because IdIncidenciaTrabajador is nullable in
            // Nomina_SuplenciasSolicitudes.
            long?[] solicitudes = (from c in db.Nomina_SuplenciasSolicitudes select c.IdIncidenciaTrabajador).ToArray();

            var ii = (from f in db.IncidenciaPermiso_stIncidenciaTrabajador
                      where f.Catalogos_ctTipoIncidencia.Catalogos_ctTipoIncidenciaPermiso.TipoIncidenciaPermiso == "BAJAS"
                      && !solicitudes.Contains(f.IdIncidenciaTrabajador) && !y.Contains((int)f.Convenios_stConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.IdTrabajador)
                      select f).ToList();

            // ii is already a List here; calling ToList again returns a new copy of it.
            return ii.ToList();
        }
        /// <summary>
        /// Open licenses limited to BASE, CONTRATO and CONFIANZA agreements, fixed in the SQL text,
        /// so no parameters are sent.
        /// </summary>
        public static List<IncidenciaPermiso_stIncidenciaTrabajador> getLicenciasDocentes() {
            Nova.Models.bdNovaEntities db = new Nova.Models.bdNovaEntities();

            string condicion = "";
            condicion = " and ConvenioLaboral in ('BASE','CONTRATO','CONFIANZA')";
            long[] incidencias = getConsultaLincencias(condicion);

            var ii = (from f in db.IncidenciaPermiso_stIncidenciaTrabajador
                      where incidencias.Contains(f.IdIncidenciaTrabajador)
                      select f);


            return ii.ToList();
        }
        /// <summary>
        /// Picks the licenses that a substitute of kind idts may cover. Each case gets ids from one
        /// SQL helper and reloads them as entities in this method's context; any idts without a
        /// case returns an empty list. condicion starts as all three agreement kinds, and only the
        /// cases 12 to 16 keep that default.
        /// </summary>
        public static List<IncidenciaPermiso_stIncidenciaTrabajador> getSuplenteEscalafon(int idts) {
            Nova.Models.bdNovaEntities db = new Nova.Models.bdNovaEntities();
            string suplente = "";
            // 18 and 20 use a fixed name. Any other idts must have a row in Nomina_SuplenciaTipo,
            // because FirstOrDefault gives null for a missing id and reading TipoSuplencia then
            // throws NullReferenceException.
            if (idts == 18 || idts == 20)
                suplente = "ESCALAFON PROVISIONAL";
            else
                suplente = (from z in db.Nomina_SuplenciaTipo where z.IdTipoSuplencia == idts select z).FirstOrDefault().TipoSuplencia;
            
            string condicion = "";
            List<IncidenciaPermiso_stIncidenciaTrabajador> lista = new List<IncidenciaPermiso_stIncidenciaTrabajador>();
            condicion = " and ConvenioLaboral in ('BASE','CONTRATO','CONFIANZA') ";
            switch (idts) {
                case 5: // CAMBIO DE HORARIO
                    // Case 5 takes the ids from getBajasActivas and queries them again here, so
                    // the returned entities belong to this method's context rather than the one
                    // getBajasActivas opened.
                    List<IncidenciaPermiso_stIncidenciaTrabajador> baj = getBajasActivas();
                    long[] inci = baj.Select(q => q.IdIncidenciaTrabajador).ToArray();
                    lista = (from f in db.IncidenciaPermiso_stIncidenciaTrabajador
                             where inci.Contains(f.IdIncidenciaTrabajador)
                             select f).ToList();
                    break;
                case 18: // AUXILIAR
                    condicion = " and ConvenioLaboral in ('BASE') ";
                    // 18 runs the widened escalafón query for BASE only; case 8 below runs the
                    // same query for BASE and CONFIANZA.
                    long[] incidencias1 = getConsultaSuplenteEscalafonIngreso(condicion);
                    lista = (from f in db.IncidenciaPermiso_stIncidenciaTrabajador
                             where incidencias1.Contains(f.IdIncidenciaTrabajador)
                             select f).ToList();
                    break;
                case 20: // AUXILIAR SP
                    condicion = " and ConvenioLaboral in ('BASE') ";
                    long[] incidencias20 = getLicenciaPorReposiciiondeVacaciones(condicion);
                    lista = (from f in db.IncidenciaPermiso_stIncidenciaTrabajador
                             where incidencias20.Contains(f.IdIncidenciaTrabajador)
                             select f).ToList();
                    break;
                case 8:
                    condicion = " and ConvenioLaboral in ('BASE','CONFIANZA') ";
                    long[] incidencias = getConsultaSuplenteEscalafonIngreso(condicion);
                    lista = (from f in db.IncidenciaPermiso_stIncidenciaTrabajador
                             where incidencias.Contains(f.IdIncidenciaTrabajador)
                             select f).ToList();
                    break;
                case 7: //Cambio de nomina
                    condicion = " and ConvenioLaboral in ('BASE') ";
                    long[] incidencias2 = getCambioDeNomina(condicion);
                    lista = (from f in db.IncidenciaPermiso_stIncidenciaTrabajador
                             where incidencias2.Contains(f.IdIncidenciaTrabajador)
                             select f).ToList();
                    break;
                // For these three kinds suplente is the TipoSuplencia name, matched exactly
                // against incidencia in getLicenciasBase. idts 11 also selects the
                // attended-request SQL there, unless the name contains "INCAPACIDAD", which takes
                // precedence.
                case 1: //cambio de adscripción
                case 10: // incapacidad por enfermedad temporal
                case 11: 
                    condicion = " and ConvenioLaboral in ('BASE') ";
                    long[] incidencias3 = getLicenciasBase(condicion, idts, suplente);
                    lista = (from f in db.IncidenciaPermiso_stIncidenciaTrabajador
                             where incidencias3.Contains(f.IdIncidenciaTrabajador)
                             select f).ToList();
                    break;
                case 12:// incapacidad por gravidez
                case 13: // incapacidad por enfermedad profesional 
                case 14: // incapacidad por maternidad
                case 15: // incapacidad por accidente en tarabajo
                case 16: // incapacidad por riesgo de trabajo
                    // These cases keep the three-kind default condicion; if suplente contains
                    // "INCAPACIDAD", getLicenciasBase strips the "and" from it before pasting it
                    // after WHERE.
                    long[] incidencias5 = getLicenciasBase(condicion, idts, suplente);
                    lista = (from f in db.IncidenciaPermiso_stIncidenciaTrabajador
                             where incidencias5.Contains(f.IdIncidenciaTrabajador)
                             select f).ToList();
                    break;
                case 17://cambio de jornada
                    condicion = " and ConvenioLaboral in ('BASE') ";
                    // Like cases 1 and 10, the SQL shape is chosen inside getLicenciasBase from
                    // suplente, limited here to BASE agreements.
                    long[] incidencias4 = getLicenciasBase(condicion, idts, suplente);
                    lista = (from f in db.IncidenciaPermiso_stIncidenciaTrabajador
                             where incidencias4.Contains(f.IdIncidenciaTrabajador)
                             select f).ToList();
                    break;
            }
            // lista is still the empty list created above when idts matched no case.
            return lista;
        }
        /// <summary>
        /// Lists rows of vwDatosAspirantesTrabajadores that could act as substitutes for kind idts,
        /// filtered by estatus, ConvenioLaboral and RelacionConvenioLaboral. relcon and tipo are
        /// tested with substring Contains, so "ADMINISTRATIVO-BASE" passes both a "BASE" test and
        /// an "ADMINISTRATIVO" test, and the order of each if chain decides the branch. Unlisted
        /// idts return an empty list.
        /// </summary>
        public static List<vwDatosAspirantesTrabajadores> getDocentesPosiblesSuplentes(int idts, string relcon, string tipo) {
            Nova.Models.bdNovaEntities db = new Models.bdNovaEntities();
            // condicion is a two-slot list of accepted values; most cases fill only slot 1 and
            // leave slot 0 null. The queries capture the array itself, so a slot changed after a
            // query has run does not change that query's result.
            string[] condicion = new string[2];
            List<vwDatosAspirantesTrabajadores> lista = new List<vwDatosAspirantesTrabajadores>();
            switch (idts) {
                case 21://BAJA
                    condicion[1] = "BASE";
                    // BAJA rows whose ConvenioLaboral is in condicion, which holds "BASE" in slot
                    // 1.
                    lista = (from f in db.vwDatosAspirantesTrabajadores where f.EstatusTrabajador == "BAJA" && condicion.Contains(f.ConvenioLaboral) select f).ToList();
                    break;
                case 1://cambio de adscripción
                case 2://cambio de función
                    condicion[1] = "CONTRATO";
                    // Cases 1 and 2 return every row of the view without any filter.
                    lista = (from f in db.vwDatosAspirantesTrabajadores select f).ToList();
                    break;
                case 5: // CAMBIO DE HORARIO
                    condicion[1] = "BASE";
                    lista = (from f in db.vwDatosAspirantesTrabajadores where (f.EstatusTrabajador == "ASPIRANTE" || f.EstatusTrabajador == "ALTA") && (condicion.Contains(f.ConvenioLaboral) || f.ConvenioLaboral == null) select f).ToList();
                    break;
                case 7:
                    condicion[1] = "BASE";

                    // Collects worker ids holding an active or upcoming BASE license for payroll
                    // change; Contains on ESTATUS and ConvenioLaboral is translated to SQL LIKE,
                    // so any value containing those words matches. Only ALTA BASE rows among those
                    // ids are then returned.
                    var licencias = (from a in db.vwLicenciasTrabajadores
                                         where (a.ESTATUS.Contains("ACTIVA") || a.ESTATUS.Contains("PROXIMA")) &&  a.ConvenioLaboral.Contains("BASE") 
                                     && a.Incidencia =="LICENCIA SIN GOCE DE SUELDO POR CAMBIO DE NOMINA"
                                     select a.IdTrabajador).ToArray();

                    lista = (from f in db.vwDatosAspirantesTrabajadores where f.EstatusTrabajador == "ALTA"  && licencias.Contains((int)f.IdTrabajador) && (condicion.Contains(f.ConvenioLaboral)) select f).ToList();
                    break;
                case 14:
                    // A relcon containing BASE gets a broad ORed filter: any aspirant, any row
                    // whose RelacionConvenioLaboral is BASE or CONTRATO, anyone with a
                    // ConvenioLaboral, or any BAJA. A relcon containing neither BASE nor CONFIANZA
                    // leaves the list empty.
                    if (relcon.Contains("BASE")) {
                        condicion[1] = "BASE";
                        condicion[0] = "CONTRATO";
                        lista = (from f in db.vwDatosAspirantesTrabajadores where (f.EstatusTrabajador == "ASPIRANTE" || condicion.Contains(f.RelacionConvenioLaboral) || f.ConvenioLaboral != null || f.EstatusTrabajador == "BAJA") select f).ToList();
                    }
                    else if (relcon.Contains("CONFIANZA")) {
                        condicion[1] = "CONFIANZA";
                        condicion[0] = "";
                        lista = (from f in db.vwDatosAspirantesTrabajadores where (condicion.Contains(f.RelacionConvenioLaboral) || f.ConvenioLaboral != null || f.EstatusTrabajador == "BAJA") select f).ToList();
                    }
                    break;
                case 6://cambio de plaza
                case 10:
                case 12:
                case 13:
                case 15:
                case 16:
                    // Only 13, 15 and 16 pass this test; 6, 10 and 12 fall to the else and get
                    // every row that has a ConvenioLaboral. Inside, BASE is tested first, so
                    // "ADMINISTRATIVO-BASE" takes the first branch and only a relcon without BASE
                    // or CONFIANZA reaches the ADMINISTRATIVO-CONTRATO branch.
                    if (idts > 12) {

                        if (relcon.Contains("BASE")) {
                            condicion[1] = "BASE";
                            condicion[0] = "CONTRATO";
                            lista = (from f in db.vwDatosAspirantesTrabajadores where (condicion.Contains(f.RelacionConvenioLaboral) || f.ConvenioLaboral != null || f.EstatusTrabajador == "BAJA" || f.EstatusTrabajador == "ASPIRANTE") select f).ToList();
                        }
                        else if (relcon.Contains("CONFIANZA")) {
                            condicion[1] = "CONFIANZA";
                            condicion[0] = "";
                            lista = (from f in db.vwDatosAspirantesTrabajadores where (condicion.Contains(f.RelacionConvenioLaboral) || f.ConvenioLaboral != null || f.EstatusTrabajador == "BAJA" ) select f).ToList();
                        }
                        else if (relcon.Contains("ADMINISTRATIVO-CONTRATO")) {
                            lista = (from f in db.vwDatosAspirantesTrabajadores where (f.EstatusTrabajador == "BAJA" || f.EstatusTrabajador == "ASPIRANTE") select f).ToList();
                        }

                    } else
                        lista = (from f in db.vwDatosAspirantesTrabajadores where f.ConvenioLaboral != null select f).ToList();
                    break;
                case 8://LICENCIA SIN GOCE DE SUELDO PARA ATENDER SITUACIONES PERSONALES
                    // The exact tipo comparison is tested before relcon, so this kind always
                    // yields ALTA BASE rows with RestringirMenu null whose RelacionConvenioLaboral
                    // is ADMINISTRATIVO-BASE, whatever relcon says.
                    if (tipo == "LICENCIA SIN GOCE DE SUELDO PARA OCUPAR PUESTO DE CONFIANZA") {
                        condicion[1] = "ADMINISTRATIVO-BASE";
                        lista = (from f in db.vwDatosAspirantesTrabajadores where f.EstatusTrabajador == "ALTA"
                                 && f.ConvenioLaboral == "BASE"
                                 && f.RestringirMenu == null
                                 && (condicion.Contains(f.RelacionConvenioLaboral) || f.ConvenioLaboral == null) select f).ToList();
                    } else if (relcon.Contains("ADMINISTRATIVO")) {

                        // Administrative incapacities accept ALTA administrative workers plus any
                        // BAJA or ASPIRANTE row, all with BASE ConvenioLaboral and RestringirMenu
                        // null; other administrative kinds get ALTA ADMINISTRATIVO-BASE rows only.
                        if (tipo.Contains("INCAPACIDAD")) {
                            if (relcon.Contains("ADMINISTRATIVO")) {
                                condicion[1] = "BASE";
                                lista = (from f in db.vwDatosAspirantesTrabajadores where ((f.RelacionLaboral == "ADMINISTRATIVO" && f.EstatusTrabajador == "ALTA") || f.EstatusTrabajador == "BAJA" || f.EstatusTrabajador == "ASPIRANTE")
                                         && f.ConvenioLaboral == "BASE"
                                         && f.RestringirMenu == null
                                         && (condicion.Contains(f.ConvenioLaboral) || f.ConvenioLaboral == null) select f).ToList();
                            }
                        } else {
                            condicion[1] = "ADMINISTRATIVO-BASE";
                            lista = (from f in db.vwDatosAspirantesTrabajadores where f.EstatusTrabajador == "ALTA"
                                     && f.ConvenioLaboral == "BASE"
                                     && f.RestringirMenu == null
                                     && (condicion.Contains(f.RelacionConvenioLaboral) || f.ConvenioLaboral == null) select f).ToList();
                        }


                    } else {
                        // Any relcon without ADMINISTRATIVO lands here: BASE rows whose
                        // RelacionConvenioLaboral is DOCENTE-BASE and RestringirMenu is null, of
                        // any estatus.
                        condicion[1] = "DOCENTE-BASE";
                        lista = (from f in db.vwDatosAspirantesTrabajadores where
                                 f.ConvenioLaboral == "BASE"
                                 && f.RestringirMenu == null
                                 && (condicion.Contains(f.RelacionConvenioLaboral) || f.ConvenioLaboral == null) select f).ToList();
                    }
                    break;
                case 17://cambio de jornada
                    // Runs two queries: first ALTA BASE workers on the same side as relcon, then,
                    // after flipping condicion[1], ALTA BASE workers of the other side who hold a
                    // license for payroll change. Example: relcon "DOCENTE-BASE" returns
                    // DOCENTE-BASE workers first, then ADMINISTRATIVO-BASE ones with that license.
                    // The first ToList has to execute before the flip, since the query reads
                    // condicion only when it runs.
                    if (relcon.Contains("ADMINISTRATIVO")) {
                        condicion[1] = "ADMINISTRATIVO-BASE";
                    } else if (relcon.Contains("DOCENTE")) {
                        condicion[1] = "DOCENTE-BASE";
                    }
                    lista = (from f in db.vwDatosAspirantesTrabajadores where f.EstatusTrabajador == "ALTA"
                             && f.ConvenioLaboral == "BASE"
                             && f.RestringirMenu == null
                             && (condicion.Contains(f.RelacionConvenioLaboral) || f.ConvenioLaboral == null) select f).ToList();
                    if (relcon.Contains("DOCENTE")) {
                        condicion[1] = "ADMINISTRATIVO-BASE";
                    } else if (relcon.Contains("ADMINISTRATIVO")) {
                        condicion[1] = "DOCENTE-BASE";
                    }
                    var ls = (from f in db.vwDatosAspirantesTrabajadores
                              where f.EstatusTrabajador == "ALTA" && f.ConvenioLaboral == "BASE"
                              && f.Incidencia == "LICENCIA SIN GOCE DE SUELDO POR CAMBIO DE NOMINA"
                              && (condicion.Contains(f.RelacionConvenioLaboral) || f.ConvenioLaboral == null) select f).ToList();
                    // The other-side workers are appended after the same-side ones, keeping that
                    // order in the returned list.
                    lista.AddRange(ls);
                    break;
                case 18: // AUXILIAR
                    // 18 takes any BAJA or ASPIRANTE row; case 20 below also admits ALTA workers
                    // whose ConvenioLaboral is CONTRATO.
                    lista = (from f in db.vwDatosAspirantesTrabajadores where f.EstatusTrabajador == "BAJA" || f.EstatusTrabajador == "ASPIRANTE"  select f).ToList();
                    break;
                case 20: // AUXILIAR SP
                    lista = (from f in db.vwDatosAspirantesTrabajadores where f.EstatusTrabajador == "BAJA" || f.EstatusTrabajador == "ASPIRANTE" || (f.EstatusTrabajador == "ALTA" && f.ConvenioLaboral == "CONTRATO") select f).ToList();
                    break;
                    
            }
            return lista;
        }

        /// <summary>
        /// Tells whether fechainicio lies inside a closed payroll period of any template, with both
        /// period bounds inclusive; a single match is enough for true.
        /// </summary>
        public bool EstaFechaInicioPlazaEnNominaCerrada(DateTime fechainicio, int idrcl)
        {
            Nova.Models.bdNovaEntities db = new Models.bdNovaEntities();
            bool ext = false;

            var sol = (from a in db.Nomina_ctPlantillaNomina 
                           join b in db.Nomina_stNomina on a.IdPlantillaNomina equals b.IdPlantillaNomina
                       where b.EsCerrada==true
                       &&  (b.FechaInicio <= fechainicio && b.FechaTermino >= fechainicio)
                      select new
                      {
                          b.IdPlantillaNomina
                      });
            if (sol.Count() > 0) {
                    ext = true;
                }
            return ext;
            
        }

        /// <summary>
        /// Tells whether fechainicio lies inside an open payroll period, with the same inclusive
        /// bounds; a true here does not rule out a true from the closed-period check.
        /// </summary>
        public bool EstaFechaInicioPlazaEnNominaAbierta(DateTime fechainicio,int idrcl)
        {
            Nova.Models.bdNovaEntities db = new Models.bdNovaEntities();
            bool ext = false;

        var sol = (from a in db.Nomina_ctPlantillaNomina
                   join b in db.Nomina_stNomina on a.IdPlantillaNomina equals b.IdPlantillaNomina
                       where b.EsCerrada==false
                       && (b.FechaInicio <= fechainicio && b.FechaTermino >= fechainicio)
                       select new
                       {
                           b.IdPlantillaNomina
                       });
            if (sol.Count() > 0)
                {
                    ext = true;
                }
            return ext;

        }

        /// <summary>
        /// Uses the same join as ObtenerIdRCL2 but with FirstOrDefault: when iddpc has no match,
        /// the anonymous result is null and reading IdRelacionConvenioLaboral throws
        /// NullReferenceException rather than InvalidOperationException.
        /// </summary>
        public int ObtenerIdRCL(int iddpc)
        {
            Nova.Models.bdNovaEntities db = new Models.bdNovaEntities();
            var rc = (from a in db.Plazas_stDistribucionPlazaCategoria 
                      join b in db.Plazas_ctCategoria on a.IdCategoria equals b.IdCategoria
                      where a.IdDistribucionPlazaCategoria == iddpc
                      select new
                      {
                          b.IdRelacionConvenioLaboral
                      });

            int rcli = rc.FirstOrDefault().IdRelacionConvenioLaboral;

            return rcli;
        }


        
    }
}
