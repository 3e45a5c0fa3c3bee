/*
 * Gives the rest of the program typed access to one database through an Entity Framework 6
 * DbContext. Its model is not built in code but loaded from the mapping metadata named by a
 * connection string. The constructor picks that connection string, and the OnModelCreating
 * override stops Entity Framework from falling back to building a model from the classes. Each
 * DbSet property is a query and change-tracking root for one mapped entity type. One method runs a
 * stored procedure through a function import and streams its rows back as typed results, and every
 * member of an instance shares one connection and change tracker.
 */
namespace Nova.Models
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    
    /// <summary>
    /// A context instance is not thread-safe and keeps tracking every entity it loads until it is
    /// disposed. Create one per unit of work, use it from a single thread, and dispose it; the sets
    /// and the procedure method all run through that instance's connection and tracker.
    /// </summary>
    public class bdAriesEntities : DbContext
    {
        /// <summary>
        /// The "name=" form makes Entity Framework look up a connection string with exactly this
        /// name in the application configuration and throw if it is missing, rather than treating
        /// the text as a database name or a raw connection string. Because the model comes from
        /// metadata, that entry must be an entity connection string that points to the mapping
        /// files as well as to the database.
        /// </summary>
        public bdAriesEntities()
            : base("name=bdAriesEntities")
        {
        }
    
        /// <summary>
        /// Entity Framework calls this only when it tries to build the model from the entity
        /// classes, which happens when the configured connection string is a plain provider string
        /// with no model metadata.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here turns a misconfigured connection string into an immediate
            // UnintentionalCodeFirstException on first use of the context. Without it, Entity
            // Framework would infer a schema from the classes that may not match the real tables,
            // and the mismatch would surface later as confusing query or save errors.
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// Entity Framework assigns every DbSet property that has a setter when the context is
        /// constructed, so these never need manual initialization. The type argument must be an
        /// entity type in the loaded model; a set whose type is missing from the model throws an
        /// InvalidOperationException when it is first used. The properties are virtual so a test
        /// double can override them with in-memory sets.
        /// </summary>
        public virtual DbSet<Acreditacion_ctCurso> Acreditacion_ctCurso { get; set; }
        public virtual DbSet<Acreditacion_ctEstatusSolicitudCorrecion> Acreditacion_ctEstatusSolicitudCorrecion { get; set; }
        public virtual DbSet<Acreditacion_ctEvaluacion> Acreditacion_ctEvaluacion { get; set; }
        public virtual DbSet<Acreditacion_ctMomento> Acreditacion_ctMomento { get; set; }
        public virtual DbSet<Acreditacion_ctPeriodo> Acreditacion_ctPeriodo { get; set; }
        public virtual DbSet<Acreditacion_ctReglamento> Acreditacion_ctReglamento { get; set; }
        public virtual DbSet<Acreditacion_ctTipoCorreccion> Acreditacion_ctTipoCorreccion { get; set; }
        public virtual DbSet<Acreditacion_stAlumnosCalificacionFinal> Acreditacion_stAlumnosCalificacionFinal { get; set; }
        public virtual DbSet<Acreditacion_stAlumnosCalificacionFinalModulos> Acreditacion_stAlumnosCalificacionFinalModulos { get; set; }
        public virtual DbSet<Acreditacion_stAlumnosCalificacionGrado> Acreditacion_stAlumnosCalificacionGrado { get; set; }
        public virtual DbSet<Acreditacion_stCursoPeriodoMomento> Acreditacion_stCursoPeriodoMomento { get; set; }
        public virtual DbSet<Acreditacion_stExamenEspecial> Acreditacion_stExamenEspecial { get; set; }
        public virtual DbSet<Acreditacion_stExamenRegularizacion> Acreditacion_stExamenRegularizacion { get; set; }
        public virtual DbSet<Acreditacion_stMomentoEvaluacion> Acreditacion_stMomentoEvaluacion { get; set; }
        public virtual DbSet<Acreditacion_stMomentoEvaluacionCalificacion> Acreditacion_stMomentoEvaluacionCalificacion { get; set; }
        public virtual DbSet<Acreditacion_stPeriodoCalificacion> Acreditacion_stPeriodoCalificacion { get; set; }
        public virtual DbSet<Acreditacion_stPortabilidadEscuelaProcedencia> Acreditacion_stPortabilidadEscuelaProcedencia { get; set; }
        public virtual DbSet<Acreditacion_stPortabilidadSolicitud> Acreditacion_stPortabilidadSolicitud { get; set; }
        public virtual DbSet<Acreditacion_stSolicitudCorrecionCalificacion> Acreditacion_stSolicitudCorrecionCalificacion { get; set; }
        /// <summary>
        /// These sets belong to the same context as the rest, so a LINQ query that joins them with
        /// any other set here is translated into one SQL command instead of being combined in
        /// memory.
        /// </summary>
        public virtual DbSet<AspNetRoles> AspNetRoles { get; set; }
        public virtual DbSet<AspNetUserClaims> AspNetUserClaims { get; set; }
        public virtual DbSet<AspNetUserLogins> AspNetUserLogins { get; set; }
        public virtual DbSet<AspNetUsers> AspNetUsers { get; set; }
        public virtual DbSet<ctActividad> ctActividad { get; set; }
        /// <summary>
        /// A LINQ query over a set such as this one is deferred. No SQL runs until the query is
        /// enumerated or a method such as ToList, First or Count is called, and each new
        /// enumeration runs it against the database again.
        /// </summary>
        public virtual DbSet<ctAlumnos> ctAlumnos { get; set; }
        public virtual DbSet<ctAlumnosCicloAnterior> ctAlumnosCicloAnterior { get; set; }
        public virtual DbSet<ctArea> ctArea { get; set; }
        public virtual DbSet<ctAreaConocimiento> ctAreaConocimiento { get; set; }
        public virtual DbSet<ctAsignatura> ctAsignatura { get; set; }
        public virtual DbSet<ctAsignaturaComplementaria> ctAsignaturaComplementaria { get; set; }
        public virtual DbSet<ctAula> ctAula { get; set; }
        public virtual DbSet<ctBanco> ctBanco { get; set; }
        public virtual DbSet<ctCampusDistribucionRangos> ctCampusDistribucionRangos { get; set; }
        public virtual DbSet<ctCampusModelo> ctCampusModelo { get; set; }
        public virtual DbSet<ctCarrera> ctCarrera { get; set; }
        public virtual DbSet<ctCausaDesercion> ctCausaDesercion { get; set; }
        public virtual DbSet<ctCicloescolar> ctCicloescolar { get; set; }
        public virtual DbSet<ctConfiguracionInstitucion> ctConfiguracionInstitucion { get; set; }
        public virtual DbSet<ctConvalidacion> ctConvalidacion { get; set; }
        public virtual DbSet<ctCuentasBancos> ctCuentasBancos { get; set; }
        public virtual DbSet<ctDescuento> ctDescuento { get; set; }
        public virtual DbSet<ctDia> ctDia { get; set; }
        public virtual DbSet<ctDisciplina> ctDisciplina { get; set; }
        public virtual DbSet<ctDocumentoOficial> ctDocumentoOficial { get; set; }
        public virtual DbSet<ctEdificio> ctEdificio { get; set; }
        public virtual DbSet<ctEncuesta> ctEncuesta { get; set; }
        public virtual DbSet<ctEntregaDoctos> ctEntregaDoctos { get; set; }
        public virtual DbSet<ctEscalaNomenclatura> ctEscalaNomenclatura { get; set; }
        public virtual DbSet<ctEstadoCivil> ctEstadoCivil { get; set; }
        public virtual DbSet<ctEstadoEstructura> ctEstadoEstructura { get; set; }
        public virtual DbSet<ctEstimacionFuente> ctEstimacionFuente { get; set; }
        public virtual DbSet<ctEstructura> ctEstructura { get; set; }
        public virtual DbSet<ctEstructuraSinonimos> ctEstructuraSinonimos { get; set; }
        public virtual DbSet<ctEvaluacionEscala> ctEvaluacionEscala { get; set; }
        public virtual DbSet<ctEvaluacionInstrumento> ctEvaluacionInstrumento { get; set; }
        public virtual DbSet<ctEvaluacionPeriodo> ctEvaluacionPeriodo { get; set; }
        public virtual DbSet<ctEvaluacionPeriodoClasificacion> ctEvaluacionPeriodoClasificacion { get; set; }
        public virtual DbSet<ctEvaluacionPeriodoDetalle> ctEvaluacionPeriodoDetalle { get; set; }
        public virtual DbSet<ctEvaluacionPeriodoGeneral> ctEvaluacionPeriodoGeneral { get; set; }
        public virtual DbSet<ctEvaluacionTipo> ctEvaluacionTipo { get; set; }
        public virtual DbSet<ctEventoCalendario> ctEventoCalendario { get; set; }
        public virtual DbSet<ctExentos> ctExentos { get; set; }
        public virtual DbSet<ctGradoEstudios> ctGradoEstudios { get; set; }
        public virtual DbSet<ctGrupoCampus> ctGrupoCampus { get; set; }
        public virtual DbSet<ctGrupoConceptoDistribucion> ctGrupoConceptoDistribucion { get; set; }
        public virtual DbSet<ctGrupoEtnico> ctGrupoEtnico { get; set; }
        public virtual DbSet<ctGrupoNombre> ctGrupoNombre { get; set; }
        public virtual DbSet<ctGrupoReglamento> ctGrupoReglamento { get; set; }
        public virtual DbSet<ctIconoCalendario> ctIconoCalendario { get; set; }
        public virtual DbSet<ctImpuestoSalario> ctImpuestoSalario { get; set; }
        public virtual DbSet<ctInstitucion> ctInstitucion { get; set; }
        public virtual DbSet<ctLenguaIndigena> ctLenguaIndigena { get; set; }
        public virtual DbSet<ctMaterial> ctMaterial { get; set; }
        public virtual DbSet<ctMaterialEstructura> ctMaterialEstructura { get; set; }
        public virtual DbSet<ctMobiliarioEquipo> ctMobiliarioEquipo { get; set; }
        public virtual DbSet<ctModalidadEstudio> ctModalidadEstudio { get; set; }
        public virtual DbSet<ctModalidadEstudioReglamento> ctModalidadEstudioReglamento { get; set; }
        public virtual DbSet<ctNivelEstudio> ctNivelEstudio { get; set; }
        public virtual DbSet<ctNoticias> ctNoticias { get; set; }
        public virtual DbSet<ctOcupacion> ctOcupacion { get; set; }
        public virtual DbSet<ctOperador> ctOperador { get; set; }
        public virtual DbSet<ctPagoServicio> ctPagoServicio { get; set; }
        public virtual DbSet<ctPeriodoEscolar> ctPeriodoEscolar { get; set; }
        public virtual DbSet<ctPlanEstudio> ctPlanEstudio { get; set; }
        public virtual DbSet<ctPortabilidadAsignatura> ctPortabilidadAsignatura { get; set; }
        public virtual DbSet<ctPortabilidadCarrera> ctPortabilidadCarrera { get; set; }
        public virtual DbSet<ctPortabilidadSituacion> ctPortabilidadSituacion { get; set; }
        public virtual DbSet<ctPregunta> ctPregunta { get; set; }
        public virtual DbSet<ctPreinscripcionCriterio> ctPreinscripcionCriterio { get; set; }
        public virtual DbSet<ctPreinscripcionReglamento> ctPreinscripcionReglamento { get; set; }
        public virtual DbSet<ctProcesos> ctProcesos { get; set; }
        public virtual DbSet<ctProgramaDefinicion> ctProgramaDefinicion { get; set; }
        public virtual DbSet<ctProgramaEstudioTipo> ctProgramaEstudioTipo { get; set; }
        public virtual DbSet<ctProgramasConceptos> ctProgramasConceptos { get; set; }
        public virtual DbSet<ctProgramasDocentesConceptos> ctProgramasDocentesConceptos { get; set; }
        public virtual DbSet<ctProgramasSubconceptos> ctProgramasSubconceptos { get; set; }
        public virtual DbSet<ctRespuesta> ctRespuesta { get; set; }
        public virtual DbSet<ctServicioSocialEmpresa> ctServicioSocialEmpresa { get; set; }
        public virtual DbSet<ctSistemaEducativo> ctSistemaEducativo { get; set; }
        public virtual DbSet<ctSituacionConvalidacion> ctSituacionConvalidacion { get; set; }
        public virtual DbSet<ctSituacionFamiliar> ctSituacionFamiliar { get; set; }
        /// <summary>
        /// Lazy loading is left at the DbContext default here. Where the entity classes allow
        /// proxies, reading a navigation property issues its own query, and reading one after the
        /// context is disposed throws.
        /// </summary>
        public virtual DbSet<ctStatusAlumno> ctStatusAlumno { get; set; }
        public virtual DbSet<ctStatusAlumnoGrupal> ctStatusAlumnoGrupal { get; set; }
        public virtual DbSet<ctStatusEstructura> ctStatusEstructura { get; set; }
        public virtual DbSet<ctStatusPlan> ctStatusPlan { get; set; }
        public virtual DbSet<ctStatusProceso> ctStatusProceso { get; set; }
        public virtual DbSet<ctTiempoTranslado> ctTiempoTranslado { get; set; }
        public virtual DbSet<ctTipoAntecedente> ctTipoAntecedente { get; set; }
        public virtual DbSet<ctTipoBeca> ctTipoBeca { get; set; }
        public virtual DbSet<ctTipoCamino> ctTipoCamino { get; set; }
        public virtual DbSet<ctTipoCiclo> ctTipoCiclo { get; set; }
        public virtual DbSet<ctTipoClasificacion> ctTipoClasificacion { get; set; }
        public virtual DbSet<ctTipoComponente> ctTipoComponente { get; set; }
        public virtual DbSet<ctTipoControl> ctTipoControl { get; set; }
        public virtual DbSet<ctTipoDependencia> ctTipoDependencia { get; set; }
        public virtual DbSet<ctTipoEstructura> ctTipoEstructura { get; set; }
        public virtual DbSet<ctTipoEventoCalendario> ctTipoEventoCalendario { get; set; }
        public virtual DbSet<ctTipoInstitucion> ctTipoInstitucion { get; set; }
        public virtual DbSet<ctTipoMaterial> ctTipoMaterial { get; set; }
        public virtual DbSet<ctTipoSanguineo> ctTipoSanguineo { get; set; }
        public virtual DbSet<ctTipoServicio> ctTipoServicio { get; set; }
        public virtual DbSet<ctTransporte> ctTransporte { get; set; }
        public virtual DbSet<ctTurno> ctTurno { get; set; }
        public virtual DbSet<ctValorCiclo> ctValorCiclo { get; set; }
        public virtual DbSet<ctViviendaConstruccion> ctViviendaConstruccion { get; set; }
        public virtual DbSet<ctViviendaServicio> ctViviendaServicio { get; set; }
        /// <summary>
        /// Entities added to or removed from a set are inserted or deleted only when SaveChanges is
        /// called on this context. A single SaveChanges call writes the pending changes of all sets
        /// in one transaction.
        /// </summary>
        public virtual DbSet<ptOrdenes> ptOrdenes { get; set; }
        public virtual DbSet<stAlumnosTitulados> stAlumnosTitulados { get; set; }
        public virtual DbSet<stAsignaturaNoConvalidada> stAsignaturaNoConvalidada { get; set; }
        public virtual DbSet<stAsignaturaTemas> stAsignaturaTemas { get; set; }
        public virtual DbSet<stCampusPlanes> stCampusPlanes { get; set; }
        public virtual DbSet<stCertificadoAlumno> stCertificadoAlumno { get; set; }
        public virtual DbSet<stCertificadosPeldeto> stCertificadosPeldeto { get; set; }
        public virtual DbSet<stCriteriosGrupos> stCriteriosGrupos { get; set; }
        public virtual DbSet<stEstructuraCampus> stEstructuraCampus { get; set; }
        public virtual DbSet<stEvaluacionAlumnoPreviaDetalle> stEvaluacionAlumnoPreviaDetalle { get; set; }
        public virtual DbSet<stEvaluacionCampusAsignatura> stEvaluacionCampusAsignatura { get; set; }
        public virtual DbSet<stEvaluacionConvalidacion> stEvaluacionConvalidacion { get; set; }
        public virtual DbSet<stEvaluacionProgramas> stEvaluacionProgramas { get; set; }
        public virtual DbSet<stEventosCalendarios> stEventosCalendarios { get; set; }
        public virtual DbSet<stFolioCompetencia> stFolioCompetencia { get; set; }
        public virtual DbSet<stHorario> stHorario { get; set; }
        public virtual DbSet<stHorarioAlumno> stHorarioAlumno { get; set; }
        public virtual DbSet<stHorarioAsignaturaComplemento> stHorarioAsignaturaComplemento { get; set; }
        public virtual DbSet<stHorarioNomina> stHorarioNomina { get; set; }
        public virtual DbSet<stInfraestructuraMaterialCampus> stInfraestructuraMaterialCampus { get; set; }
        public virtual DbSet<stInstrumentoCalificacion> stInstrumentoCalificacion { get; set; }
        public virtual DbSet<stMobiliarioEquipoCampus> stMobiliarioEquipoCampus { get; set; }
        public virtual DbSet<stModalidadEstudioTipoComponente> stModalidadEstudioTipoComponente { get; set; }
        public virtual DbSet<stPagosServicios> stPagosServicios { get; set; }
        public virtual DbSet<stPlanEstudioAsignatura> stPlanEstudioAsignatura { get; set; }
        public virtual DbSet<stPortabilidadCalificaciones> stPortabilidadCalificaciones { get; set; }
        public virtual DbSet<stPortabilidadJustificacion> stPortabilidadJustificacion { get; set; }
        public virtual DbSet<stPortabilidadReglamento> stPortabilidadReglamento { get; set; }
        public virtual DbSet<stPortabilidadSolicitudes> stPortabilidadSolicitudes { get; set; }
        public virtual DbSet<stProgramaAsignacionDetalle> stProgramaAsignacionDetalle { get; set; }
        public virtual DbSet<stProgramasAsignacion> stProgramasAsignacion { get; set; }
        public virtual DbSet<stProgramasDocentesAsignacion> stProgramasDocentesAsignacion { get; set; }
        public virtual DbSet<stProgramasDocentesSubconceptos> stProgramasDocentesSubconceptos { get; set; }
        public virtual DbSet<stProgramasEstudio> stProgramasEstudio { get; set; }
        public virtual DbSet<stProgramasSubconceptosDetalle> stProgramasSubconceptosDetalle { get; set; }
        public virtual DbSet<stSubProcesosReglas> stSubProcesosReglas { get; set; }
        /// <summary>
        /// Declaration order has no effect on mapping, so a new set can go anywhere in this list.
        /// What matters is that its entity type exists in the model and that its property name is
        /// unique in the class.
        /// </summary>
        public virtual DbSet<Acreditacion_stAlumnosCalificacionesEliminadas> Acreditacion_stAlumnosCalificacionesEliminadas { get; set; }
        public virtual DbSet<Acreditacion_stAlumnosCalificacionGradoPlantel> Acreditacion_stAlumnosCalificacionGradoPlantel { get; set; }
        public virtual DbSet<Acreditacion_stAlumnosStatusBitacora> Acreditacion_stAlumnosStatusBitacora { get; set; }
        public virtual DbSet<Acreditacion_stCicloReglamentoExcepcion> Acreditacion_stCicloReglamentoExcepcion { get; set; }
        public virtual DbSet<Acreditacion_stEquivalenciasAsignaturas> Acreditacion_stEquivalenciasAsignaturas { get; set; }
        public virtual DbSet<Acreditacion_stMomentoEvaluacionCalificacionEE> Acreditacion_stMomentoEvaluacionCalificacionEE { get; set; }
        public virtual DbSet<bitUsuarios> bitUsuarios { get; set; }
        public virtual DbSet<CalificacionesResultado> CalificacionesResultado { get; set; }
        public virtual DbSet<CalificacionGradoTemporal> CalificacionGradoTemporal { get; set; }
        public virtual DbSet<ctAsignaturasAreaCompartidas> ctAsignaturasAreaCompartidas { get; set; }
        public virtual DbSet<ctCampusDistribucionHoras> ctCampusDistribucionHoras { get; set; }
        public virtual DbSet<ctConfiguracionSistema> ctConfiguracionSistema { get; set; }
        public virtual DbSet<ctEvaluacionPeriodoDetalleRestriccion> ctEvaluacionPeriodoDetalleRestriccion { get; set; }
        public virtual DbSet<ctGradoEscolar> ctGradoEscolar { get; set; }
        public virtual DbSet<ctMatricula> ctMatricula { get; set; }
        public virtual DbSet<ctMes> ctMes { get; set; }
        public virtual DbSet<ctPortabilidadConfiguracion> ctPortabilidadConfiguracion { get; set; }
        public virtual DbSet<ctPortabilidadRoles> ctPortabilidadRoles { get; set; }
        public virtual DbSet<stAlumnoCausaDesercion> stAlumnoCausaDesercion { get; set; }
        /// <summary>
        /// Find on a set first checks the entities this context already tracks and queries the
        /// database only when none has the given key values. Repeated lookups of one key in one
        /// context therefore cost a single round trip.
        /// </summary>
        public virtual DbSet<stAlumnoKardex> stAlumnoKardex { get; set; }
        public virtual DbSet<stAlumnosComplementarias> stAlumnosComplementarias { get; set; }
        public virtual DbSet<stAlumnosFotos> stAlumnosFotos { get; set; }
        public virtual DbSet<stAlumnosImss> stAlumnosImss { get; set; }
        public virtual DbSet<stAlumnosPadecimientos> stAlumnosPadecimientos { get; set; }
        public virtual DbSet<stAlumnosPromedio> stAlumnosPromedio { get; set; }
        public virtual DbSet<stAlumnosServicioSocial> stAlumnosServicioSocial { get; set; }
        public virtual DbSet<stAlumnosValidados> stAlumnosValidados { get; set; }
        public virtual DbSet<stBecasAlumnos> stBecasAlumnos { get; set; }
        public virtual DbSet<stCampusEstimaciones> stCampusEstimaciones { get; set; }
        public virtual DbSet<stCicloEscolar> stCicloEscolar { get; set; }
        public virtual DbSet<stDescuentosServicios> stDescuentosServicios { get; set; }
        public virtual DbSet<stDocumentacionAlumnos> stDocumentacionAlumnos { get; set; }
        public virtual DbSet<stEncuestaRespuesta> stEncuestaRespuesta { get; set; }
        public virtual DbSet<stEscalaNomenclatura> stEscalaNomenclatura { get; set; }
        public virtual DbSet<stEscalaNomenclaturaValor> stEscalaNomenclaturaValor { get; set; }
        public virtual DbSet<stEstadisticasHistorico> stEstadisticasHistorico { get; set; }
        public virtual DbSet<stEvaluacionAlumno> stEvaluacionAlumno { get; set; }
        public virtual DbSet<stEvaluacionAlumnoPeriodo> stEvaluacionAlumnoPeriodo { get; set; }
        public virtual DbSet<stEvaluacionAlumnoPeriodoDetalle> stEvaluacionAlumnoPeriodoDetalle { get; set; }
        public virtual DbSet<stEvaluacionAlumnoPeriodoDetalleCorrecciones> stEvaluacionAlumnoPeriodoDetalleCorrecciones { get; set; }
        public virtual DbSet<stEvaluacionPlanEstudioAsignatura> stEvaluacionPlanEstudioAsignatura { get; set; }
        public virtual DbSet<stExamesAdmision> stExamesAdmision { get; set; }
        public virtual DbSet<stGrupoCriterios> stGrupoCriterios { get; set; }
        public virtual DbSet<stGruposPlanes> stGruposPlanes { get; set; }
        public virtual DbSet<stHorarioAsignaturaComplementoDetalle> stHorarioAsignaturaComplementoDetalle { get; set; }
        public virtual DbSet<stHorarioAsignaturaComplementoNomina> stHorarioAsignaturaComplementoNomina { get; set; }
        public virtual DbSet<stHorarioComplementoNomina> stHorarioComplementoNomina { get; set; }
        public virtual DbSet<stHorarioDetalle> stHorarioDetalle { get; set; }
        public virtual DbSet<stHorariosObservaciones> stHorariosObservaciones { get; set; }
        public virtual DbSet<stLenguasHabladas> stLenguasHabladas { get; set; }
        public virtual DbSet<stModalidadComponentePlanEstudioEscalas> stModalidadComponentePlanEstudioEscalas { get; set; }
        public virtual DbSet<stPagosServiciosSalarios> stPagosServiciosSalarios { get; set; }
        public virtual DbSet<stPortabilidadAreasProceso> stPortabilidadAreasProceso { get; set; }
        public virtual DbSet<stPortabilidadAutorizacion> stPortabilidadAutorizacion { get; set; }
        public virtual DbSet<stPortabilidadCalificacionesGrado> stPortabilidadCalificacionesGrado { get; set; }
        public virtual DbSet<stPortabilidadPagoServicio> stPortabilidadPagoServicio { get; set; }
        public virtual DbSet<stPortabilidadStatusAlumnoAcceso> stPortabilidadStatusAlumnoAcceso { get; set; }
        public virtual DbSet<stPreinscripcionCriterios> stPreinscripcionCriterios { get; set; }
        public virtual DbSet<stProcesosCampus> stProcesosCampus { get; set; }
        public virtual DbSet<stProgramasDocentesDetalle> stProgramasDocentesDetalle { get; set; }
        public virtual DbSet<stProgramasPeriodosEvaluaciones> stProgramasPeriodosEvaluaciones { get; set; }
        public virtual DbSet<stServiciosCalendario> stServiciosCalendario { get; set; }
        public virtual DbSet<stServiciosObligatorios> stServiciosObligatorios { get; set; }
        public virtual DbSet<stServicioSocialSolicitud> stServicioSocialSolicitud { get; set; }
        public virtual DbSet<stServiciosSituacion> stServiciosSituacion { get; set; }
        public virtual DbSet<stServiciosSituacion2> stServiciosSituacion2 { get; set; }
        public virtual DbSet<stSubProcesos> stSubProcesos { get; set; }
        /// <summary>
        /// For read-only lists, calling AsNoTracking on a set keeps the returned entities out of
        /// the change tracker. This lowers memory use on large results, but changes made to those
        /// objects are never saved.
        /// </summary>
        public virtual DbSet<vwCampus> vwCampus { get; set; }
        public virtual DbSet<vwPlanesEstudioAsignaturas> vwPlanesEstudioAsignaturas { get; set; }
        public virtual DbSet<vwLocalidades> vwLocalidades { get; set; }
        public virtual DbSet<stAlumnoCampusExtension> stAlumnoCampusExtension { get; set; }
        public virtual DbSet<ctSecundaria> ctSecundaria { get; set; }
        public virtual DbSet<Certificacion_stCertificadoAlumno> Certificacion_stCertificadoAlumno { get; set; }
        public virtual DbSet<ctTipoHoras> ctTipoHoras { get; set; }
        public virtual DbSet<stHorarioComplemento> stHorarioComplemento { get; set; }
        public virtual DbSet<ctPadecimiento> ctPadecimiento { get; set; }
        public virtual DbSet<stPagosServiciosAsignaturas> stPagosServiciosAsignaturas { get; set; }
        /// <summary>
        /// The Local collection of any set lists only the entities this context already tracks,
        /// including added ones not yet saved, and never queries the database.
        /// </summary>
        public virtual DbSet<stHorarioAlumnoAsistencia> stHorarioAlumnoAsistencia { get; set; }
    
        /// <summary>
        /// Runs the stored procedure through the model's function import of the same name and
        /// returns its rows as spObtenAlumnosCredencialesImpresion2012_Result objects. Every
        /// argument is nullable so a caller can leave any filter unset. An unset filter reaches the
        /// procedure as a database null, and the procedure decides what a null filter means.
        /// </summary>
        public virtual ObjectResult<spObtenAlumnosCredencialesImpresion2012_Result> spObtenAlumnosCredencialesImpresion2012(Nullable<short> idCampus, Nullable<short> idValorCiclo, Nullable<short> idPlanEstudio, Nullable<short> idModalidad, Nullable<short> idCicloEscolar, Nullable<bool> todoslosCiclos)
        {
            // A null argument cannot be passed as a value because its type would be unknown. The
            // second form therefore declares the parameter as short with no value, and Entity
            // Framework sends it as a typed database null. For example, idCampus 5 gives IdCampus
            // = 5, while idCampus null gives an Int16 IdCampus parameter set to null.
            var idCampusParameter = idCampus.HasValue ?
                new ObjectParameter("IdCampus", idCampus) :
                new ObjectParameter("IdCampus", typeof(short));
    
            // The name string must match the parameter name declared on the function import in the
            // model. The compiler cannot check these strings, so a rename in the model has to be
            // mirrored here by hand.
            var idValorCicloParameter = idValorCiclo.HasValue ?
                new ObjectParameter("IdValorCiclo", idValorCiclo) :
                new ObjectParameter("IdValorCiclo", typeof(short));
    
            // The declared type short must match the import parameter's Int16 type. A caller
            // holding an int has to convert it, and values outside -32768 to 32767 cannot pass
            // through this signature.
            var idPlanEstudioParameter = idPlanEstudio.HasValue ?
                new ObjectParameter("IdPlanEstudio", idPlanEstudio) :
                new ObjectParameter("IdPlanEstudio", typeof(short));
    
            // Building each parameter separately keeps the filters independent, so any mix of
            // supplied and null arguments is valid. All six parameters are always passed, so a
            // null one arrives as a database null and never triggers a default the procedure may
            // define for an omitted parameter.
            var idModalidadParameter = idModalidad.HasValue ?
                new ObjectParameter("IdModalidad", idModalidad) :
                new ObjectParameter("IdModalidad", typeof(short));
    
            // All five short filters are built the same way. Adding another means a new argument
            // here, a matching parameter on the function import, and passing it to ExecuteFunction
            // below.
            var idCicloEscolarParameter = idCicloEscolar.HasValue ?
                new ObjectParameter("IdCicloEscolar", idCicloEscolar) :
                new ObjectParameter("IdCicloEscolar", typeof(short));
    
            // The flag follows the same rule with typeof(bool), so leaving it null sends a
            // database null bit rather than false. The procedure can receive three states here,
            // not two.
            var todoslosCiclosParameter = todoslosCiclos.HasValue ?
                new ObjectParameter("TodoslosCiclos", todoslosCiclos) :
                new ObjectParameter("TodoslosCiclos", typeof(bool));
    
            // DbContext has no direct way to run a function import, so the context is cast to
            // IObjectContextAdapter to reach the underlying ObjectContext. ExecuteFunction runs
            // the command at once and returns an ObjectResult backed by an open data reader, which
            // can be enumerated only once. Read it fully or dispose it before this context issues
            // another command, unless the connection allows multiple active result sets.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spObtenAlumnosCredencialesImpresion2012_Result>("spObtenAlumnosCredencialesImpresion2012", idCampusParameter, idValorCicloParameter, idPlanEstudioParameter, idModalidadParameter, idCicloEscolarParameter, todoslosCiclosParameter);
        }
    }
}
