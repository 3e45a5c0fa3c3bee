namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [System.ComponentModel.DataAnnotations.MetadataType(typeof(Catalogos_ctParametrosRelacionLaboralMetaData))]
    public class Catalogos_ctParametrosRelacionLaboral
    {
        public short IdParametroRelacionLaboral { get; set; }
        public short IdRelacionConvenioLaboral { get; set; }
        public Nullable<short> DiasPrimaVacacional { get; set; }
        public Nullable<decimal> PorcentajePrimaVacacional { get; set; }
        public Nullable<decimal> PorcentajeQuinquenio { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public Nullable<System.DateTime> FechaFinal { get; set; }
        public Nullable<short> AñosQuinquenio { get; set; }
        public short DiasAguinaldo { get; set; }
        public short MesesDerechoPrimaVacacional { get; set; }
        public bool EsCalcularQuinquenio { get; set; }
        public bool EsAplicaPuntualidadyAsistencia { get; set; }
        public bool EsAplicaGuarderia { get; set; }
        public Nullable<short> DiasEconomicosPorAño { get; set; }
        public Nullable<short> MaximoDiasEconomicosMensuales { get; set; }
        public bool EsAplicaOnomastico { get; set; }
        public Nullable<short> Prima1 { get; set; }
        public Nullable<short> Prima2 { get; set; }
        public Nullable<short> Prima3 { get; set; }
        public Nullable<decimal> Premio10 { get; set; }
        public Nullable<decimal> Premio15 { get; set; }
        public Nullable<decimal> Premio20 { get; set; }
        public Nullable<decimal> Premio25 { get; set; }
        public int DiasdeVacacionesAnuales { get; set; }
        public Nullable<decimal> SuperacionAcademicaHasta19 { get; set; }
        public Nullable<decimal> SuperacionAcademica2039 { get; set; }
        public Nullable<decimal> SuperacionAcademica40 { get; set; }
        public Nullable<short> QnaUtilesEscolares { get; set; }
        public Nullable<decimal> Premio30 { get; set; }
    
        public virtual Convenios_stRelacionConvenioLaboral Convenios_stRelacionConvenioLaboral { get; set; }
    }

    [System.ComponentModel.DataAnnotations.MetadataType(typeof(Catalogos_ctPartidaPresupuestalMetaData))]
    public class Catalogos_ctPartidaPresupuestal
    {
        public Catalogos_ctPartidaPresupuestal()
        {
            this.Percepciones_stPercepcionesCalendarizadas = new HashSet<Percepciones_stPercepcionesCalendarizadas>();
            this.Presupuesto_stProyectoAccionPartida = new HashSet<Presupuesto_stProyectoAccionPartida>();
        }
    
        public short IdPartidaPresupuestal { get; set; }
        public string PartidaPresupuestal { get; set; }
        public string PartidaPresupuestalGenerica { get; set; }
        public string PartidaPresupuestalEspecifica { get; set; }
        public short IdFuenteFinanciamiento { get; set; }
        public string Clave { get; set; }
    
        public virtual ICollection<Percepciones_stPercepcionesCalendarizadas> Percepciones_stPercepcionesCalendarizadas { get; set; }
        public virtual ICollection<Presupuesto_stProyectoAccionPartida> Presupuesto_stProyectoAccionPartida { get; set; }
    }
    
    [System.ComponentModel.DataAnnotations.MetadataType(typeof(Catalogos_ctPeriodoNominaMetaData))]
    public class Catalogos_ctPeriodoNomina
    {
        public Catalogos_ctPeriodoNomina()
        {
            this.Deducciones_stDeduccionesPersonalizadas = new HashSet<Deducciones_stDeduccionesPersonalizadas>();
            this.Percepciones_stPercepcionesPersonalizadas = new HashSet<Percepciones_stPercepcionesPersonalizadas>();
            this.Nomina_ctPlantillaNomina = new HashSet<Nomina_ctPlantillaNomina>();
        }
    
        public short IdPeriodoNomina { get; set; }
        public string PeriodoNomina { get; set; }
        public short Dias { get; set; }
    
        public virtual ICollection<Deducciones_stDeduccionesPersonalizadas> Deducciones_stDeduccionesPersonalizadas { get; set; }
        public virtual ICollection<Percepciones_stPercepcionesPersonalizadas> Percepciones_stPercepcionesPersonalizadas { get; set; }
        public virtual ICollection<Nomina_ctPlantillaNomina> Nomina_ctPlantillaNomina { get; set; }
    }
    
    [System.ComponentModel.DataAnnotations.MetadataType(typeof(Catalogos_ctPeriodoSalarioDiarioIntegradoMetaData))]
    public class Catalogos_ctPeriodoSalarioDiarioIntegrado : ValidacionModelos
    {
        public short IdPeriodoSalarioDiarioIntegrado { get; set; }
        public string PeriodoSalarioDiarioIntegrado { get; set; }
        public short TotalQuincenas { get; set; }
        public bool EsVigente { get; set; }
        public short IdConvenioLaboral { get; set; }
    
        public virtual Catalogos_ctConvenioLaboral Catalogos_ctConvenioLaboral { get; set; }

        public static System.Collections.IEnumerable getConvenioLaboral()
        {
            bdNovaEntities thisDB = new bdNovaEntities();
            return thisDB.Catalogos_ctConvenioLaboral.Select(d => new { d.IdConvenioLaboral, d.ConvenioLaboral }).ToList();
        }
    }
    
    public class Catalogos_ctPresupuestal
    {
        public Catalogos_ctPresupuestal()
        {
            this.ServiciosctEventos = new HashSet<ServiciosctEventos>();
            this.ServiciosctServicios = new HashSet<ServiciosctServicios>();
        }
    
        public short IdPresupuestal { get; set; }
        public short IdCapitulo { get; set; }
        public short IdConcepto { get; set; }
        public short IdPartidaGenerica { get; set; }
        public short IdPartidaEspecifica { get; set; }
        public short IdTipoGasto { get; set; }
        public System.DateTime Año { get; set; }
    
        public virtual Catalogos_ctCapitulo Catalogos_ctCapitulo { get; set; }
        public virtual Catalogos_ctConcepto Catalogos_ctConcepto { get; set; }
        public virtual Catalogos_ctPartidaEspecifica Catalogos_ctPartidaEspecifica { get; set; }
        public virtual Catalogos_ctPartidaGenerica Catalogos_ctPartidaGenerica { get; set; }
        public virtual Catalogos_ctTipoGasto Catalogos_ctTipoGasto { get; set; }
        public virtual ICollection<ServiciosctEventos> ServiciosctEventos { get; set; }
        public virtual ICollection<ServiciosctServicios> ServiciosctServicios { get; set; }
    }
    
    public class Catalogos_ctProgramaticoEstatal
    {
        public Catalogos_ctProgramaticoEstatal()
        {
            this.ServicioRequisicionesEventosDetalle = new HashSet<ServicioRequisicionesEventosDetalle>();
            this.ServiciosRequisicionServicios = new HashSet<ServiciosRequisicionServicios>();
            ServiciosRequisicionServicios1 = new HashSet<ServiciosRequisicionServicios>();
        }
    
        public short IdProgramaticoEstatal { get; set; }
        public Nullable<short> IdEjeEstrategico { get; set; }
        public short IdPrograma { get; set; }
        public short IdSubprograma { get; set; }
        public short IdProyecto { get; set; }
        public short IdActividadEstatal { get; set; }
        public System.DateTime Año { get; set; }
        public Nullable<short> IdProgramaticoFederal { get; set; }
    
        public virtual Catalogos_ctActividadEstatal Catalogos_ctActividadEstatal { get; set; }
        public virtual Catalogos_ctEjeEstrategico Catalogos_ctEjeEstrategico { get; set; }
        public virtual Catalogos_ctPrograma Catalogos_ctPrograma { get; set; }
        public virtual Catalogos_ctProgramaticoFederal Catalogos_ctProgramaticoFederal { get; set; }
        public virtual Catalogos_ctProyecto Catalogos_ctProyecto { get; set; }
        public virtual Catalogos_ctSubprograma Catalogos_ctSubprograma { get; set; }
        public virtual ICollection<ServicioRequisicionesEventosDetalle> ServicioRequisicionesEventosDetalle { get; set; }
        public virtual ICollection<ServiciosRequisicionServicios> ServiciosRequisicionServicios { get; set; }
        public virtual ICollection<ServiciosRequisicionServicios> ServiciosRequisicionServicios1 { get; set; }
    }
    
    public class Catalogos_ctProgramaticoFederal
    {
        public Catalogos_ctProgramaticoFederal()
        {
            this.Catalogos_ctProgramaticoEstatal = new HashSet<Catalogos_ctProgramaticoEstatal>();
        }
    
        public short IdProgramaticoFederal { get; set; }
        public string ProyectoFederal { get; set; }
        public string Denominacion { get; set; }
    
        public virtual ICollection<Catalogos_ctProgramaticoEstatal> Catalogos_ctProgramaticoEstatal { get; set; }
    }
    
    public class Catalogos_ctProyectoPresupuestal
    {
        public Catalogos_ctProyectoPresupuestal()
        {
            this.Presupuesto_stProyectoAccionPresupuestal = new HashSet<Presupuesto_stProyectoAccionPresupuestal>();
        }
    
        public short IdProyectoPresupuestal { get; set; }
        public string ProyectoPresupuestal { get; set; }
        public string ClasificacionAdministrativa { get; set; }
        public string Eje { get; set; }
        public string NumeroProyecto { get; set; }
    
        public virtual ICollection<Presupuesto_stProyectoAccionPresupuestal> Presupuesto_stProyectoAccionPresupuestal { get; set; }
    }
    
    public class Catalogos_ctPueblosIndigenas
    {
        public Catalogos_ctPueblosIndigenas()
        {
            this.Kardex_ctDatosPersonales = new HashSet<Kardex_ctDatosPersonales>();
        }
    
        public short IdPueblosIndigenas { get; set; }
        public string PueblosIndigenas { get; set; }
    
        public virtual ICollection<Kardex_ctDatosPersonales> Kardex_ctDatosPersonales { get; set; }
    }
    
    [System.ComponentModel.DataAnnotations.MetadataType(typeof(Catalogos_ctQuincenaMesMetaData))]
    public class Catalogos_ctQuincenaMes
    {
        public Catalogos_ctQuincenaMes()
        {
            this.Nomina_stDescuento = new HashSet<Nomina_stDescuento>();
            this.Nomina_stDevolucion = new HashSet<Nomina_stDevolucion>();
            this.Nomina_stNomina = new HashSet<Nomina_stNomina>();
            this.Nomina_PagosDiasEconomicosyPuntualidad = new HashSet<Nomina_PagosDiasEconomicosyPuntualidad>();
            Nomina_PagosDiasEconomicosyPuntualidad1 = new HashSet<Nomina_PagosDiasEconomicosyPuntualidad>();
            this.Nomina_PagosDiasEconomicosyPuntualidadAuxiliar = new HashSet<Nomina_PagosDiasEconomicosyPuntualidadAuxiliar>();
            Nomina_PagosDiasEconomicosyPuntualidadAuxiliar1 = new HashSet<Nomina_PagosDiasEconomicosyPuntualidadAuxiliar>();
            Nomina_stNomina1 = new HashSet<Nomina_stNomina>();
        }
    
        public short IdQuincenaMes { get; set; }
        public string QuincenaMes { get; set; }
        public short IdMes { get; set; }
        public Nullable<short> TrimestreQuincenaMes { get; set; }

        public virtual Catalogos_ctMes Catalogos_ctMes { get; set; }
        public virtual ICollection<Nomina_stDescuento> Nomina_stDescuento { get; set; }
        public virtual ICollection<Nomina_stDevolucion> Nomina_stDevolucion { get; set; }
        public virtual ICollection<Nomina_stNomina> Nomina_stNomina { get; set; }
        public virtual ICollection<Nomina_PagosDiasEconomicosyPuntualidad> Nomina_PagosDiasEconomicosyPuntualidad { get; set; }
        public virtual ICollection<Nomina_PagosDiasEconomicosyPuntualidad> Nomina_PagosDiasEconomicosyPuntualidad1 { get; set; }
        public virtual ICollection<Nomina_PagosDiasEconomicosyPuntualidadAuxiliar> Nomina_PagosDiasEconomicosyPuntualidadAuxiliar { get; set; }
        public virtual ICollection<Nomina_PagosDiasEconomicosyPuntualidadAuxiliar> Nomina_PagosDiasEconomicosyPuntualidadAuxiliar1 { get; set; }
        public virtual ICollection<Nomina_stNomina> Nomina_stNomina1 { get; set; }

        public static List<Catalogos_ctMes> ObtenCatalogos_ctMes()
        {
            bdNovaEntities thisDB = new bdNovaEntities();
            return thisDB.Catalogos_ctMes.ToList();
        }
    }
    
    [System.ComponentModel.DataAnnotations.MetadataType(typeof(Catalogos_ctRelacionLaboralMetaData))]
    public class Catalogos_ctRelacionLaboral
    {
        public Catalogos_ctRelacionLaboral()
        {
            this.Capacitacion_PersonalPermitidoRelacionLaboral = new HashSet<Capacitacion_PersonalPermitidoRelacionLaboral>();
            this.Convenios_stRelacionConvenioLaboral = new HashSet<Convenios_stRelacionConvenioLaboral>();
            this.GrupoRolAplicacionRelacionLaboral = new HashSet<GrupoRolAplicacionRelacionLaboral>();
            this.Kardex_SolicitudEvaluaciones = new HashSet<Kardex_SolicitudEvaluaciones>();
        }
    
        public short IdRelacionLaboral { get; set; }
        public string RelacionLaboral { get; set; }
    
        public virtual ICollection<Capacitacion_PersonalPermitidoRelacionLaboral> Capacitacion_PersonalPermitidoRelacionLaboral { get; set; }
        public virtual ICollection<Convenios_stRelacionConvenioLaboral> Convenios_stRelacionConvenioLaboral { get; set; }
        public virtual ICollection<GrupoRolAplicacionRelacionLaboral> GrupoRolAplicacionRelacionLaboral { get; set; }
        public virtual ICollection<Kardex_SolicitudEvaluaciones> Kardex_SolicitudEvaluaciones { get; set; }
    }

    public class Catalogos_ctSalarioMinimo
    {
        public short IdSalarioMinimo { get; set; }
        public short IdZonaSalarioMinimo { get; set; }
        public decimal Monto { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public System.DateTime FechaTermino { get; set; }

        public virtual Catalogos_ctZonaSalarioMinimo Catalogos_ctZonaSalarioMinimo { get; set; }
    }
    
    [System.ComponentModel.DataAnnotations.MetadataType(typeof(Catalogos_ctTipoCreditoMetaData))]
    public class Catalogos_ctTipoCredito
    {
        public Catalogos_ctTipoCredito()
        {
            this.Creditos_stCreditoTrabajador = new HashSet<Creditos_stCreditoTrabajador>();
        }
    
        public short IdTipoCredito { get; set; }
        public string TipoCredito { get; set; }
        public short IdDeduccion { get; set; }
        public short Orden { get; set; }
        public Nullable<int> IdCreditosEmpresas { get; set; }
        public string CuentaContable { get; set; }
    
        public virtual Catalogos_ctCreditosEmpresas Catalogos_ctCreditosEmpresas { get; set; }
        public virtual Deducciones_ctDeduccion Deducciones_ctDeduccion { get; set; }
        public virtual ICollection<Creditos_stCreditoTrabajador> Creditos_stCreditoTrabajador { get; set; }
    }
    
    public class Catalogos_ctTipoCuentaPago
    {
        public Catalogos_ctTipoCuentaPago()
        {
            this.Kardex_stTrabajadorCuentas = new HashSet<Kardex_stTrabajadorCuentas>();
            this.Pensiones_stPensionesTrabajador = new HashSet<Pensiones_stPensionesTrabajador>();
        }
    
        public int IdTipoCuentaPago { get; set; }
        public string TipoCuentaPago { get; set; }
    
        public virtual ICollection<Kardex_stTrabajadorCuentas> Kardex_stTrabajadorCuentas { get; set; }
        public virtual ICollection<Pensiones_stPensionesTrabajador> Pensiones_stPensionesTrabajador { get; set; }
    }
    
    public class Catalogos_ctTipoFuente
    {
        public Catalogos_ctTipoFuente()
        {
            this.Catalogos_ctFuenteFinanciamiento = new HashSet<Catalogos_ctFuenteFinanciamiento>();
            this.Nomina_PartidasDeducciones = new HashSet<Nomina_PartidasDeducciones>();
            this.Nomina_PartidasPercepciones = new HashSet<Nomina_PartidasPercepciones>();
        }
    
        public short IdTipoFuente { get; set; }
        public string TipoFuente { get; set; }
        public string Clave { get; set; }
        public string ClasificacionFuente { get; set; }
    
        public virtual ICollection<Catalogos_ctFuenteFinanciamiento> Catalogos_ctFuenteFinanciamiento { get; set; }
        public virtual ICollection<Nomina_PartidasDeducciones> Nomina_PartidasDeducciones { get; set; }
        public virtual ICollection<Nomina_PartidasPercepciones> Nomina_PartidasPercepciones { get; set; }
    }
    
    [System.ComponentModel.DataAnnotations.MetadataType(typeof(Catalogos_ctTipoIncidenciaMetaData))]
    public class Catalogos_ctTipoIncidencia
    {
        public Catalogos_ctTipoIncidencia()
        {
            this.Nomina_ApoyoEstudios = new HashSet<Nomina_ApoyoEstudios>();
            this.IncidenciaPermiso_stIncidenciaTrabajador = new HashSet<IncidenciaPermiso_stIncidenciaTrabajador>();
        }
    
        public short IdTipoIncidencia { get; set; }
        public string Incidencia { get; set; }
        public bool EsCambioEstatus { get; set; }
        public bool EsAfectacionCalculoNomina { get; set; }
        public short IdCuentaContable { get; set; }
        public short IdTipoIncidenciaPermiso { get; set; }
        public string Nomenclatura { get; set; }
        public string Color { get; set; }
        public Nullable<bool> EsPermiso { get; set; }
        public bool EsBase { get; set; }
        public string IncidenciaLeyenda { get; set; }

        public virtual Catalogos_ctCuentaContable Catalogos_ctCuentaContable { get; set; }
        public virtual Catalogos_ctTipoIncidenciaPermiso Catalogos_ctTipoIncidenciaPermiso { get; set; }
        public virtual ICollection<Nomina_ApoyoEstudios> Nomina_ApoyoEstudios { get; set; }
        public virtual ICollection<IncidenciaPermiso_stIncidenciaTrabajador> IncidenciaPermiso_stIncidenciaTrabajador { get; set; }

        public static List<Catalogos_ctCuentaContable> ObtenCatalogos_ctCuentaContable()
        {
            bdNovaEntities thisDB = new bdNovaEntities();
            return thisDB.Catalogos_ctCuentaContable.ToList();

        }

        public static List<Catalogos_ctEstatusTrabajador> ObtenCatalogos_ctEstatusTrabajador()
        {
            bdNovaEntities thisDB = new bdNovaEntities();
            return thisDB.Catalogos_ctEstatusTrabajador.ToList();
        }

        public static List<Catalogos_ctTipoIncidenciaPermiso> ObtenTipoIncidenciaPermiso()
        {
            bdNovaEntities thisDB = new bdNovaEntities();
            return thisDB.Catalogos_ctTipoIncidenciaPermiso.ToList();
        }
    }
    
    public class Catalogos_ctTipoIncidenciaPermiso
    {
        public Catalogos_ctTipoIncidenciaPermiso()
        {
            this.Catalogos_ctTipoIncidencia = new HashSet<Catalogos_ctTipoIncidencia>();
        }
    
        public short IdTipoIncidenciaPermiso { get; set; }
        public string TipoIncidenciaPermiso { get; set; }

        public virtual ICollection<Catalogos_ctTipoIncidencia> Catalogos_ctTipoIncidencia { get; set; }
    }
    
    public class Catalogos_ctTipoPagoRegistro
    {
        public Catalogos_ctTipoPagoRegistro()
        {
            this.Nomina_PagosDiasEconomicosyPuntualidad = new HashSet<Nomina_PagosDiasEconomicosyPuntualidad>();
            Nomina_PagosDiasEconomicosyPuntualidad1 = new HashSet<Nomina_PagosDiasEconomicosyPuntualidad>();
            this.Nomina_PagosDiasEconomicosyPuntualidadAuxiliar = new HashSet<Nomina_PagosDiasEconomicosyPuntualidadAuxiliar>();
            Nomina_PagosDiasEconomicosyPuntualidadAuxiliar1 = new HashSet<Nomina_PagosDiasEconomicosyPuntualidadAuxiliar>();
        }
    
        public short IdTipoPagoRegistro { get; set; }
        public string TipoPagoRegistro { get; set; }

        public virtual ICollection<Nomina_PagosDiasEconomicosyPuntualidad> Nomina_PagosDiasEconomicosyPuntualidad { get; set; }
        public virtual ICollection<Nomina_PagosDiasEconomicosyPuntualidad> Nomina_PagosDiasEconomicosyPuntualidad1 { get; set; }
        public virtual ICollection<Nomina_PagosDiasEconomicosyPuntualidadAuxiliar> Nomina_PagosDiasEconomicosyPuntualidadAuxiliar { get; set; }
        public virtual ICollection<Nomina_PagosDiasEconomicosyPuntualidadAuxiliar> Nomina_PagosDiasEconomicosyPuntualidadAuxiliar1 { get; set; }
    }
    
    public class Catalogos_ctTipoSangre
    {
        public short IdTipoSangre { get; set; }
        public string Tipo { get; set; }
    }

    public class Catalogos_ctUnidadMedidaActualizacion
    {
        public short IdUnidadMedidaActualizacion { get; set; }
        public decimal Monto { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public System.DateTime FechaTermino { get; set; }
    }
}
