/*
 * Exposes one relational database to the application through an Entity Framework 6 DbContext built
 * from a database-first model. The connection string named in the constructor carries the model
 * metadata. OnModelCreating throws, so the model can never be inferred by Code First conventions.
 * Each DbSet property gives LINQ querying and change tracking for one mapped entity type. Every
 * wrapper method below that takes arguments first turns each one into an ObjectParameter, with a
 * null argument becoming a typed null. It then calls the matching function import through the
 * underlying ObjectContext. getAntiguedad returns a composable IQueryable, the other wrappers
 * return an ObjectResult or a row count, and all calls share this context's connection and
 * transaction.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace Nova.Models
{
    /// <summary>
    /// An instance holds a change tracker, an identity map and a connection, and it is not
    /// thread-safe. Use one instance per unit of work on a single thread and dispose it afterwards,
    /// so that its connection is released and stale tracked entities do not leak into later work.
    /// Everything below goes through the same instance, so an entity loaded through a DbSet and a
    /// stored procedure called through a wrapper see the same connection. They do not see the same
    /// cached state, though: a procedure's writes do not refresh entities this context has already
    /// tracked.
    /// </summary>
    public class bdNovaEntities : DbContext
    {
        /// <summary>
        /// The "name=" form makes Entity Framework look the value up only as a connection-string
        /// entry in the application configuration. If no entry with that name exists, it throws
        /// instead of treating the text as a raw connection string or building a database by
        /// convention. The entry has to be an Entity Framework connection string that carries the
        /// metadata for the conceptual, storage and mapping models. Without that metadata, Code
        /// First would try to build the model and OnModelCreating would throw.
        /// </summary>
        public bdNovaEntities()
            : base("name=bdNovaEntities")
        {
        }
    
        /// <summary>
        /// In Entity Framework 6 this hook runs only when the context has to build its model by
        /// Code First conventions. That happens when the connection string is a plain provider
        /// string with no model metadata. With the expected metadata-bearing connection string, EF
        /// loads the model from that metadata and never calls this method. Reaching this method
        /// therefore means the configuration is wrong.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing UnintentionalCodeFirstException stops EF from quietly inferring tables from
            // the entity classes. An inferred model could mismatch the real schema, and on an
            // initializer could even try to create or change the database. Removing this line
            // would turn a clear configuration error into silent Code First behaviour.
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// DbContext finds every public DbSet property with a setter when it is constructed and
        /// assigns it a set instance, so none of these properties is null on a new context. They
        /// are virtual so that a derived context, such as a test double, can override them. Queries
        /// written against a set are deferred: nothing reaches the database until the query is
        /// enumerated or a method like ToList, First or Count runs it.
        /// </summary>
        public virtual DbSet<AccesoRolAplicacion> AccesoRolAplicacion { get; set; }
        public virtual DbSet<Accion> Accion { get; set; }
        public virtual DbSet<Almacen_EstructuraOrganicaAlmacen> Almacen_EstructuraOrganicaAlmacen { get; set; }
        public virtual DbSet<Aplicacion> Aplicacion { get; set; }
        public virtual DbSet<AspNetRoles> AspNetRoles { get; set; }
        public virtual DbSet<AspNetUserClaims> AspNetUserClaims { get; set; }
        public virtual DbSet<AspNetUserLogins> AspNetUserLogins { get; set; }
        public virtual DbSet<AspNetUsers> AspNetUsers { get; set; }
        public virtual DbSet<AuditoriaNomOrd2017> AuditoriaNomOrd2017 { get; set; }
        public virtual DbSet<AuditoriaNomOrd2020> AuditoriaNomOrd2020 { get; set; }
        public virtual DbSet<AudiUniverso2017> AudiUniverso2017 { get; set; }
        public virtual DbSet<AudiUniverso2020> AudiUniverso2020 { get; set; }
        public virtual DbSet<Capacitacion__ctIncidencias> Capacitacion__ctIncidencias { get; set; }
        public virtual DbSet<Capacitacion_AspiranteResultadoEvaluacion> Capacitacion_AspiranteResultadoEvaluacion { get; set; }
        public virtual DbSet<Capacitacion_ctAreaConocimiento> Capacitacion_ctAreaConocimiento { get; set; }
        public virtual DbSet<Capacitacion_ctCoordinadores> Capacitacion_ctCoordinadores { get; set; }
        public virtual DbSet<Capacitacion_ctCurso> Capacitacion_ctCurso { get; set; }
        public virtual DbSet<Capacitacion_ctEmpresa> Capacitacion_ctEmpresa { get; set; }
        public virtual DbSet<Capacitacion_ctInstructores> Capacitacion_ctInstructores { get; set; }
        public virtual DbSet<Capacitacion_ctSede> Capacitacion_ctSede { get; set; }
        public virtual DbSet<Capacitacion_PersonalExcluidoConvocactoriaCursos> Capacitacion_PersonalExcluidoConvocactoriaCursos { get; set; }
        public virtual DbSet<Capacitacion_PersonalPermitidoAreaConocimiento> Capacitacion_PersonalPermitidoAreaConocimiento { get; set; }
        public virtual DbSet<Capacitacion_PersonalPermitidoAsesoria> Capacitacion_PersonalPermitidoAsesoria { get; set; }
        public virtual DbSet<Capacitacion_PersonalPermitidoAsignatura> Capacitacion_PersonalPermitidoAsignatura { get; set; }
        public virtual DbSet<Capacitacion_PersonalPermitidoAsignaturaComplementaria> Capacitacion_PersonalPermitidoAsignaturaComplementaria { get; set; }
        public virtual DbSet<Capacitacion_PersonalPermitidoCarrera> Capacitacion_PersonalPermitidoCarrera { get; set; }
        public virtual DbSet<Capacitacion_PersonalPermitidoCategoria> Capacitacion_PersonalPermitidoCategoria { get; set; }
        public virtual DbSet<Capacitacion_PersonalPermitidoComplementaria> Capacitacion_PersonalPermitidoComplementaria { get; set; }
        public virtual DbSet<Capacitacion_PersonalPermitidoConvenioLaboral> Capacitacion_PersonalPermitidoConvenioLaboral { get; set; }
        public virtual DbSet<Capacitacion_PersonalPermitidoConvocactoriaCursos> Capacitacion_PersonalPermitidoConvocactoriaCursos { get; set; }
        public virtual DbSet<Capacitacion_PersonalPermitidoEstructuraOrganica> Capacitacion_PersonalPermitidoEstructuraOrganica { get; set; }
        public virtual DbSet<Capacitacion_PersonalPermitidoRelacionConvenioLaboral> Capacitacion_PersonalPermitidoRelacionConvenioLaboral { get; set; }
        public virtual DbSet<Capacitacion_PersonalPermitidoRelacionLaboral> Capacitacion_PersonalPermitidoRelacionLaboral { get; set; }
        public virtual DbSet<Capacitacion_stAsistencia> Capacitacion_stAsistencia { get; set; }
        public virtual DbSet<Capacitacion_stAulaSede> Capacitacion_stAulaSede { get; set; }
        public virtual DbSet<Capacitacion_stConstanciasImpresas> Capacitacion_stConstanciasImpresas { get; set; }
        public virtual DbSet<Capacitacion_stConstanciasParticipantes> Capacitacion_stConstanciasParticipantes { get; set; }
        public virtual DbSet<Capacitacion_stConvocatoria> Capacitacion_stConvocatoria { get; set; }
        public virtual DbSet<Capacitacion_stConvocatoriasCursos> Capacitacion_stConvocatoriasCursos { get; set; }
        public virtual DbSet<Capacitacion_stConvocatoriasCursosSedesAulas> Capacitacion_stConvocatoriasCursosSedesAulas { get; set; }
        public virtual DbSet<Capacitacion_stIncidenciasParticipantes> Capacitacion_stIncidenciasParticipantes { get; set; }
        public virtual DbSet<Capacitacion_stParticipantes> Capacitacion_stParticipantes { get; set; }
        public virtual DbSet<CargoSindicato> CargoSindicato { get; set; }
        public virtual DbSet<CarreraCategorias> CarreraCategorias { get; set; }
        public virtual DbSet<CarreraCorredores> CarreraCorredores { get; set; }
        public virtual DbSet<CarreraEstatus> CarreraEstatus { get; set; }
        public virtual DbSet<CarreraGenero> CarreraGenero { get; set; }
        public virtual DbSet<Catalogos_ctAccionPresupuestal> Catalogos_ctAccionPresupuestal { get; set; }
        public virtual DbSet<Catalogos_ctActividadEstatal> Catalogos_ctActividadEstatal { get; set; }
        public virtual DbSet<Catalogos_ctCapitulo> Catalogos_ctCapitulo { get; set; }
        public virtual DbSet<Catalogos_ctClasificacionLaboral> Catalogos_ctClasificacionLaboral { get; set; }
        public virtual DbSet<Catalogos_ctConcepto> Catalogos_ctConcepto { get; set; }
        public virtual DbSet<Catalogos_ctConvenioLaboral> Catalogos_ctConvenioLaboral { get; set; }
        public virtual DbSet<Catalogos_ctConvenioLaboralTipo> Catalogos_ctConvenioLaboralTipo { get; set; }
        public virtual DbSet<Catalogos_ctCreditosEmpresas> Catalogos_ctCreditosEmpresas { get; set; }
        public virtual DbSet<Catalogos_ctCuentaContable> Catalogos_ctCuentaContable { get; set; }
        public virtual DbSet<Catalogos_ctEjeEstrategico> Catalogos_ctEjeEstrategico { get; set; }
        public virtual DbSet<Catalogos_ctEncuadreProgramatico> Catalogos_ctEncuadreProgramatico { get; set; }
        public virtual DbSet<Catalogos_ctEstatusTrabajador> Catalogos_ctEstatusTrabajador { get; set; }
        public virtual DbSet<Catalogos_ctFormaDePago> Catalogos_ctFormaDePago { get; set; }
        public virtual DbSet<Catalogos_ctFuenteFinanciamiento> Catalogos_ctFuenteFinanciamiento { get; set; }
        public virtual DbSet<Catalogos_ctGrupoEstatusTrabajador> Catalogos_ctGrupoEstatusTrabajador { get; set; }
        public virtual DbSet<Catalogos_ctGrupoPercepciones> Catalogos_ctGrupoPercepciones { get; set; }
        public virtual DbSet<Catalogos_ctInstitucionFinanciera> Catalogos_ctInstitucionFinanciera { get; set; }
        public virtual DbSet<Catalogos_ctInstitucionFinancieraGrupo> Catalogos_ctInstitucionFinancieraGrupo { get; set; }
        public virtual DbSet<Catalogos_ctJornadaLaboral> Catalogos_ctJornadaLaboral { get; set; }
        public virtual DbSet<Catalogos_ctMes> Catalogos_ctMes { get; set; }
        public virtual DbSet<Catalogos_ctModalidadEstudio> Catalogos_ctModalidadEstudio { get; set; }
        public virtual DbSet<Catalogos_ctPais> Catalogos_ctPais { get; set; }
        public virtual DbSet<Catalogos_ctParametrosRelacionLaboral> Catalogos_ctParametrosRelacionLaboral { get; set; }
        public virtual DbSet<Catalogos_ctPartidaEspecifica> Catalogos_ctPartidaEspecifica { get; set; }
        public virtual DbSet<Catalogos_ctPartidaGenerica> Catalogos_ctPartidaGenerica { get; set; }
        public virtual DbSet<Catalogos_ctPartidaPresupuestal> Catalogos_ctPartidaPresupuestal { get; set; }
        public virtual DbSet<Catalogos_ctPeriodoNomina> Catalogos_ctPeriodoNomina { get; set; }
        public virtual DbSet<Catalogos_ctPeriodoSalarioDiarioIntegrado> Catalogos_ctPeriodoSalarioDiarioIntegrado { get; set; }
        public virtual DbSet<Catalogos_ctPresupuestal> Catalogos_ctPresupuestal { get; set; }
        public virtual DbSet<Catalogos_ctPrograma> Catalogos_ctPrograma { get; set; }
        public virtual DbSet<Catalogos_ctProgramaticoEstatal> Catalogos_ctProgramaticoEstatal { get; set; }
        public virtual DbSet<Catalogos_ctProgramaticoFederal> Catalogos_ctProgramaticoFederal { get; set; }
        public virtual DbSet<Catalogos_ctProyecto> Catalogos_ctProyecto { get; set; }
        public virtual DbSet<Catalogos_ctProyectoPresupuestal> Catalogos_ctProyectoPresupuestal { get; set; }
        public virtual DbSet<Catalogos_ctQuincenaMes> Catalogos_ctQuincenaMes { get; set; }
        public virtual DbSet<Catalogos_ctSalarioMinimo> Catalogos_ctSalarioMinimo { get; set; }
        public virtual DbSet<Catalogos_ctSubprograma> Catalogos_ctSubprograma { get; set; }
        public virtual DbSet<Catalogos_ctTipoCredito> Catalogos_ctTipoCredito { get; set; }
        public virtual DbSet<Catalogos_ctTipoCuentaPago> Catalogos_ctTipoCuentaPago { get; set; }
        public virtual DbSet<Catalogos_ctTipoFuente> Catalogos_ctTipoFuente { get; set; }
        public virtual DbSet<Catalogos_ctTipoGasto> Catalogos_ctTipoGasto { get; set; }
        public virtual DbSet<Catalogos_ctTipoIncidencia> Catalogos_ctTipoIncidencia { get; set; }
        public virtual DbSet<Catalogos_ctTipoIncidenciaPermiso> Catalogos_ctTipoIncidenciaPermiso { get; set; }
        public virtual DbSet<Catalogos_ctTipoSangre> Catalogos_ctTipoSangre { get; set; }
        public virtual DbSet<Catalogos_ctUnidadMedidaActualizacion> Catalogos_ctUnidadMedidaActualizacion { get; set; }
        public virtual DbSet<Catalogos_ctUnidadMixtaInfonavit> Catalogos_ctUnidadMixtaInfonavit { get; set; }
        public virtual DbSet<Catalogos_ctZonaSalarioMinimo> Catalogos_ctZonaSalarioMinimo { get; set; }
        public virtual DbSet<Cinedebates_ctDirector> Cinedebates_ctDirector { get; set; }
        public virtual DbSet<Cinedebates_ctEstatusFormato> Cinedebates_ctEstatusFormato { get; set; }
        public virtual DbSet<Cinedebates_ctFormato> Cinedebates_ctFormato { get; set; }
        public virtual DbSet<Cinedebates_ctGenero> Cinedebates_ctGenero { get; set; }
        public virtual DbSet<Cinedebates_ctPais> Cinedebates_ctPais { get; set; }
        public virtual DbSet<Cinedebates_ctPeliculas> Cinedebates_ctPeliculas { get; set; }
        public virtual DbSet<Cinedebates_stPrestamos> Cinedebates_stPrestamos { get; set; }
        public virtual DbSet<Comisiones_ComisionesSAT> Comisiones_ComisionesSAT { get; set; }
        public virtual DbSet<ComiteSindicato> ComiteSindicato { get; set; }
        public virtual DbSet<Configuracion_ctISR> Configuracion_ctISR { get; set; }
        public virtual DbSet<Configuracion_ctSubsidioEmpleo> Configuracion_ctSubsidioEmpleo { get; set; }
        public virtual DbSet<Configuracion_stIsrGrupo> Configuracion_stIsrGrupo { get; set; }
        public virtual DbSet<Controlador> Controlador { get; set; }
        public virtual DbSet<ControladorAccion> ControladorAccion { get; set; }
        public virtual DbSet<ControladorAccionUsuarioKardexExcluido> ControladorAccionUsuarioKardexExcluido { get; set; }
        public virtual DbSet<Convenios_ConvenioLaboralTrabajadorCategoriaComisiones> Convenios_ConvenioLaboralTrabajadorCategoriaComisiones { get; set; }
        public virtual DbSet<Convenios_stConvenioLaboralTrabajador> Convenios_stConvenioLaboralTrabajador { get; set; }
        public virtual DbSet<Convenios_stHomologados> Convenios_stHomologados { get; set; }
        public virtual DbSet<Convenios_stRelacionConvenioLaboral> Convenios_stRelacionConvenioLaboral { get; set; }
        public virtual DbSet<Convenios_SuplenciasControl> Convenios_SuplenciasControl { get; set; }
        public virtual DbSet<Credenciales_Entregas> Credenciales_Entregas { get; set; }
        public virtual DbSet<Credenciales_Estatus> Credenciales_Estatus { get; set; }
        public virtual DbSet<Credenciales_Impresiones> Credenciales_Impresiones { get; set; }
        public virtual DbSet<Credenciales_Incidencia> Credenciales_Incidencia { get; set; }
        public virtual DbSet<Credenciales_Incidentes> Credenciales_Incidentes { get; set; }
        public virtual DbSet<Credenciales_Inventario> Credenciales_Inventario { get; set; }
        public virtual DbSet<Credenciales_MotivoReimpresion> Credenciales_MotivoReimpresion { get; set; }
        public virtual DbSet<Credenciales_Proceso> Credenciales_Proceso { get; set; }
        public virtual DbSet<Credenciales_Reporte> Credenciales_Reporte { get; set; }
        public virtual DbSet<Credenciales_TipoReporte> Credenciales_TipoReporte { get; set; }
        public virtual DbSet<Creditos_ctCreditoEstatus> Creditos_ctCreditoEstatus { get; set; }
        public virtual DbSet<Creditos_ctCreditoTipoDescuento> Creditos_ctCreditoTipoDescuento { get; set; }
        public virtual DbSet<Creditos_stCreditoTrabajador> Creditos_stCreditoTrabajador { get; set; }
        public virtual DbSet<Creditos_stNominaCreditoTrabajador> Creditos_stNominaCreditoTrabajador { get; set; }
        public virtual DbSet<Creditos_stNominaCreditoTrabajadorNoAplicados> Creditos_stNominaCreditoTrabajadorNoAplicados { get; set; }
        public virtual DbSet<Deducciones_ctDeduccion> Deducciones_ctDeduccion { get; set; }
        public virtual DbSet<Deducciones_ctSubDeduccion> Deducciones_ctSubDeduccion { get; set; }
        public virtual DbSet<Deducciones_ctSubDeduccionClasificacion> Deducciones_ctSubDeduccionClasificacion { get; set; }
        public virtual DbSet<Deducciones_stDeduccionesPersonalizadas> Deducciones_stDeduccionesPersonalizadas { get; set; }
        public virtual DbSet<Deducciones_stNominaTrabajadorDeduccion> Deducciones_stNominaTrabajadorDeduccion { get; set; }
        public virtual DbSet<Deducciones_stNominaTrabajadorSubDeducciones> Deducciones_stNominaTrabajadorSubDeducciones { get; set; }
        public virtual DbSet<Deducciones_stPlantillaNominaDeducciones> Deducciones_stPlantillaNominaDeducciones { get; set; }
        public virtual DbSet<Deducciones_TipoSubDeduccion> Deducciones_TipoSubDeduccion { get; set; }
        public virtual DbSet<ENCyTEC_ctConferencias> ENCyTEC_ctConferencias { get; set; }
        public virtual DbSet<Grupo> Grupo { get; set; }
        public virtual DbSet<GrupoRolAplicacion> GrupoRolAplicacion { get; set; }
        public virtual DbSet<GrupoRolAplicacionCategoria> GrupoRolAplicacionCategoria { get; set; }
        public virtual DbSet<GrupoRolAplicacionClasificacionLaboral> GrupoRolAplicacionClasificacionLaboral { get; set; }
        public virtual DbSet<GrupoRolAplicacionConvenioLaboral> GrupoRolAplicacionConvenioLaboral { get; set; }
        public virtual DbSet<GrupoRolAplicacionEstructura> GrupoRolAplicacionEstructura { get; set; }
        public virtual DbSet<GrupoRolAplicacionRelacionLaboral> GrupoRolAplicacionRelacionLaboral { get; set; }
        public virtual DbSet<GrupoRolAplicacionUsuarioKardex> GrupoRolAplicacionUsuarioKardex { get; set; }
        public virtual DbSet<Incidencia_ctJustificacion> Incidencia_ctJustificacion { get; set; }
        public virtual DbSet<Incidencia_ctMotivoSuspension> Incidencia_ctMotivoSuspension { get; set; }
        public virtual DbSet<Incidencia_stSuspensionPagoTrabajador> Incidencia_stSuspensionPagoTrabajador { get; set; }
        public virtual DbSet<Incidencias_stNominaTrabajadorIncidenciaDeduccion> Incidencias_stNominaTrabajadorIncidenciaDeduccion { get; set; }
        public virtual DbSet<Juridico_ctAmonestacion> Juridico_ctAmonestacion { get; set; }
        public virtual DbSet<Juridico_ctProceso> Juridico_ctProceso { get; set; }
        public virtual DbSet<Juridico_stAmonestacionTrabajador> Juridico_stAmonestacionTrabajador { get; set; }
        public virtual DbSet<Juridico_stProcesoTrabajador> Juridico_stProcesoTrabajador { get; set; }
        public virtual DbSet<Kardex_ctDatosPersonalesFotografias> Kardex_ctDatosPersonalesFotografias { get; set; }
        public virtual DbSet<Kardex_ctParentesco> Kardex_ctParentesco { get; set; }
        /// <summary>
        /// Find on a set like this one first looks in the context's tracked entities for the given
        /// key. It goes to the database only when no tracked entity has that key, and it returns
        /// null when neither holds a match. A repeated Find for the same key within one context
        /// therefore costs no second round trip, but it also will not see changes made in the
        /// database after the first load.
        /// </summary>
        public virtual DbSet<Kardex_ctTrabajador> Kardex_ctTrabajador { get; set; }
        public virtual DbSet<Kardex_ctTrabajadorGafetes> Kardex_ctTrabajadorGafetes { get; set; }
        public virtual DbSet<Kardex_ctTrabajadorGafetesEdificio> Kardex_ctTrabajadorGafetesEdificio { get; set; }
        public virtual DbSet<Kardex_EstadoCivil> Kardex_EstadoCivil { get; set; }
        public virtual DbSet<Kardex_NivelEstudio> Kardex_NivelEstudio { get; set; }
        public virtual DbSet<Kardex_stDatosFamiliares> Kardex_stDatosFamiliares { get; set; }
        public virtual DbSet<Kardex_stEstatusTrabajador> Kardex_stEstatusTrabajador { get; set; }
        public virtual DbSet<Kardex_stGradoAcademicoFotografia> Kardex_stGradoAcademicoFotografia { get; set; }
        public virtual DbSet<Kardex_stNotasDesfavorables> Kardex_stNotasDesfavorables { get; set; }
        public virtual DbSet<Kardex_stTrabajadorCuentas> Kardex_stTrabajadorCuentas { get; set; }
        public virtual DbSet<Kardex_stTrabajadorFormacionAcademica> Kardex_stTrabajadorFormacionAcademica { get; set; }
        public virtual DbSet<Kardex_TipoDocumento> Kardex_TipoDocumento { get; set; }
        public virtual DbSet<MaterialDidactico_Asignaturas> MaterialDidactico_Asignaturas { get; set; }
        public virtual DbSet<MaterialDidactico_AsignaturaTitulo> MaterialDidactico_AsignaturaTitulo { get; set; }
        public virtual DbSet<MaterialDidactico_ctConvocatoria> MaterialDidactico_ctConvocatoria { get; set; }
        public virtual DbSet<MaterialDidactico_InventarioTitulo> MaterialDidactico_InventarioTitulo { get; set; }
        public virtual DbSet<MaterialDidactico_Modalidad> MaterialDidactico_Modalidad { get; set; }
        public virtual DbSet<MaterialDidactico_Solicitud> MaterialDidactico_Solicitud { get; set; }
        public virtual DbSet<MaterialDidactico_SolicitudDetalle> MaterialDidactico_SolicitudDetalle { get; set; }
        public virtual DbSet<MaterialDidactico_stTrabajadorAsignatura> MaterialDidactico_stTrabajadorAsignatura { get; set; }
        public virtual DbSet<MaterialDidactico_TipoMaterial> MaterialDidactico_TipoMaterial { get; set; }
        public virtual DbSet<MaterialDidactico_Titulo> MaterialDidactico_Titulo { get; set; }
        public virtual DbSet<Mst_ComentariosReporte> Mst_ComentariosReporte { get; set; }
        public virtual DbSet<Mst_ComentariosTicket> Mst_ComentariosTicket { get; set; }
        public virtual DbSet<Mst_EntregaReporte> Mst_EntregaReporte { get; set; }
        public virtual DbSet<Mst_EquipoComputo> Mst_EquipoComputo { get; set; }
        public virtual DbSet<Mst_EstatusReporte> Mst_EstatusReporte { get; set; }
        public virtual DbSet<Mst_EstatusTicket> Mst_EstatusTicket { get; set; }
        public virtual DbSet<Mst_EstructuraOrganicaProveedorInternet> Mst_EstructuraOrganicaProveedorInternet { get; set; }
        public virtual DbSet<Mst_FormaContactoTicket> Mst_FormaContactoTicket { get; set; }
        public virtual DbSet<Mst_GrupoReporte> Mst_GrupoReporte { get; set; }
        public virtual DbSet<Mst_MarcaEquipoComputo> Mst_MarcaEquipoComputo { get; set; }
        public virtual DbSet<Mst_ModeloEquipoComputo> Mst_ModeloEquipoComputo { get; set; }
        public virtual DbSet<Mst_PrioridadTicket> Mst_PrioridadTicket { get; set; }
        public virtual DbSet<Mst_ProcesoAtencionTicket> Mst_ProcesoAtencionTicket { get; set; }
        public virtual DbSet<Mst_Proveedor> Mst_Proveedor { get; set; }
        public virtual DbSet<Mst_ProveedorTipoServicio> Mst_ProveedorTipoServicio { get; set; }
        public virtual DbSet<Mst_Reporte> Mst_Reporte { get; set; }
        public virtual DbSet<Mst_SolucionReporte> Mst_SolucionReporte { get; set; }
        public virtual DbSet<Mst_Ticket> Mst_Ticket { get; set; }
        public virtual DbSet<Mst_TipoEquipoComputo> Mst_TipoEquipoComputo { get; set; }
        public virtual DbSet<Mst_TipoInternet> Mst_TipoInternet { get; set; }
        public virtual DbSet<Mst_TipoServicio> Mst_TipoServicio { get; set; }
        public virtual DbSet<Mst_TipoSolucionReporte> Mst_TipoSolucionReporte { get; set; }
        public virtual DbSet<Mst_TipoTicket> Mst_TipoTicket { get; set; }
        public virtual DbSet<MstCatalogoDispositivos> MstCatalogoDispositivos { get; set; }
        public virtual DbSet<MstctClasificacionDispositivo> MstctClasificacionDispositivo { get; set; }
        public virtual DbSet<MstctClasificacionTI> MstctClasificacionTI { get; set; }
        public virtual DbSet<MstctDispositivo> MstctDispositivo { get; set; }
        public virtual DbSet<MstctMarcas> MstctMarcas { get; set; }
        public virtual DbSet<MstctPropiedadTI> MstctPropiedadTI { get; set; }
        public virtual DbSet<MstMarcaModeloDispositivo> MstMarcaModeloDispositivo { get; set; }
        public virtual DbSet<MstPropiedadDispositivo> MstPropiedadDispositivo { get; set; }
        public virtual DbSet<Nomina_AnticipoAguinaldo> Nomina_AnticipoAguinaldo { get; set; }
        public virtual DbSet<Nomina_ApoyoEstudios> Nomina_ApoyoEstudios { get; set; }
        public virtual DbSet<Nomina_CalendarioEventos> Nomina_CalendarioEventos { get; set; }
        public virtual DbSet<Nomina_CalendarioTipoEvento> Nomina_CalendarioTipoEvento { get; set; }
        public virtual DbSet<Nomina_ComisionesTrabajador> Nomina_ComisionesTrabajador { get; set; }
        public virtual DbSet<Nomina_Configuracion> Nomina_Configuracion { get; set; }
        public virtual DbSet<Nomina_ctPlantillaGrupo> Nomina_ctPlantillaGrupo { get; set; }
        public virtual DbSet<Nomina_ctTipoCalculo> Nomina_ctTipoCalculo { get; set; }
        public virtual DbSet<Nomina_ctTipoNomina> Nomina_ctTipoNomina { get; set; }
        public virtual DbSet<Nomina_ctTipoPartesProporcionales> Nomina_ctTipoPartesProporcionales { get; set; }
        public virtual DbSet<Nomina_CuentaCeroTrabajadores> Nomina_CuentaCeroTrabajadores { get; set; }
        public virtual DbSet<Nomina_DemandasLaborales> Nomina_DemandasLaborales { get; set; }
        public virtual DbSet<Nomina_Dispersion> Nomina_Dispersion { get; set; }
        public virtual DbSet<Nomina_DispersionConfiguracion> Nomina_DispersionConfiguracion { get; set; }
        public virtual DbSet<Nomina_DispersionPolizas> Nomina_DispersionPolizas { get; set; }
        public virtual DbSet<Nomina_DocentesHorasPago> Nomina_DocentesHorasPago { get; set; }
        public virtual DbSet<Nomina_HorarioEspecialTipo> Nomina_HorarioEspecialTipo { get; set; }
        public virtual DbSet<Nomina_HorariosConvenioConfiguracion> Nomina_HorariosConvenioConfiguracion { get; set; }
        public virtual DbSet<Nomina_HorariosEspeciales> Nomina_HorariosEspeciales { get; set; }
        public virtual DbSet<Nomina_ImpresionNombramientos> Nomina_ImpresionNombramientos { get; set; }
        public virtual DbSet<Nomina_IncidenciaPermisoCalculo> Nomina_IncidenciaPermisoCalculo { get; set; }
        public virtual DbSet<Nomina_IncidenciasSaldos> Nomina_IncidenciasSaldos { get; set; }
        public virtual DbSet<Nomina_MotivoCuentaCero> Nomina_MotivoCuentaCero { get; set; }
        public virtual DbSet<Nomina_MotivoDevolucion> Nomina_MotivoDevolucion { get; set; }
        public virtual DbSet<Nomina_PartesProporcionales> Nomina_PartesProporcionales { get; set; }
        public virtual DbSet<Nomina_PartidasDeducciones> Nomina_PartidasDeducciones { get; set; }
        public virtual DbSet<Nomina_PartidasPercepciones> Nomina_PartidasPercepciones { get; set; }
        public virtual DbSet<Nomina_Polizas> Nomina_Polizas { get; set; }
        public virtual DbSet<Nomina_PrestacionArchivos> Nomina_PrestacionArchivos { get; set; }
        public virtual DbSet<Nomina_RelojChecadorAreas> Nomina_RelojChecadorAreas { get; set; }
        public virtual DbSet<Nomina_RelojChecadorAreasEstructuraOrganica> Nomina_RelojChecadorAreasEstructuraOrganica { get; set; }
        public virtual DbSet<Nomina_RelojChecadorAreasEstructuraOrganicaTolerancia> Nomina_RelojChecadorAreasEstructuraOrganicaTolerancia { get; set; }
        public virtual DbSet<Nomina_RelojChecadorAreasGrupo> Nomina_RelojChecadorAreasGrupo { get; set; }
        public virtual DbSet<Nomina_RelojChecadorAsistencia> Nomina_RelojChecadorAsistencia { get; set; }
        public virtual DbSet<Nomina_RelojChecadorControl> Nomina_RelojChecadorControl { get; set; }
        public virtual DbSet<Nomina_RelojChecadorControlUsuarios> Nomina_RelojChecadorControlUsuarios { get; set; }
        public virtual DbSet<Nomina_RelojChecadorLibre> Nomina_RelojChecadorLibre { get; set; }
        public virtual DbSet<Nomina_RelojChecadorMonitorExhortos> Nomina_RelojChecadorMonitorExhortos { get; set; }
        public virtual DbSet<Nomina_SdiInicial> Nomina_SdiInicial { get; set; }
        public virtual DbSet<Nomina_stDescuento> Nomina_stDescuento { get; set; }
        public virtual DbSet<Nomina_stDevolucion> Nomina_stDevolucion { get; set; }
        public virtual DbSet<Nomina_stNominaIncidenciasTrabajadorAplicadas> Nomina_stNominaIncidenciasTrabajadorAplicadas { get; set; }
        /// <summary>
        /// Rows returned by a tracking query on any set are matched against the identity map. If an
        /// entity with the same key is already tracked, the query returns that existing instance
        /// and keeps its current property values rather than overwriting them with the fresh row.
        /// Two queries in one context can therefore hand back the very same object, and edits to it
        /// are saved once by SaveChanges.
        /// </summary>
        public virtual DbSet<Nomina_stNominaTrabajador> Nomina_stNominaTrabajador { get; set; }
        public virtual DbSet<Nomina_stNominaTrabajadorEstatus> Nomina_stNominaTrabajadorEstatus { get; set; }
        public virtual DbSet<Nomina_stNominaTrabajadorEstatusGrupo> Nomina_stNominaTrabajadorEstatusGrupo { get; set; }
        public virtual DbSet<Nomina_stProyeccion> Nomina_stProyeccion { get; set; }
        public virtual DbSet<Nomina_stQuinquenioConfianza> Nomina_stQuinquenioConfianza { get; set; }
        public virtual DbSet<Nomina_SuplenciasSolicitudes> Nomina_SuplenciasSolicitudes { get; set; }
        public virtual DbSet<Nomina_TrabajadoresPrimerPagoControl> Nomina_TrabajadoresPrimerPagoControl { get; set; }
        public virtual DbSet<Oficialia_ctClasificacionIAIP> Oficialia_ctClasificacionIAIP { get; set; }
        public virtual DbSet<Oficialia_ctDependenciaExterna> Oficialia_ctDependenciaExterna { get; set; }
        public virtual DbSet<Oficialia_ctEstatusDocumento> Oficialia_ctEstatusDocumento { get; set; }
        public virtual DbSet<Oficialia_ctPrioridadesDocumentos> Oficialia_ctPrioridadesDocumentos { get; set; }
        public virtual DbSet<Oficialia_ctTipoAnexoDocumento> Oficialia_ctTipoAnexoDocumento { get; set; }
        public virtual DbSet<Oficialia_ptEstructuraDocumento> Oficialia_ptEstructuraDocumento { get; set; }
        public virtual DbSet<Oficialia_stAnexoDocumentoEntrada> Oficialia_stAnexoDocumentoEntrada { get; set; }
        public virtual DbSet<Oficialia_stAnexoDocumentoEntradaTemporal> Oficialia_stAnexoDocumentoEntradaTemporal { get; set; }
        public virtual DbSet<Oficialia_stAnexoDocumentoSalida> Oficialia_stAnexoDocumentoSalida { get; set; }
        public virtual DbSet<Oficialia_stCcpDocumento> Oficialia_stCcpDocumento { get; set; }
        public virtual DbSet<Oficialia_stCcpDocumentoTemporal> Oficialia_stCcpDocumentoTemporal { get; set; }
        public virtual DbSet<Oficialia_stEstructuraDocumentoDetalle> Oficialia_stEstructuraDocumentoDetalle { get; set; }
        public virtual DbSet<Oficialia_stEstructuraDocumentoDetalleHistorico> Oficialia_stEstructuraDocumentoDetalleHistorico { get; set; }
        public virtual DbSet<Oficialia_stFolioDocumento> Oficialia_stFolioDocumento { get; set; }
        public virtual DbSet<Pagos_ServiciosBitacoras> Pagos_ServiciosBitacoras { get; set; }
        public virtual DbSet<Paripassu_ctParipassu> Paripassu_ctParipassu { get; set; }
        public virtual DbSet<Paripassu_stAcuerdoPartidaPresupuestal> Paripassu_stAcuerdoPartidaPresupuestal { get; set; }
        public virtual DbSet<Pensiones_ctTipoPension> Pensiones_ctTipoPension { get; set; }
        public virtual DbSet<Pensiones_stNominaPensionTrabajador> Pensiones_stNominaPensionTrabajador { get; set; }
        public virtual DbSet<Percepciones_ctGrupoPercepcionDeduccion> Percepciones_ctGrupoPercepcionDeduccion { get; set; }
        public virtual DbSet<Percepciones_ctPercepcion> Percepciones_ctPercepcion { get; set; }
        public virtual DbSet<Percepciones_ctPercepcionPeriodo> Percepciones_ctPercepcionPeriodo { get; set; }
        public virtual DbSet<Percepciones_stNominaTrabajadorPercepciones> Percepciones_stNominaTrabajadorPercepciones { get; set; }
        public virtual DbSet<Percepciones_stNominaTrabajadorPercepcionesPersonalizadas> Percepciones_stNominaTrabajadorPercepcionesPersonalizadas { get; set; }
        public virtual DbSet<Percepciones_stNominaTrabajadorPercepcionesViaticos> Percepciones_stNominaTrabajadorPercepcionesViaticos { get; set; }
        public virtual DbSet<Percepciones_stPercepcionesCalendarizadas> Percepciones_stPercepcionesCalendarizadas { get; set; }
        public virtual DbSet<Percepciones_stPercepcionesConcedidas> Percepciones_stPercepcionesConcedidas { get; set; }
        public virtual DbSet<Percepciones_stPercepcionesPersonalizadas> Percepciones_stPercepcionesPersonalizadas { get; set; }
        public virtual DbSet<Percepciones_stPlantillaNominaPercepciones> Percepciones_stPlantillaNominaPercepciones { get; set; }
        public virtual DbSet<Percepciones_stPlantillaNominaPercepcionesRetroCategoria> Percepciones_stPlantillaNominaPercepcionesRetroCategoria { get; set; }
        public virtual DbSet<Percepciones_stUtilesEscolares> Percepciones_stUtilesEscolares { get; set; }
        public virtual DbSet<PersonalProcesos_Credenciales> PersonalProcesos_Credenciales { get; set; }
        public virtual DbSet<Plazas_ctCostoHoraJornada> Plazas_ctCostoHoraJornada { get; set; }
        public virtual DbSet<Plazas_stDistribucionPlazaCategoria> Plazas_stDistribucionPlazaCategoria { get; set; }
        public virtual DbSet<Poa_Calendario> Poa_Calendario { get; set; }
        public virtual DbSet<Poa_CalendarioElemento> Poa_CalendarioElemento { get; set; }
        public virtual DbSet<Poa_CalendarioObservacionTrimestral> Poa_CalendarioObservacionTrimestral { get; set; }
        public virtual DbSet<Poa_CalendarioObservacionTrimestralEstatal> Poa_CalendarioObservacionTrimestralEstatal { get; set; }
        public virtual DbSet<Poa_Clases> Poa_Clases { get; set; }
        public virtual DbSet<Poa_ComprasConsolidadas> Poa_ComprasConsolidadas { get; set; }
        public virtual DbSet<Poa_DimensionIndicador> Poa_DimensionIndicador { get; set; }
        public virtual DbSet<Poa_EstructuraProgramaticaEstatal> Poa_EstructuraProgramaticaEstatal { get; set; }
        public virtual DbSet<Poa_EstructuraProgramaticaEstatalActividadAño> Poa_EstructuraProgramaticaEstatalActividadAño { get; set; }
        public virtual DbSet<Poa_EstructuraProgramaticaEstatalActividadAñoMetas> Poa_EstructuraProgramaticaEstatalActividadAñoMetas { get; set; }
        public virtual DbSet<Poa_FrecuenciaMedicionIndicador> Poa_FrecuenciaMedicionIndicador { get; set; }
        public virtual DbSet<Poa_Indicadores> Poa_Indicadores { get; set; }
        public virtual DbSet<Poa_Mir> Poa_Mir { get; set; }
        public virtual DbSet<Poa_MirEstatus> Poa_MirEstatus { get; set; }
        public virtual DbSet<Poa_MirHistorialEstatus> Poa_MirHistorialEstatus { get; set; }
        public virtual DbSet<Poa_NotificacionRetraso> Poa_NotificacionRetraso { get; set; }
        public virtual DbSet<Poa_OrigenDestino> Poa_OrigenDestino { get; set; }
        public virtual DbSet<Poa_Partidas> Poa_Partidas { get; set; }
        public virtual DbSet<Poa_PeriodoSexenal> Poa_PeriodoSexenal { get; set; }
        public virtual DbSet<Poa_PrespuestoFederalEstatal> Poa_PrespuestoFederalEstatal { get; set; }
        public virtual DbSet<Poa_Presupuesto> Poa_Presupuesto { get; set; }
        public virtual DbSet<Poa_Productos> Poa_Productos { get; set; }
        public virtual DbSet<Poa_ProyectoArbol> Poa_ProyectoArbol { get; set; }
        public virtual DbSet<Poa_Proyectos> Poa_Proyectos { get; set; }
        public virtual DbSet<Poa_ProyectosAño> Poa_ProyectosAño { get; set; }
        public virtual DbSet<Poa_ProyectosAñoAreaPresupuesto> Poa_ProyectosAñoAreaPresupuesto { get; set; }
        public virtual DbSet<Poa_ProyectosAñoAreas> Poa_ProyectosAñoAreas { get; set; }
        public virtual DbSet<Poa_ProyectosAñoAreasFirmas> Poa_ProyectosAñoAreasFirmas { get; set; }
        public virtual DbSet<Poa_ProyectosEstatales> Poa_ProyectosEstatales { get; set; }
        public virtual DbSet<Poa_SentidoIndicador> Poa_SentidoIndicador { get; set; }
        public virtual DbSet<Poa_SistemaAñoVigente> Poa_SistemaAñoVigente { get; set; }
        public virtual DbSet<Poa_SistemaConstantes> Poa_SistemaConstantes { get; set; }
        public virtual DbSet<Poa_TipoElementoObjetivos> Poa_TipoElementoObjetivos { get; set; }
        public virtual DbSet<Poa_TipoElementoProblemas> Poa_TipoElementoProblemas { get; set; }
        public virtual DbSet<Poa_TipoIndicador> Poa_TipoIndicador { get; set; }
        public virtual DbSet<Poa_TipoPasaje> Poa_TipoPasaje { get; set; }
        public virtual DbSet<Poa_Trimestre> Poa_Trimestre { get; set; }
        public virtual DbSet<Poa_ViaticosPasajes> Poa_ViaticosPasajes { get; set; }
        public virtual DbSet<Portal_Articulos> Portal_Articulos { get; set; }
        public virtual DbSet<Portal_ArticulosAnexos> Portal_ArticulosAnexos { get; set; }
        public virtual DbSet<Portal_ArticulosCategoria> Portal_ArticulosCategoria { get; set; }
        public virtual DbSet<Portal_Categoria> Portal_Categoria { get; set; }
        public virtual DbSet<Portal_CicloEscolar> Portal_CicloEscolar { get; set; }
        public virtual DbSet<Portal_ctCicloEscolar> Portal_ctCicloEscolar { get; set; }
        public virtual DbSet<Portal_TipoArticulo> Portal_TipoArticulo { get; set; }
        public virtual DbSet<Presupuesto_stProyectoAccionPartida> Presupuesto_stProyectoAccionPartida { get; set; }
        public virtual DbSet<Presupuesto_stProyectoAccionPresupuestal> Presupuesto_stProyectoAccionPresupuestal { get; set; }
        public virtual DbSet<Procesos_ctProcesosActividad> Procesos_ctProcesosActividad { get; set; }
        public virtual DbSet<Rol> Rol { get; set; }
        public virtual DbSet<RolAplicacion> RolAplicacion { get; set; }
        public virtual DbSet<Satelites_ctAplicacion> Satelites_ctAplicacion { get; set; }
        public virtual DbSet<Satelites_ctItems> Satelites_ctItems { get; set; }
        public virtual DbSet<Satelites_ctRole> Satelites_ctRole { get; set; }
        public virtual DbSet<Satelites_stItemPermisos> Satelites_stItemPermisos { get; set; }
        public virtual DbSet<Scrum_ActividadComponenteResponsables> Scrum_ActividadComponenteResponsables { get; set; }
        public virtual DbSet<Scrum_Actividades> Scrum_Actividades { get; set; }
        public virtual DbSet<Scrum_ActividadesComponente> Scrum_ActividadesComponente { get; set; }
        public virtual DbSet<Scrum_AreasServicio> Scrum_AreasServicio { get; set; }
        public virtual DbSet<Scrum_Componentes> Scrum_Componentes { get; set; }
        public virtual DbSet<Scrum_Condiciones> Scrum_Condiciones { get; set; }
        public virtual DbSet<Scrum_HistorialActividadesComponeteResponsables> Scrum_HistorialActividadesComponeteResponsables { get; set; }
        public virtual DbSet<Scrum_MinutaTableros> Scrum_MinutaTableros { get; set; }
        public virtual DbSet<Scrum_MinutaTablerosComponenteDetalle> Scrum_MinutaTablerosComponenteDetalle { get; set; }
        public virtual DbSet<Scrum_Prioridades> Scrum_Prioridades { get; set; }
        public virtual DbSet<Scrum_Tableros> Scrum_Tableros { get; set; }
        public virtual DbSet<ServicioRequisicionesEventosDetalle> ServicioRequisicionesEventosDetalle { get; set; }
        public virtual DbSet<ServiciosBitacoraEstatusEventos> ServiciosBitacoraEstatusEventos { get; set; }
        public virtual DbSet<ServiciosBitacoraEstatusServicios> ServiciosBitacoraEstatusServicios { get; set; }
        public virtual DbSet<ServiciosctEstatusEventos> ServiciosctEstatusEventos { get; set; }
        public virtual DbSet<ServiciosctEstatusServicios> ServiciosctEstatusServicios { get; set; }
        public virtual DbSet<ServiciosctEventos> ServiciosctEventos { get; set; }
        public virtual DbSet<ServiciosctProveedores> ServiciosctProveedores { get; set; }
        public virtual DbSet<ServiciosctServicios> ServiciosctServicios { get; set; }
        public virtual DbSet<ServiciosRequisicionEventos> ServiciosRequisicionEventos { get; set; }
        public virtual DbSet<ServiciosRequisicionServicios> ServiciosRequisicionServicios { get; set; }
        public virtual DbSet<SieCategoriaEventos> SieCategoriaEventos { get; set; }
        public virtual DbSet<SieDocumento> SieDocumento { get; set; }
        public virtual DbSet<SieDocumentoEstructura> SieDocumentoEstructura { get; set; }
        public virtual DbSet<SieDocumentoFecha> SieDocumentoFecha { get; set; }
        public virtual DbSet<SieEventos> SieEventos { get; set; }
        public virtual DbSet<SieInasistencias> SieInasistencias { get; set; }
        public virtual DbSet<SieJustificacion> SieJustificacion { get; set; }
        public virtual DbSet<SieSubcategoriaEvento> SieSubcategoriaEvento { get; set; }
        public virtual DbSet<Sistema_Bitacora> Sistema_Bitacora { get; set; }
        public virtual DbSet<spd_ctConvocatorias> spd_ctConvocatorias { get; set; }
        public virtual DbSet<spd_ctSedes> spd_ctSedes { get; set; }
        public virtual DbSet<spd_stConvocatoriaKardex> spd_stConvocatoriaKardex { get; set; }
        public virtual DbSet<spd_stConvocatoriaSede> spd_stConvocatoriaSede { get; set; }
        public virtual DbSet<spd_stInscripcionConvocatoriaSede> spd_stInscripcionConvocatoriaSede { get; set; }
        public virtual DbSet<Suplencia_stNominaTrabajadorSuplente> Suplencia_stNominaTrabajadorSuplente { get; set; }
        public virtual DbSet<Suplencia_stRelacionConvenioLaboralSuplencia> Suplencia_stRelacionConvenioLaboralSuplencia { get; set; }
        public virtual DbSet<Suplencia_stSuplenciaTrabajador> Suplencia_stSuplenciaTrabajador { get; set; }
        public virtual DbSet<AspNetUsersBkup> AspNetUsersBkup { get; set; }
        public virtual DbSet<AuditoriaCatalogoConcepto2017> AuditoriaCatalogoConcepto2017 { get; set; }
        public virtual DbSet<AuditoriaCatalogoConcepto2020> AuditoriaCatalogoConcepto2020 { get; set; }
        public virtual DbSet<borrame> borrame { get; set; }
        public virtual DbSet<Catalogos_ctCesantiaYVejez> Catalogos_ctCesantiaYVejez { get; set; }
        public virtual DbSet<Convenios_stConvenioLaboralTrabajadorCategoriaPrimerCalculo> Convenios_stConvenioLaboralTrabajadorCategoriaPrimerCalculo { get; set; }
        public virtual DbSet<Creditos_stCreditoTrabajador_ENE2020> Creditos_stCreditoTrabajador_ENE2020 { get; set; }
        public virtual DbSet<Creditos_stCreditoTrabajador_MAR2020> Creditos_stCreditoTrabajador_MAR2020 { get; set; }
        public virtual DbSet<Creditos_stCreditoTrabajadorJoseBackup> Creditos_stCreditoTrabajadorJoseBackup { get; set; }
        public virtual DbSet<Deducciones_Proyeccion> Deducciones_Proyeccion { get; set; }
        public virtual DbSet<Percepciones_Proyeccion> Percepciones_Proyeccion { get; set; }
        public virtual DbSet<PLAZASACOMPLETAR> PLAZASACOMPLETAR { get; set; }
        /// <summary>
        /// For read-only screens, calling AsNoTracking on a set's query skips the identity map and
        /// change tracker. That lowers memory use and time for large reads, but the returned
        /// objects are not saved by SaveChanges. Two loads of the same key also give two separate
        /// instances.
        /// </summary>
        public virtual DbSet<vwAulasDidacticas> vwAulasDidacticas { get; set; }
        public virtual DbSet<vwCampus> vwCampus { get; set; }
        public virtual DbSet<vwCapacitacion> vwCapacitacion { get; set; }
        public virtual DbSet<vwConfiguracionNomina> vwConfiguracionNomina { get; set; }
        public virtual DbSet<vwConvenioLaboralTrabjadorCategoriaIncidenciasSuplencias> vwConvenioLaboralTrabjadorCategoriaIncidenciasSuplencias { get; set; }
        public virtual DbSet<vwCreditosFonacotVigentes> vwCreditosFonacotVigentes { get; set; }
        public virtual DbSet<vwCreditosInfonavitVigentes> vwCreditosInfonavitVigentes { get; set; }
        public virtual DbSet<vwCreditoTrabajador> vwCreditoTrabajador { get; set; }
        public virtual DbSet<vwDatosTrabajadores> vwDatosTrabajadores { get; set; }
        public virtual DbSet<vwDeduccionesDevoluciones> vwDeduccionesDevoluciones { get; set; }
        public virtual DbSet<vwDeduccionesDiferencias> vwDeduccionesDiferencias { get; set; }
        public virtual DbSet<vwEstados> vwEstados { get; set; }
        public virtual DbSet<vwEstatusTrabajadorActual> vwEstatusTrabajadorActual { get; set; }
        public virtual DbSet<vwEstructuraOrganicaCambioPlaza> vwEstructuraOrganicaCambioPlaza { get; set; }
        public virtual DbSet<vwIdConvenioLaboralTrabajadorCategoria> vwIdConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual DbSet<vwKardex_ctDatosPersonales> vwKardex_ctDatosPersonales { get; set; }
        public virtual DbSet<vwLocalidades> vwLocalidades { get; set; }
        public virtual DbSet<vwMunicipios> vwMunicipios { get; set; }
        public virtual DbSet<vwNominaAjustesDevolucionesPercepciones> vwNominaAjustesDevolucionesPercepciones { get; set; }
        public virtual DbSet<vwNominaMovimientosTrabajadores> vwNominaMovimientosTrabajadores { get; set; }
        public virtual DbSet<vwNominaTrabajadorConcentrado> vwNominaTrabajadorConcentrado { get; set; }
        public virtual DbSet<vwNominaTrabajadorConvenioCategoriaPresupuesto> vwNominaTrabajadorConvenioCategoriaPresupuesto { get; set; }
        public virtual DbSet<vwPercepciones> vwPercepciones { get; set; }
        public virtual DbSet<vwPlazasEstructuraOrganica> vwPlazasEstructuraOrganica { get; set; }
        public virtual DbSet<vwRelacionConvenioLaboralTrabajadoresVigentes> vwRelacionConvenioLaboralTrabajadoresVigentes { get; set; }
        public virtual DbSet<vwsCentrosEducativos> vwsCentrosEducativos { get; set; }
        public virtual DbSet<vwSeguridad> vwSeguridad { get; set; }
        public virtual DbSet<vwSeguridadAcceso> vwSeguridadAcceso { get; set; }
        public virtual DbSet<vwSueldoNetoAntesImpuesto> vwSueldoNetoAntesImpuesto { get; set; }
        public virtual DbSet<vwWebMenu> vwWebMenu { get; set; }
        public virtual DbSet<Kardex_GradoAcademico> Kardex_GradoAcademico { get; set; }
        public virtual DbSet<UsuarioKardex> UsuarioKardex { get; set; }
        public virtual DbSet<Catalogos_ctDiscapacidades> Catalogos_ctDiscapacidades { get; set; }
        public virtual DbSet<Catalogos_ctLenguasIndigenas> Catalogos_ctLenguasIndigenas { get; set; }
        public virtual DbSet<Catalogos_ctPueblosIndigenas> Catalogos_ctPueblosIndigenas { get; set; }
        public virtual DbSet<Catalogos_ctEstatusContratos> Catalogos_ctEstatusContratos { get; set; }
        public virtual DbSet<Convenios_stConvenioLaboralTrabajadorCategoria> Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual DbSet<Nomina_SuplenciaTipo> Nomina_SuplenciaTipo { get; set; }
        public virtual DbSet<Nomina_ContratosConfiguracion> Nomina_ContratosConfiguracion { get; set; }
        public virtual DbSet<Catalogos_ctRelacionLaboral> Catalogos_ctRelacionLaboral { get; set; }
        public virtual DbSet<Kardex_ctAreaConocimiento> Kardex_ctAreaConocimiento { get; set; }
        public virtual DbSet<Kardex_CitasContratacion> Kardex_CitasContratacion { get; set; }
        public virtual DbSet<Kardex_stAspiranteProceso> Kardex_stAspiranteProceso { get; set; }
        public virtual DbSet<Kardex_stTipoDocumentoConvenio> Kardex_stTipoDocumentoConvenio { get; set; }
        public virtual DbSet<Kardex_PreguntaAdicionalContratoRespuesta> Kardex_PreguntaAdicionalContratoRespuesta { get; set; }
        public virtual DbSet<Kardex_KardexEncuesta> Kardex_KardexEncuesta { get; set; }
        public virtual DbSet<Kardex_PreguntaAdicionalContrato> Kardex_PreguntaAdicionalContrato { get; set; }
        public virtual DbSet<Portal_CatalogoApartado> Portal_CatalogoApartado { get; set; }
        public virtual DbSet<Portal_CatalogoDocumento> Portal_CatalogoDocumento { get; set; }
        public virtual DbSet<Portal_DatosDocumentoWeb> Portal_DatosDocumentoWeb { get; set; }
        public virtual DbSet<Portal_FraccionDocumento> Portal_FraccionDocumento { get; set; }
        public virtual DbSet<Portal_IncisoFraccionDocumento> Portal_IncisoFraccionDocumento { get; set; }
        public virtual DbSet<Portal_TrimestreDocumentoWeb> Portal_TrimestreDocumentoWeb { get; set; }
        public virtual DbSet<Kardex_ResultadoEvaluacion> Kardex_ResultadoEvaluacion { get; set; }
        public virtual DbSet<Configuracion_ctCesantiayVejez> Configuracion_ctCesantiayVejez { get; set; }
        public virtual DbSet<Kardex_EstructuraOrganicaHorasAutorizadas> Kardex_EstructuraOrganicaHorasAutorizadas { get; set; }
        public virtual DbSet<vwLicenciasTrabajadores> vwLicenciasTrabajadores { get; set; }
        public virtual DbSet<Kardex_DocumentosExpediente> Kardex_DocumentosExpediente { get; set; }
        public virtual DbSet<vwDatosAspirantesTrabajadores> vwDatosAspirantesTrabajadores { get; set; }
        public virtual DbSet<vwDatosAspirantesTrabajadoresHistorial> vwDatosAspirantesTrabajadoresHistorial { get; set; }
        public virtual DbSet<Foro_Estatal2024> Foro_Estatal2024 { get; set; }
        public virtual DbSet<Foro_EstatalPreguntas2024> Foro_EstatalPreguntas2024 { get; set; }
        public virtual DbSet<IncidenciaPermiso_stIncidenciaTrabajador> IncidenciaPermiso_stIncidenciaTrabajador { get; set; }
        public virtual DbSet<IncidenciaPermiso_cProcesosEstatus> IncidenciaPermiso_cProcesosEstatus { get; set; }
        public virtual DbSet<Deducciones_ctSubDeduccionValores> Deducciones_ctSubDeduccionValores { get; set; }
        public virtual DbSet<Nomina_ConfiguracionSubsidioTrabajador> Nomina_ConfiguracionSubsidioTrabajador { get; set; }
        public virtual DbSet<Nomina_stNominaHorariosDocentes> Nomina_stNominaHorariosDocentes { get; set; }
        public virtual DbSet<Nomina_IncidenciasSaldosAuxiliar> Nomina_IncidenciasSaldosAuxiliar { get; set; }
        public virtual DbSet<Catalogos_ctEstructuraOrganica> Catalogos_ctEstructuraOrganica { get; set; }
        public virtual DbSet<Kardex_SolicitudEvaluaciones> Kardex_SolicitudEvaluaciones { get; set; }
        public virtual DbSet<Nomina_ClaveFinanciamiento> Nomina_ClaveFinanciamiento { get; set; }
        public virtual DbSet<Nomina_ctPlantillaNomina> Nomina_ctPlantillaNomina { get; set; }
        public virtual DbSet<Nomina_stNomina> Nomina_stNomina { get; set; }
        /// <summary>
        /// Add, Remove and edits to tracked entities on any set only change state inside this
        /// context. Nothing is written until SaveChanges runs, and SaveChanges sends all pending
        /// changes in one transaction, so a failure rolls back the whole batch. A disposed context
        /// discards pending changes without writing them.
        /// </summary>
        public virtual DbSet<Kardex_ctDatosPersonales> Kardex_ctDatosPersonales { get; set; }
        public virtual DbSet<IncidenciaPermiso_stIncidenciaTrabajadorProcesoEstatus> IncidenciaPermiso_stIncidenciaTrabajadorProcesoEstatus { get; set; }
        public virtual DbSet<Nomina_PagosDiasEconomicosyPuntualidad> Nomina_PagosDiasEconomicosyPuntualidad { get; set; }
        public virtual DbSet<Nomina_PagosDiasEconomicosyPuntualidadAuxiliar> Nomina_PagosDiasEconomicosyPuntualidadAuxiliar { get; set; }
        public virtual DbSet<Catalogos_ctTipoPagoRegistro> Catalogos_ctTipoPagoRegistro { get; set; }
        public virtual DbSet<Pensiones_stPensionesTrabajador> Pensiones_stPensionesTrabajador { get; set; }
        public virtual DbSet<Plazas_ctCategoria> Plazas_ctCategoria { get; set; }
        public virtual DbSet<Plazas_stCategoriaModalidadHoraExcedente> Plazas_stCategoriaModalidadHoraExcedente { get; set; }
        public virtual DbSet<Nomina_DispersionTrabajador> Nomina_DispersionTrabajador { get; set; }
        public virtual DbSet<Nomina_AjustePresupuestal> Nomina_AjustePresupuestal { get; set; }
        public virtual DbSet<Nomina_PrestacionesAdicionales> Nomina_PrestacionesAdicionales { get; set; }

        /// <summary>
        /// The Local property of any set holds only the entities this context currently tracks in
        /// the Added, Unchanged or Modified states. It never queries the database, so on a fresh
        /// context it is empty until a query, Find or Add brings entities in.
        /// </summary>
        public virtual DbSet<ArchivoConcentracion_ctAnaqueles> ArchivoConcentracion_ctAnaqueles { get; set; }
        public virtual DbSet<ArchivoConcentracion_ctCajas> ArchivoConcentracion_ctCajas { get; set; }
        public virtual DbSet<ArchivoConcentracion_ctConfiguracion> ArchivoConcentracion_ctConfiguracion { get; set; }
        public virtual DbSet<ArchivoConcentracion_ctDestinoFinal> ArchivoConcentracion_ctDestinoFinal { get; set; }
        public virtual DbSet<ArchivoConcentracion_ctEstatus> ArchivoConcentracion_ctEstatus { get; set; }
        public virtual DbSet<ArchivoConcentracion_ctFojas> ArchivoConcentracion_ctFojas { get; set; }
        public virtual DbSet<ArchivoConcentracion_ctTransferencia> ArchivoConcentracion_ctTransferencia { get; set; }
        public virtual DbSet<ArchivoConcentracion_ctValorSecundario> ArchivoConcentracion_ctValorSecundario { get; set; }
        public virtual DbSet<ArchivoConcentracion_ptArchivoDocumental> ArchivoConcentracion_ptArchivoDocumental { get; set; }
        public virtual DbSet<ArchivoConcentracion_ptArchivoDocumentalHistoriales> ArchivoConcentracion_ptArchivoDocumentalHistoriales { get; set; }
        public virtual DbSet<ArchivoConcentracion_ptEstructuraOrganicaSeccionResponsable> ArchivoConcentracion_ptEstructuraOrganicaSeccionResponsable { get; set; }
        public virtual DbSet<ArchivoConcentracion_ptInventarioDocumental> ArchivoConcentracion_ptInventarioDocumental { get; set; }


        /// <summary>
        /// The DbFunction attribute ties this method to the model function getAntiguedad in the
        /// bdNovaEntities namespace. When the method is called inside another LINQ to Entities
        /// expression, EF translates the call into the function call in SQL instead of running the
        /// C# body. Both the namespace string and the function name must match the model exactly,
        /// or translation fails at query time.
        /// </summary>
        [DbFunction("bdNovaEntities", "getAntiguedad")]
        public virtual IQueryable<getAntiguedad_Result> getAntiguedad(Nullable<int> idTrabajador)
        {

            // Boxing a non-null int? gives a boxed int, so the value constructor infers an Int32
            // parameter carrying that value. The value constructor infers its type from the value,
            // so it cannot take a null. The typed constructor supplies Int32 and leaves Value
            // null, which the provider sends as a database NULL. For example, idTrabajador = 42
            // becomes IdTrabajador = 42 of type Int32, while idTrabajador = null becomes
            // IdTrabajador of type Int32 with no value. Whether a NULL id yields rows is decided
            // by the function body.
            var idTrabajadorParameter = idTrabajador.HasValue ?
                new ObjectParameter("IdTrabajador", idTrabajador) :
                new ObjectParameter("IdTrabajador", typeof(int));


            // CreateQuery builds an Entity SQL query object that calls the model function with
            // @IdTrabajador bound to the parameter above; the name after @ must equal the
            // ObjectParameter name. The result is an IQueryable, so callers can add Where, OrderBy
            // or Select and EF folds them into one SQL statement around the function call. Nothing
            // runs until enumeration, and the context must still be alive at that point.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<getAntiguedad_Result>("[bdNovaEntities].[getAntiguedad](@IdTrabajador)", idTrabajadorParameter);
        }


        /// <summary>
        /// Unlike getAntiguedad, this wrapper is not composable: ExecuteFunction runs the function
        /// import at once against this context's connection, opening it if needed. It returns the
        /// count of affected rows that the provider reports, and any result rows are not surfaced
        /// through this signature.
        /// </summary>
        public virtual int f_spCambiarIdWemenuTempo(Nullable<int> idnova, Nullable<int> idwebmenu)
        {
            // Each argument is converted independently, so any combination of present and absent
            // values is allowed. For example, idnova = 3 with idwebmenu = null sends idnova as an
            // Int32 3 and idwebmenu as a typed Int32 NULL, leaving it to the procedure to decide
            // how a NULL is handled.
            var idnovaParameter = idnova.HasValue ?
                new ObjectParameter("idnova", idnova) :
                new ObjectParameter("idnova", typeof(int));

            // The parameter name here must equal the function import's parameter name in the
            // model, since EF binds ObjectParameters to the import by name. A renamed procedure
            // parameter therefore needs the model updated, not just this string.
            var idwebmenuParameter = idwebmenu.HasValue ?
                new ObjectParameter("idwebmenu", idwebmenu) :
                new ObjectParameter("idwebmenu", typeof(int));


            // The returned int is the provider's affected-row count. If the procedure suppresses
            // row counts, this can be -1 rather than a real count, so callers should not treat
            // this number alone as a success check; failures surface as exceptions instead.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("f_spCambiarIdWemenuTempo", idnovaParameter, idwebmenuParameter);
        }

        /// <summary>
        /// This signature takes two reference arguments, a string and a byte array, and two
        /// nullable ints. The reference arguments are checked with != null and the ints with
        /// HasValue, because only Nullable&lt;T&gt; exposes HasValue while strings and arrays are
        /// plain references.
        /// </summary>
        public virtual int sp_alterdiagram(string diagramname, Nullable<int> owner_id, Nullable<int> version, byte[] definition)
        {
            // Only null becomes a database NULL here. An empty string is non-null, so it is sent
            // as an empty string value. Callers who mean "no name" should pass null if the
            // procedure treats the two differently.
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            var versionParameter = version.HasValue ?
                new ObjectParameter("version", version) :
                new ObjectParameter("version", typeof(int));
    
            // A non-null array, even a zero-length one, is passed as a binary value with its
            // bytes, while null becomes a typed binary NULL. The array reference is handed to the
            // parameter, so mutating it between this line and the call on the next statement would
            // change what is sent.
            var definitionParameter = definition != null ?
                new ObjectParameter("definition", definition) :
                new ObjectParameter("definition", typeof(byte[]));
    
            // ExecuteFunction blocks until the procedure finishes. It runs inside any transaction
            // already open on this context's connection, so work done here commits or rolls back
            // with that transaction rather than on its own.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_alterdiagram", diagramnameParameter, owner_idParameter, versionParameter, definitionParameter);
        }
    
        /// <summary>
        /// The argument list and conversions match sp_alterdiagram. Only the function import name
        /// passed to ExecuteFunction differs, so a change to the parameter handling in one wrapper
        /// will not reach the other unless it is copied.
        /// </summary>
        public virtual int sp_creatediagram(string diagramname, Nullable<int> owner_id, Nullable<int> version, byte[] definition)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            var versionParameter = version.HasValue ?
                new ObjectParameter("version", version) :
                new ObjectParameter("version", typeof(int));
    
            var definitionParameter = definition != null ?
                new ObjectParameter("definition", definition) :
                new ObjectParameter("definition", typeof(byte[]));
    
            // Returns the affected-row count as reported by the provider. A database error raised
            // inside the procedure surfaces here as an exception from ExecuteFunction, not as a
            // special return value.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_creatediagram", diagramnameParameter, owner_idParameter, versionParameter, definitionParameter);
        }
    
        /// <summary>
        /// Takes only the name and owner arguments. With both null, the procedure receives two
        /// typed NULLs, and what it does with them is decided in the database.
        /// </summary>
        public virtual int sp_dropdiagram(string diagramname, Nullable<int> owner_id)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            // Executes immediately on call. No entity in this context is marked deleted or
            // refreshed by it, so tracked objects can be stale afterwards until they are reloaded.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_dropdiagram", diagramnameParameter, owner_idParameter);
        }
    
        /// <summary>
        /// Unlike the int-returning wrappers, this returns an ObjectResult of typed rows. The
        /// command runs when this method is called, but rows are read lazily as the result is
        /// enumerated. The result can be enumerated only once, and a second enumeration throws, so
        /// materialize it with ToList if it must be walked twice or used after the context is
        /// disposed.
        /// </summary>
        public virtual ObjectResult<sp_helpdiagramdefinition_Result> sp_helpdiagramdefinition(string diagramname, Nullable<int> owner_id)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            // The generic ExecuteFunction maps each result column to the property of
            // sp_helpdiagramdefinition_Result with the mapped name. A procedure that returns
            // differently named or typed columns makes materialization fail when the rows are
            // read, not when this call is made.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<sp_helpdiagramdefinition_Result>("sp_helpdiagramdefinition", diagramnameParameter, owner_idParameter);
        }
    
        /// <summary>
        /// Same argument shape and null handling as sp_helpdiagramdefinition, but with a different
        /// row type. Passing null for both arguments sends two typed NULLs.
        /// </summary>
        public virtual ObjectResult<sp_helpdiagrams_Result> sp_helpdiagrams(string diagramname, Nullable<int> owner_id)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            // The ObjectResult keeps the data reader open on this context's connection while it is
            // being enumerated. Finish or materialize it before starting another command on the
            // same context, unless the connection allows multiple active result sets.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<sp_helpdiagrams_Result>("sp_helpdiagrams", diagramnameParameter, owner_idParameter);
        }
    
        /// <summary>
        /// Two of the three arguments are strings, and each is converted on its own. For example,
        /// diagramname = "a", owner_id = null and new_diagramname = "b" yield a string "a", a typed
        /// Int32 NULL and a string "b".
        /// </summary>
        public virtual int sp_renamediagram(string diagramname, Nullable<int> owner_id, string new_diagramname)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            // Like the other string parameters, an empty new name is sent as an empty string, not
            // as NULL. Only a null reference takes the typed-null branch.
            var new_diagramnameParameter = new_diagramname != null ?
                new ObjectParameter("new_diagramname", new_diagramname) :
                new ObjectParameter("new_diagramname", typeof(string));
    
            // Returns the provider's affected-row count and runs synchronously on this context's
            // connection.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_renamediagram", diagramnameParameter, owner_idParameter, new_diagramnameParameter);
        }
    
        /// <summary>
        /// With no arguments, no ObjectParameters are built and the function import is called with
        /// an empty parameter list.
        /// </summary>
        public virtual int sp_upgraddiagrams()
        {
            // Any rows the procedure changes are not reflected in entities this context already
            // tracks.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_upgraddiagrams");
        }
    
        /// <summary>
        /// A single nullable int argument. An id of 7 becomes IdEstructuraOrganica = 7 of type
        /// Int32, and null becomes a typed Int32 NULL.
        /// </summary>
        public virtual ObjectResult<spActivoObtenMaterialEntregado_Result> spActivoObtenMaterialEntregado(Nullable<int> idEstructuraOrganica)
        {
            var idEstructuraOrganicaParameter = idEstructuraOrganica.HasValue ?
                new ObjectParameter("IdEstructuraOrganica", idEstructuraOrganica) :
                new ObjectParameter("IdEstructuraOrganica", typeof(int));
    
            // The rows stream from an open reader as the ObjectResult is enumerated. Enumerate it
            // only once, and do so while the context is still alive.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spActivoObtenMaterialEntregado_Result>("spActivoObtenMaterialEntregado", idEstructuraOrganicaParameter);
        }
    
        /// <summary>
        /// The argument and result handling are the same as spActivoObtenMaterialEntregado, except
        /// that the rows map to spAlmacenObtenMaterialEntregado_Result. The two wrappers share no
        /// code, so each must be updated on its own.
        /// </summary>
        public virtual ObjectResult<spAlmacenObtenMaterialEntregado_Result> spAlmacenObtenMaterialEntregado(Nullable<int> idEstructuraOrganica)
        {
            var idEstructuraOrganicaParameter = idEstructuraOrganica.HasValue ?
                new ObjectParameter("IdEstructuraOrganica", idEstructuraOrganica) :
                new ObjectParameter("IdEstructuraOrganica", typeof(int));
    
            // Column names in the procedure's result must match the result type's mapped
            // properties. A mismatch throws during enumeration, not at this call.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spAlmacenObtenMaterialEntregado_Result>("spAlmacenObtenMaterialEntregado", idEstructuraOrganicaParameter);
        }
    
        /// <summary>
        /// Takes no arguments and returns only the affected-row count. Any data the procedure
        /// produces is not returned to the caller through this method.
        /// </summary>
        public virtual int spCargaHorariaNova()
        {
            // The call blocks until the procedure completes, which for a long-running procedure is
            // bounded by the context's command timeout rather than by anything here.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spCargaHorariaNova");
        }
    
        /// <summary>
        /// Five string arguments and one nullable bool. Each string is sent as given, with null
        /// becoming a typed string NULL, and the bool is handled the same way through HasValue.
        /// </summary>
        public virtual ObjectResult<spInsertAspirantes_Result> spInsertAspirantes(string curp, string ubicacion, string labora, string categoria, string conveniolaboral, Nullable<bool> escomisionado)
        {
            var curpParameter = curp != null ?
                new ObjectParameter("Curp", curp) :
                new ObjectParameter("Curp", typeof(string));
    
            var ubicacionParameter = ubicacion != null ?
                new ObjectParameter("Ubicacion", ubicacion) :
                new ObjectParameter("Ubicacion", typeof(string));
    
            var laboraParameter = labora != null ?
                new ObjectParameter("Labora", labora) :
                new ObjectParameter("Labora", typeof(string));
    
            var categoriaParameter = categoria != null ?
                new ObjectParameter("Categoria", categoria) :
                new ObjectParameter("Categoria", typeof(string));
    
            var conveniolaboralParameter = conveniolaboral != null ?
                new ObjectParameter("conveniolaboral", conveniolaboral) :
                new ObjectParameter("conveniolaboral", typeof(string));
    
            // Boxing a non-null bool? yields a boxed bool, so the parameter is inferred as
            // Boolean. A null becomes a typed Boolean NULL, which is a third state distinct from
            // false. A procedure that tests only for true or false must be given a value.
            var escomisionadoParameter = escomisionado.HasValue ?
                new ObjectParameter("Escomisionado", escomisionado) :
                new ObjectParameter("Escomisionado", typeof(bool));
    
            // The six parameters are matched to the function import by name, not by position, so
            // the names in these ObjectParameters must stay in step with the model. The rows come
            // back as spInsertAspirantes_Result objects, and the result can be enumerated once.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spInsertAspirantes_Result>("spInsertAspirantes", curpParameter, ubicacionParameter, laboraParameter, categoriaParameter, conveniolaboralParameter, escomisionadoParameter);
        }
    
        /// <summary>
        /// The year travels as a 16-bit short, so callers must fit it into the range -32768 to
        /// 32767. A value of 2024 becomes Año = 2024 of type Int16, and null becomes a typed Int16
        /// NULL.
        /// </summary>
        public virtual int spNominaPercpecionesDeducciones(Nullable<short> año)
        {
            // The parameter name contains a non-ASCII letter, and it must match the model's
            // function import parameter name character for character for the binding to work.
            var añoParameter = año.HasValue ?
                new ObjectParameter("Año", año) :
                new ObjectParameter("Año", typeof(short));
    
            // Returns only the affected-row count, so results the procedure computes reach callers
            // only through later queries, not through this method.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spNominaPercpecionesDeducciones", añoParameter);
        }
    
        /// <summary>
        /// All five arguments travel as strings, including the ones holding dates and ids. No
        /// parsing or validation happens here, and whatever text the caller passes reaches the
        /// procedure unchanged, so its format is the caller's responsibility.
        /// </summary>
        public virtual int spNominaPercpecionesDeduccionesLista(string fechaInicio, string fechaTermino, string idTrabajadores, string idNomina, string relacionLaboral)
        {
            var fechaInicioParameter = fechaInicio != null ?
                new ObjectParameter("FechaInicio", fechaInicio) :
                new ObjectParameter("FechaInicio", typeof(string));
    
            var fechaTerminoParameter = fechaTermino != null ?
                new ObjectParameter("FechaTermino", fechaTermino) :
                new ObjectParameter("FechaTermino", typeof(string));
    
            // A null list is sent as a typed string NULL, while an empty string is sent as an
            // empty string. The procedure may treat those two cases differently.
            var idTrabajadoresParameter = idTrabajadores != null ?
                new ObjectParameter("IdTrabajadores", idTrabajadores) :
                new ObjectParameter("IdTrabajadores", typeof(string));
    
            var idNominaParameter = idNomina != null ?
                new ObjectParameter("IdNomina", idNomina) :
                new ObjectParameter("IdNomina", typeof(string));
    
            var relacionLaboralParameter = relacionLaboral != null ?
                new ObjectParameter("RelacionLaboral", relacionLaboral) :
                new ObjectParameter("RelacionLaboral", typeof(string));
    
            // Returns the affected-row count. The five parameters bind by name, so their order
            // here does not need to match the procedure's declaration order.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spNominaPercpecionesDeduccionesLista", fechaInicioParameter, fechaTerminoParameter, idTrabajadoresParameter, idNominaParameter, relacionLaboralParameter);
        }
    
        /// <summary>
        /// Two independent nullable ints. For example, idNomina = 10 with idTrabajador = null sends
        /// IdNomina = 10 and a typed Int32 NULL for IdTrabajador.
        /// </summary>
        public virtual int spNominaPercpecionesDeduccionesListaTrabajador(Nullable<int> idNomina, Nullable<int> idTrabajador)
        {
            var idNominaParameter = idNomina.HasValue ?
                new ObjectParameter("IdNomina", idNomina) :
                new ObjectParameter("IdNomina", typeof(int));
    
            var idTrabajadorParameter = idTrabajador.HasValue ?
                new ObjectParameter("IdTrabajador", idTrabajador) :
                new ObjectParameter("IdTrabajador", typeof(int));
    
            // Runs synchronously and returns only the affected-row count, so results the procedure
            // computes are not returned here.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spNominaPercpecionesDeduccionesListaTrabajador", idNominaParameter, idTrabajadorParameter);
        }
    
        /// <summary>
        /// This adds a third nullable int to the pair in
        /// spNominaPercpecionesDeduccionesListaTrabajador. Each of the three is converted
        /// separately, so every subset of them can be NULL.
        /// </summary>
        public virtual int spNominaPercpecionesDeduccionesListaTrabajadorHistoria(Nullable<int> idNomina, Nullable<int> idTrabajador, Nullable<int> idNominaTrabajador)
        {
            var idNominaParameter = idNomina.HasValue ?
                new ObjectParameter("IdNomina", idNomina) :
                new ObjectParameter("IdNomina", typeof(int));
    
            var idTrabajadorParameter = idTrabajador.HasValue ?
                new ObjectParameter("IdTrabajador", idTrabajador) :
                new ObjectParameter("IdTrabajador", typeof(int));
    
            var idNominaTrabajadorParameter = idNominaTrabajador.HasValue ?
                new ObjectParameter("IdNominaTrabajador", idNominaTrabajador) :
                new ObjectParameter("IdNominaTrabajador", typeof(int));
    
            // The function import name here differs from the two-argument wrapper, and each
            // wrapper calls only its own import.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spNominaPercpecionesDeduccionesListaTrabajadorHistoria", idNominaParameter, idTrabajadorParameter, idNominaTrabajadorParameter);
        }
    
        /// <summary>
        /// One nullable int. For example, idNomina = 5 becomes IdNomina = 5 of type Int32, and null
        /// becomes a typed Int32 NULL.
        /// </summary>
        public virtual int spNominaPercpecionesDeduccionesPorNomina(Nullable<int> idNomina)
        {
            var idNominaParameter = idNomina.HasValue ?
                new ObjectParameter("IdNomina", idNomina) :
                new ObjectParameter("IdNomina", typeof(int));
    
            // Returns the affected-row count, and entities already tracked by this context are not
            // refreshed by anything the procedure writes.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spNominaPercpecionesDeduccionesPorNomina", idNominaParameter);
        }
    
        /// <summary>
        /// Returns a sequence of strings taken from the single result column. To get one value,
        /// callers typically apply FirstOrDefault, which yields null when the procedure returns no
        /// rows. Like every ObjectResult, it can be enumerated only once.
        /// </summary>
        public virtual ObjectResult<string> spObtenCurp(string nOMBRES_AUX, string aPATERNO_AUX, string aMATERNO_AUX, string fECHANACIMIENTO, string sEXO, Nullable<short> eSTADONAC)
        {
            var nOMBRES_AUXParameter = nOMBRES_AUX != null ?
                new ObjectParameter("NOMBRES_AUX", nOMBRES_AUX) :
                new ObjectParameter("NOMBRES_AUX", typeof(string));
    
            var aPATERNO_AUXParameter = aPATERNO_AUX != null ?
                new ObjectParameter("APATERNO_AUX", aPATERNO_AUX) :
                new ObjectParameter("APATERNO_AUX", typeof(string));
    
            var aMATERNO_AUXParameter = aMATERNO_AUX != null ?
                new ObjectParameter("AMATERNO_AUX", aMATERNO_AUX) :
                new ObjectParameter("AMATERNO_AUX", typeof(string));
    
            var fECHANACIMIENTOParameter = fECHANACIMIENTO != null ?
                new ObjectParameter("FECHANACIMIENTO", fECHANACIMIENTO) :
                new ObjectParameter("FECHANACIMIENTO", typeof(string));
    
            var sEXOParameter = sEXO != null ?
                new ObjectParameter("SEXO", sEXO) :
                new ObjectParameter("SEXO", typeof(string));
    
            // The last argument is a short, so it is inferred as Int16 when present, and a null is
            // sent as a typed Int16 NULL.
            var eSTADONACParameter = eSTADONAC.HasValue ?
                new ObjectParameter("ESTADONAC", eSTADONAC) :
                new ObjectParameter("ESTADONAC", typeof(short));
    
            // The generic ExecuteFunction with string materializes each row's first column as a
            // string. A NULL column value comes back as a null string in the sequence.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<string>("spObtenCurp", nOMBRES_AUXParameter, aPATERNO_AUXParameter, aMATERNO_AUXParameter, fECHANACIMIENTOParameter, sEXOParameter, eSTADONACParameter);
        }
    
        /// <summary>
        /// The parameter names, types and conversions are identical to spObtenCurp; only the
        /// function import name differs. Both use the same six parameter names, so they bind the
        /// same way.
        /// </summary>
        public virtual ObjectResult<string> spObtenCurptempo(string nOMBRES_AUX, string aPATERNO_AUX, string aMATERNO_AUX, string fECHANACIMIENTO, string sEXO, Nullable<short> eSTADONAC)
        {
            var nOMBRES_AUXParameter = nOMBRES_AUX != null ?
                new ObjectParameter("NOMBRES_AUX", nOMBRES_AUX) :
                new ObjectParameter("NOMBRES_AUX", typeof(string));
    
            var aPATERNO_AUXParameter = aPATERNO_AUX != null ?
                new ObjectParameter("APATERNO_AUX", aPATERNO_AUX) :
                new ObjectParameter("APATERNO_AUX", typeof(string));
    
            var aMATERNO_AUXParameter = aMATERNO_AUX != null ?
                new ObjectParameter("AMATERNO_AUX", aMATERNO_AUX) :
                new ObjectParameter("AMATERNO_AUX", typeof(string));
    
            var fECHANACIMIENTOParameter = fECHANACIMIENTO != null ?
                new ObjectParameter("FECHANACIMIENTO", fECHANACIMIENTO) :
                new ObjectParameter("FECHANACIMIENTO", typeof(string));
    
            var sEXOParameter = sEXO != null ?
                new ObjectParameter("SEXO", sEXO) :
                new ObjectParameter("SEXO", typeof(string));
    
            var eSTADONACParameter = eSTADONAC.HasValue ?
                new ObjectParameter("ESTADONAC", eSTADONAC) :
                new ObjectParameter("ESTADONAC", typeof(short));
    
            // Returns a once-only sequence of strings from the function import spObtenCurptempo,
            // read lazily while the context stays alive.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<string>("spObtenCurptempo", nOMBRES_AUXParameter, aPATERNO_AUXParameter, aMATERNO_AUXParameter, fECHANACIMIENTOParameter, sEXOParameter, eSTADONACParameter);
        }
    
        /// <summary>
        /// Takes the same six arguments, with the same names and conversions, as
        /// spInsertAspirantes, but calls a different function import and maps rows to its own
        /// result type.
        /// </summary>
        public virtual ObjectResult<spUdapteCategorias_Result> spUdapteCategorias(string curp, string ubicacion, string labora, string categoria, string conveniolaboral, Nullable<bool> escomisionado)
        {
            var curpParameter = curp != null ?
                new ObjectParameter("Curp", curp) :
                new ObjectParameter("Curp", typeof(string));
    
            var ubicacionParameter = ubicacion != null ?
                new ObjectParameter("Ubicacion", ubicacion) :
                new ObjectParameter("Ubicacion", typeof(string));
    
            var laboraParameter = labora != null ?
                new ObjectParameter("Labora", labora) :
                new ObjectParameter("Labora", typeof(string));
    
            var categoriaParameter = categoria != null ?
                new ObjectParameter("Categoria", categoria) :
                new ObjectParameter("Categoria", typeof(string));
    
            var conveniolaboralParameter = conveniolaboral != null ?
                new ObjectParameter("conveniolaboral", conveniolaboral) :
                new ObjectParameter("conveniolaboral", typeof(string));
    
            var escomisionadoParameter = escomisionado.HasValue ?
                new ObjectParameter("Escomisionado", escomisionado) :
                new ObjectParameter("Escomisionado", typeof(bool));
    
            // The ObjectResult streams spUdapteCategorias_Result rows. Materialize it with ToList
            // before disposing the context or reading it twice.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spUdapteCategorias_Result>("spUdapteCategorias", curpParameter, ubicacionParameter, laboraParameter, categoriaParameter, conveniolaboralParameter, escomisionadoParameter);
        }

        /// <summary>
        /// This wrapper mixes string and nullable int arguments. The strings are checked with !=
        /// null and the ints with HasValue. For example, laboraFisicamente = null and impresa = 1
        /// send a typed string NULL and an Int32 1.
        /// </summary>
        public virtual ObjectResult<spCredenciales2023_Result> spCredenciales2023(string laboraFisicamente, Nullable<int> impresa, string esBase, Nullable<int> validada)
        {
            var laboraFisicamenteParameter = laboraFisicamente != null ?
                new ObjectParameter("LaboraFisicamente", laboraFisicamente) :
                new ObjectParameter("LaboraFisicamente", typeof(string));

            // Boxing a non-null int? makes the parameter an Int32 with that value, while a null
            // gives a typed Int32 NULL.
            var impresaParameter = impresa.HasValue ?
                new ObjectParameter("Impresa", impresa) :
                new ObjectParameter("Impresa", typeof(int));

            var esBaseParameter = esBase != null ?
                new ObjectParameter("EsBase", esBase) :
                new ObjectParameter("EsBase", typeof(string));

            // Validada is converted the same way as Impresa. Together the four arguments form the
            // parameter list of the function import.
            var validadaParameter = validada.HasValue ?
                new ObjectParameter("Validada", validada) :
                new ObjectParameter("Validada", typeof(int));

            // Rows map to spCredenciales2023_Result and are read on enumeration, and the result
            // can be enumerated only once.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spCredenciales2023_Result>("spCredenciales2023", laboraFisicamenteParameter, impresaParameter, esBaseParameter, validadaParameter);
        }

        /// <summary>
        /// Here the id is a string, not an int as in getAntiguedad, so any text, including an empty
        /// string, is passed through unchanged, while a null becomes a typed string NULL.
        /// </summary>
        public virtual int spCredencialesIdTrabajador2023(string idTrabajador)
        {
            var idTrabajadorParameter = idTrabajador != null ?
                new ObjectParameter("IdTrabajador", idTrabajador) :
                new ObjectParameter("IdTrabajador", typeof(string));

            // Returns the affected-row count and runs immediately on this context's connection.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spCredencialesIdTrabajador2023", idTrabajadorParameter);
        }

        /// <summary>
        /// One string argument. A null sends a typed string NULL, and any other value, including an
        /// empty string, is passed as is.
        /// </summary>
        public virtual ObjectResult<spGafetes2023_Result> spGafetes2023(string laboraFisicamente)
        {
            var laboraFisicamenteParameter = laboraFisicamente != null ?
                new ObjectParameter("LaboraFisicamente", laboraFisicamente) :
                new ObjectParameter("LaboraFisicamente", typeof(string));

            // The ObjectResult is read lazily and can be enumerated only once. Materialize it with
            // ToList if it must outlive the context.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGafetes2023_Result>("spGafetes2023", laboraFisicamenteParameter);
        }

        /// <summary>
        /// The parameter shape matches spCredencialesIdTrabajador2023, with a string id where null
        /// becomes a typed string NULL, but the function import is different.
        /// </summary>
        public virtual int spGafetesIdTrabajador2023(string idTrabajador)
        {
            var idTrabajadorParameter = idTrabajador != null ?
                new ObjectParameter("IdTrabajador", idTrabajador) :
                new ObjectParameter("IdTrabajador", typeof(string));

            // Returns only the affected-row count. Tracked entities are not refreshed by any
            // changes the procedure makes.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spGafetesIdTrabajador2023", idTrabajadorParameter);
        }

    }
}
