/*
 * Reads and reports on worker incidences. The entity class holds one recorded incidence with its
 * links to catalogs, payroll and substitution records. The static methods query the database
 * directly, either through the entity context or through raw SQL run with Dapper. The three
 * absence queries take a start date, an end date and a physical organizational structure.
 * getFaltasporAplicar returns the rows of getTotalFaltas that getTotalFaltasJustificadas would not
 * return. The economic-day reports all go through consultaDiasEconomicos, which builds one
 * monthly-count query and can limit it to the time-clock areas assigned to a user.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dapper;
    
    using System.ComponentModel.DataAnnotations;

    [MetadataType(typeof(IncidenciaPermiso_stIncidenciaTrabajadorMetaData))]
    public partial class IncidenciaPermiso_stIncidenciaTrabajador
    {
        /// <summary>
        /// Starts every child collection as an empty HashSet, so code adding related payroll,
        /// balance or substitution records to a new incidence does not need to check for null
        /// first.
        /// </summary>
        public IncidenciaPermiso_stIncidenciaTrabajador()
        {
            this.Convenios_SuplenciasControl = new HashSet<Convenios_SuplenciasControl>();
            this.Nomina_IncidenciaPermisoCalculo = new HashSet<Nomina_IncidenciaPermisoCalculo>();
            this.Incidencias_stNominaTrabajadorIncidenciaDeduccion = new HashSet<Incidencias_stNominaTrabajadorIncidenciaDeduccion>();
            this.Nomina_IncidenciasSaldos = new HashSet<Nomina_IncidenciasSaldos>();
            this.Nomina_SuplenciasSolicitudes = new HashSet<Nomina_SuplenciasSolicitudes>();
            this.Nomina_IncidenciasSaldosAuxiliar = new HashSet<Nomina_IncidenciasSaldosAuxiliar>();
        }

        /// <summary>
        /// Primary key, which getFaltasporAplicar uses to remove justified incidences from the
        /// absence list.
        /// </summary>
        public long IdIncidenciaTrabajador { get; set; }
        /// <summary>
        /// Worker-category id that the SQL joins to the worker history view or to the labor
        /// agreement tables to reach the worker's name and location.
        /// </summary>
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public short IdTipoIncidencia { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public Nullable<System.DateTime> FechaTermino { get; set; }
        public string Observaciones { get; set; }
        public int UserId { get; set; }
        public System.DateTime FechaCreacion { get; set; }
        public Nullable<long> IdNominaTrabajador { get; set; }
        /// <summary>
        /// The queries here never test this flag; the justified checks rely on Autorizo and
        /// IdIncidenciaJustificacion instead.
        /// </summary>
        public bool EsAplicada { get; set; }
        public bool EsSubsecuente { get; set; }
        public Nullable<long> IdIncidenciaTrabajadorPadre { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaRegistro { get; set; }
        /// <summary>
        /// Together with a positive IdIncidenciaJustificacion, Autorizo = 1 is what the justified,
        /// pending and economic-day queries treat as an authorized justification.
        /// </summary>
        public bool Autorizo { get; set; }
        public Nullable<int> IdConvenioLaboralTrabajadorCategoriaAutorizo { get; set; }
        /// <summary>
        /// Non-nullable, so an unjustified incidence must still hold some value; the queries treat
        /// only values above zero as justified, and the inner joins also need a matching catalog
        /// row.
        /// </summary>
        public int IdIncidenciaJustificacion { get; set; }
        public Nullable<int> IdConvenioLaboralTrabajadorCategoriaJustifico { get; set; }
        public string DescripcionJustificacion { get; set; }
        public Nullable<System.DateTime> FechaJustificacion { get; set; }
        /// <summary>
        /// Hours are returned as-is in the absence reports and are not summed anywhere in this
        /// class.
        /// </summary>
        public short Horas { get; set; }
        public Nullable<System.DateTime> FechaAutorizacion { get; set; }
        public Nullable<bool> EsJustificacionExtemporanea { get; set; }
        public bool EsCancelada { get; set; }
        public bool EsCerrada { get; set; }
        public string Folio { get; set; }
        public Nullable<short> PorcentajePago { get; set; }
        public Nullable<System.TimeSpan> TiempoFuera { get; set; }
        public bool EsFaltaDirecta { get; set; }
        public decimal ImporteTotalIncapacidad { get; set; }
        public int DiasIncapacidad { get; set; }
        public Nullable<System.DateTime> FechaAplicacionIncapacidad { get; set; }
        public string QuincenaParaNomina { get; set; }
        public Nullable<int> AñoParaNomina { get; set; }
        public bool EsDevolucionPorLicencia { get; set; }
        public bool EsDevolucionPorLicenciaAplicada { get; set; }
        public Nullable<long> IdNominaTrabajadorDevolucionFalta { get; set; }
        public Nullable<System.DateTime> FechaRegistroRetardo { get; set; }
        public Nullable<System.DateTime> FechaAjusteLicencia { get; set; }
        public string NivelIncidenciaSistema { get; set; }
    
        /// <summary>
        /// Three of the references below share the same type and differ only by a numeric suffix;
        /// check the mapping before assuming which category id each one follows.
        /// </summary>
        public virtual Catalogos_ctTipoIncidencia Catalogos_ctTipoIncidencia { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria1 { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria2 { get; set; }
        public virtual ICollection<Convenios_SuplenciasControl> Convenios_SuplenciasControl { get; set; }
        public virtual Incidencia_ctJustificacion Incidencia_ctJustificacion { get; set; }
        public virtual Nomina_stNominaTrabajador Nomina_stNominaTrabajador { get; set; }
        public virtual ICollection<Nomina_IncidenciaPermisoCalculo> Nomina_IncidenciaPermisoCalculo { get; set; }
        public virtual ICollection<Incidencias_stNominaTrabajadorIncidenciaDeduccion> Incidencias_stNominaTrabajadorIncidenciaDeduccion { get; set; }
        public virtual ICollection<Nomina_IncidenciasSaldos> Nomina_IncidenciasSaldos { get; set; }
        public virtual ICollection<Nomina_SuplenciasSolicitudes> Nomina_SuplenciasSolicitudes { get; set; }
        public virtual ICollection<Nomina_IncidenciasSaldosAuxiliar> Nomina_IncidenciasSaldosAuxiliar { get; set; }

        /// <summary>
        /// Creates a new entity context and materializes the list with ToList so the query runs
        /// before returning. It leaves out the two omission justifications by exact text match, so
        /// a catalog entry spelled differently would still be listed.
        /// </summary>
        public static System.Collections.Generic.List<Incidencia_ctJustificacion> getTipoJustificacion()
        {
            bdNovaEntities entities = new bdNovaEntities();
            List<Incidencia_ctJustificacion> listaJustificaciones = entities.Incidencia_ctJustificacion.Where(z => z.IncidenciaJustificacion != "OMISIÓN DE SALIDA" && z.IncidenciaJustificacion != "OMISIÓN DE ENTRADA").ToList();
            return listaJustificaciones;
        }

        /// <summary>
        /// Returns the whole incidence-type catalog from a fresh context, with no filter or
        /// ordering.
        /// </summary>
        public static System.Collections.Generic.List<Catalogos_ctTipoIncidencia> getTipoIncidencia()
        {
            bdNovaEntities entities = new bdNovaEntities();
            return entities.Catalogos_ctTipoIncidencia.ToList();
        }


        /// <summary>
        /// Lists incidences of permission type 'INCIDENCIA' whose start date falls within fip..ftp,
        /// including both ends, for workers in structure IdEstructura. Incidences justified as
        /// 'SUSPENSIÓN DE LABORES' or 'VACACIONES' are left out. Authorized and unauthorized
        /// incidences are both returned.
        /// </summary>
        public static List<TotalFaltas> getTotalFaltas(string fip, string ftp, int IdEstructura)
        {
            List<TotalFaltas> lista = new List<TotalFaltas> { };

            // DateTime.Parse reads fip with the current culture and throws if the text is null or
            // cannot be parsed, so callers must pass dates in a format that culture accepts.
            DateTime FechaIncidenciaPivoteAplicacionInicio = DateTime.Parse(fip);
            // The date goes to SQL as a compact digit string, and SQL Server converts it when
            // comparing it with the DATE casts in the WHERE clause.
            string FechaIncidenciaPivoteAplicacionInicioString = FechaIncidenciaPivoteAplicacionInicio.ToString("yyyMMdd");
            DateTime FechaIncidenciaPivoteAplicacionTermino = DateTime.Parse(ftp);
            string FechaIncidenciaPivoteAplicacionTerminoString = FechaIncidenciaPivoteAplicacionTermino.ToString("yyyMMdd");

           
            // Opens a Dapper connection using the entity connection name; the same pattern appears
            // in each raw-SQL method below.
            var ConexionQuincenaOficial = new Nova.Libraries.DapperQuery("bdNovaEntities");
            string SqlNominaOfical = "";

            if (FechaIncidenciaPivoteAplicacionInicioString != null)
            {
                // Casting a.FechaInicio to DATE drops the time, so an incidence at any hour of the
                // end day still matches. The history-view condition t.FechaInicio <= @FechaInicio
                // keeps worker periods that began on or before the range start. If a worker has
                // several such history rows for the same category, the incidence appears once per
                // row.
                SqlNominaOfical = @"SELECT t.Nombre,t.ApellidoPaterno,t.ApellidoMaterno,t.Sexo, t.UbicacionFisica, b.Incidencia, a.FechaInicio as Fecha, a.Observaciones , a.Horas ,t.IdEstructuraOrganicaFisica
                    FROM IncidenciaPermiso_stIncidenciaTrabajador  a
                    inner join Catalogos_ctTipoIncidencia b on a.IdTipoIncidencia=b.IdTipoIncidencia
                    inner join  Catalogos_ctTipoIncidenciaPermiso c on b.IdTipoIncidenciaPermiso=c.IdTipoIncidenciaPermiso
                    inner join vwDatosAspirantesTrabajadoresHistorial t on t.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria
                    INNER JOIN [Incidencia_ctJustificacion] J ON J .IdIncidenciaJustificacion=A.IdIncidenciaJustificacion
                    WHERE c.TipoIncidenciaPermiso in('INCIDENCIA')  AND J.IncidenciaJustificacion not IN( 'SUSPENSIÓN DE LABORES','VACACIONES')
                    and cast(a.FechaInicio as DATE) >= @FechaInicio and cast(a.FechaInicio as DATE) <=@FechaTermino
                    and  t.IdEstructuraOrganicaFisica= @IdEstructura and cast(t.FechaInicio as DATE)  <= @FechaInicio";


                // Dapper binds the anonymous object's members by name to @FechaInicio,
                // @FechaTermino and @IdEstructura, and maps the result columns onto TotalFaltas
                // properties.
                lista = ConexionQuincenaOficial.connection.Query<TotalFaltas>(SqlNominaOfical, new { FechaInicio = FechaIncidenciaPivoteAplicacionInicioString, FechaTermino = FechaIncidenciaPivoteAplicacionTerminoString, IdEstructura = IdEstructura }).ToList();

                ConexionQuincenaOficial.Close();
            }
            return lista;
        }

        /// <summary>
        /// Runs the same query as getTotalFaltas and adds one condition: Autorizo = 1 and a
        /// positive IdIncidenciaJustificacion. The result is therefore always a subset of
        /// getTotalFaltas for the same arguments.
        /// </summary>
        public static List<TotalFaltas> getTotalFaltasJustificadas(string fip, string ftp, int IdEstructura)
        {
            List<TotalFaltas> lista = new List<TotalFaltas> { };

            DateTime FechaIncidenciaPivoteAplicacionInicio = DateTime.Parse(fip);
            string FechaIncidenciaPivoteAplicacionInicioString = FechaIncidenciaPivoteAplicacionInicio.ToString("yyyMMdd");
            DateTime FechaIncidenciaPivoteAplicacionTermino = DateTime.Parse(ftp);
            string FechaIncidenciaPivoteAplicacionTerminoString = FechaIncidenciaPivoteAplicacionTermino.ToString("yyyMMdd");


            var ConexionQuincenaOficial = new Nova.Libraries.DapperQuery("bdNovaEntities");
            string SqlNominaOfical = "";

            if (FechaIncidenciaPivoteAplicacionInicioString != null)
            {
                // The extra clause uses an unqualified Autorizo, which resolves to the incidence
                // table because none of the other joined sources is referenced with that column
                // here.
                SqlNominaOfical = @"SELECT t.Nombre,t.ApellidoPaterno,t.ApellidoMaterno,t.Sexo, t.UbicacionFisica, b.Incidencia, a.FechaInicio as Fecha, a.Observaciones , a.Horas ,t.IdEstructuraOrganicaFisica
                     FROM IncidenciaPermiso_stIncidenciaTrabajador  a
                     inner join Catalogos_ctTipoIncidencia b on a.IdTipoIncidencia=b.IdTipoIncidencia
                     inner join  Catalogos_ctTipoIncidenciaPermiso c on b.IdTipoIncidenciaPermiso=c.IdTipoIncidenciaPermiso
                     inner join vwDatosAspirantesTrabajadoresHistorial t on t.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria
                     INNER JOIN [Incidencia_ctJustificacion] J ON J .IdIncidenciaJustificacion=A.IdIncidenciaJustificacion
                     WHERE c.TipoIncidenciaPermiso in('INCIDENCIA')  AND J.IncidenciaJustificacion not IN( 'SUSPENSIÓN DE LABORES','VACACIONES') 
                     and ((Autorizo=1 and a.IdIncidenciaJustificacion>0) ) 
                      and cast(a.FechaInicio as DATE) >= @FechaInicio and cast(a.FechaInicio as DATE) <=@FechaTermino
                    and  t.IdEstructuraOrganicaFisica= @IdEstructura and cast(t.FechaInicio as DATE)  <= @FechaInicio";


                lista = ConexionQuincenaOficial.connection.Query<TotalFaltas>(SqlNominaOfical, new { FechaInicio = FechaIncidenciaPivoteAplicacionInicioString, FechaTermino = FechaIncidenciaPivoteAplicacionTerminoString, IdEstructura = IdEstructura }).ToList();

                ConexionQuincenaOficial.Close();
            }
            return lista;
        }


        /// <summary>
        /// Returns the absences that are still unjustified in the range. For example, if 10
        /// incidences match getTotalFaltas and 4 of them have Autorizo = 1 with a justification id
        /// above zero, the NOT IN subquery removes those 4 ids and 6 rows come back.
        /// </summary>
        public static List<TotalFaltas> getFaltasporAplicar(string fip, string ftp, int IdEstructura)
        {
            List<TotalFaltas> lista = new List<TotalFaltas> { };

            DateTime FechaIncidenciaPivoteAplicacionInicio = DateTime.Parse(fip);
            string FechaIncidenciaPivoteAplicacionInicioString = FechaIncidenciaPivoteAplicacionInicio.ToString("yyyMMdd");
            DateTime FechaIncidenciaPivoteAplicacionTermino = DateTime.Parse(ftp);
            string FechaIncidenciaPivoteAplicacionTerminoString = FechaIncidenciaPivoteAplicacionTermino.ToString("yyyMMdd");


            var ConexionQuincenaOficial = new Nova.Libraries.DapperQuery("bdNovaEntities");
            string SqlNominaOfical = "";

            if (FechaIncidenciaPivoteAplicacionInicioString != null)
            {
                // The subquery repeats every outer filter and adds the authorization test. The two
                // must keep the same date, structure and justification conditions, or incidences
                // could be removed or kept by mistake.
                SqlNominaOfical = @"SELECT t.Nombre,t.ApellidoPaterno,t.ApellidoMaterno,t.Sexo, t.UbicacionFisica, b.Incidencia, a.FechaInicio as Fecha, a.Observaciones , a.Horas ,t.IdEstructuraOrganicaFisica
                    FROM IncidenciaPermiso_stIncidenciaTrabajador  a
                    inner join Catalogos_ctTipoIncidencia b on a.IdTipoIncidencia=b.IdTipoIncidencia
                    inner join  Catalogos_ctTipoIncidenciaPermiso c on b.IdTipoIncidenciaPermiso=c.IdTipoIncidenciaPermiso
                    inner join vwDatosAspirantesTrabajadoresHistorial t on t.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria
                    INNER JOIN [Incidencia_ctJustificacion] J ON J .IdIncidenciaJustificacion=A.IdIncidenciaJustificacion
                    WHERE c.TipoIncidenciaPermiso in('INCIDENCIA')  AND J.IncidenciaJustificacion not IN( 'SUSPENSIÓN DE LABORES','VACACIONES') 
                     and cast(a.FechaInicio as DATE) >= @FechaInicio and cast(a.FechaInicio as DATE) <=@FechaTermino
                    and  t.IdEstructuraOrganicaFisica= @IdEstructura and cast(t.FechaInicio as DATE)  <= @FechaInicio and a.IdIncidenciaTrabajador not in (


					SELECT a.IdIncidenciaTrabajador
                    FROM IncidenciaPermiso_stIncidenciaTrabajador  a
					 inner join Catalogos_ctTipoIncidencia b on a.IdTipoIncidencia=b.IdTipoIncidencia
					 inner join  Catalogos_ctTipoIncidenciaPermiso c on b.IdTipoIncidenciaPermiso=c.IdTipoIncidenciaPermiso
					 inner join vwDatosAspirantesTrabajadoresHistorial t on t.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoria
					 INNER JOIN [Incidencia_ctJustificacion] J ON J .IdIncidenciaJustificacion=A.IdIncidenciaJustificacion
					 WHERE c.TipoIncidenciaPermiso in('INCIDENCIA')  AND J.IncidenciaJustificacion not IN( 'SUSPENSIÓN DE LABORES','VACACIONES') 
					  and ((Autorizo=1 and a.IdIncidenciaJustificacion>0) ) 
                       and cast(a.FechaInicio as DATE) >= @FechaInicio and cast(a.FechaInicio as DATE) <=@FechaTermino
                    and  t.IdEstructuraOrganicaFisica= @IdEstructura and cast(t.FechaInicio as DATE)  <= @FechaInicio)";


                // All three parameters are shared by the outer query and the subquery, so a single
                // binding serves both.
                lista = ConexionQuincenaOficial.connection.Query<TotalFaltas>(SqlNominaOfical, new { FechaInicio = FechaIncidenciaPivoteAplicacionInicioString, FechaTermino = FechaIncidenciaPivoteAplicacionTerminoString, IdEstructura = IdEstructura }).ToList();

                ConexionQuincenaOficial.Close();
            }
            return lista;
        }

        /// <summary>
        /// Días económicos del año por trabajador y ubicación física: los del mes y el total.
        /// </summary>
        public static List<IncidenciasDiasEconomicos> getIncidenciasDiasEconomicos(string year, string relacionlaboral, string modalidad)
        {
            // Passes the arguments through unchanged, with no user restriction on areas.
            return getIncidenciasDiasEconomicosTrabajadores(year, relacionlaboral, modalidad);
        }

        /// <summary>
        /// Los días económicos de las áreas del reloj checador que controla el usuario.
        /// </summary>
        public static List<IncidenciasDiasEconomicos> getIncidenciasDiasEconomicosMesas(string year, string relacionlaboral, string modalidad)
        {
            // Passes the arguments to the variant that limits results to the current user's
            // time-clock areas.
            return getIncidenciasDiasEconomicosTrabajadoresMesas(year, relacionlaboral, modalidad);
        }

        public static List<IncidenciasDiasEconomicos> getIncidenciasDiasEconomicosTrabajadores(string year, string relacionlaboral, string modalidad)
        {
            // A null area user turns off the area filter, so every matching location is counted.
            return consultaDiasEconomicos(year, relacionlaboral, modalidad, null);
        }

        public static List<IncidenciasDiasEconomicos> getIncidenciasDiasEconomicosTrabajadoresMesas(string year, string relacionlaboral, string modalidad)
        {
            // Reads the logged-in user's worker-category id at call time and uses it as idctLjas,
            // so this needs an identified user.
            return consultaDiasEconomicos(year, relacionlaboral, modalidad, Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria);
        }

        /// <summary>
        /// Puntualidad y asistencia en pantalla: los renglones del reporte por trabajador.
        /// </summary>
        public static List<IncidenciasDiasEconomicos> getIncidenciasPuntualidadAsistencia(string year, string relacionlaboral, string modalidad, string periodo)
        {
            // Forwards all four arguments, including periodo, unchanged.
            return getIncidenciasPuntualidadAsistenciaTrabajadores(year, relacionlaboral, modalidad, periodo);
        }

        public static List<IncidenciasDiasEconomicos> getIncidenciasPuntualidadAsistenciaMesas(string year, string relacionlaboral, string modalidad, string periodo)
        {
            // Forwards the arguments to the area-limited puntualidad variant.
            return getIncidenciasPuntualidadAsistenciaTrabajadoresMesas(year, relacionlaboral, modalidad, periodo);
        }

        /// <summary>
        /// Cuenta por mes los días económicos autorizados de personal de base y definitivo SPD.
        /// Sin año no consulta; relación laboral o modalidad vacías no filtran. Con idctLjas solo
        /// quedan las áreas del reloj checador de ese usuario.
        /// </summary>
        private static List<IncidenciasDiasEconomicos> consultaDiasEconomicos(string year, string relacionlaboral, string modalidad, int? idctLjas)
        {
            // A null year returns an empty list without opening a connection.
            if (year == null)
                return new List<IncidenciasDiasEconomicos>();

            // Builds an extra SQL condition only when a user id is given. It keeps locations
            // linked to that user through the time-clock control and area tables. Without a user
            // the fragment is empty, and the null @idctLjas parameter is still sent but never
            // referenced.
            string mesas = idctLjas == null ? "" : @"
                    and g.EstructuraOrganica in (select e.EstructuraOrganica from Nomina_RelojChecadorControlUsuarios u
                        inner join Nomina_RelojChecadorAreasEstructuraOrganica ae on u.IdRelojChecadorAreas = ae.IdRelojChecadorAreas
                        inner join Catalogos_ctEstructuraOrganica e on ae.IdEstructuraOrganica = e.IdEstructuraOrganica
                        where u.IdConvenioLaboralTrabajadorCategoria = @idctLjas)";
            // Groups by worker and physical location, so a worker with economic days recorded in
            // two locations gets two rows. MAX on the name and relation columns only picks a
            // single value per group. Each month column counts the incidences whose start date
            // falls in that month, and Total counts them all. For example, three days in March and
            // one in May give Marzo 3, Mayo 1 and Total 4. The inner join to the parent structure
            // q leaves out locations that have no parent. Only authorized days under agreement
            // types 'BASE' and 'DEFINITIVO SPD' are counted.
            string query = @"SELECT b.IdTrabajador,
                    MAX(f.Nombre) AS Nombre, MAX(f.ApellidoPaterno) AS ApellidoPaterno, MAX(f.ApellidoMaterno) AS ApellidoMaterno,
                    g.EstructuraOrganica AS UbicacionFisica, MAX(q.EstructuraOrganica) AS PerteneceA, MAX(r.RelacionLaboral) AS RelacionLaboral,
                    SUM(CASE WHEN MONTH(i.FechaInicio) = 1 THEN 1 ELSE 0 END) AS Enero,
                    SUM(CASE WHEN MONTH(i.FechaInicio) = 2 THEN 1 ELSE 0 END) AS Febrero,
                    SUM(CASE WHEN MONTH(i.FechaInicio) = 3 THEN 1 ELSE 0 END) AS Marzo,
                    SUM(CASE WHEN MONTH(i.FechaInicio) = 4 THEN 1 ELSE 0 END) AS Abril,
                    SUM(CASE WHEN MONTH(i.FechaInicio) = 5 THEN 1 ELSE 0 END) AS Mayo,
                    SUM(CASE WHEN MONTH(i.FechaInicio) = 6 THEN 1 ELSE 0 END) AS Junio,
                    SUM(CASE WHEN MONTH(i.FechaInicio) = 7 THEN 1 ELSE 0 END) AS Julio,
                    SUM(CASE WHEN MONTH(i.FechaInicio) = 8 THEN 1 ELSE 0 END) AS Agosto,
                    SUM(CASE WHEN MONTH(i.FechaInicio) = 9 THEN 1 ELSE 0 END) AS Septiembre,
                    SUM(CASE WHEN MONTH(i.FechaInicio) = 10 THEN 1 ELSE 0 END) AS Octubre,
                    SUM(CASE WHEN MONTH(i.FechaInicio) = 11 THEN 1 ELSE 0 END) AS Noviembre,
                    SUM(CASE WHEN MONTH(i.FechaInicio) = 12 THEN 1 ELSE 0 END) AS Diciembre,
                    COUNT(*) AS Total
                FROM IncidenciaPermiso_stIncidenciaTrabajador i
                    inner join Catalogos_ctTipoIncidencia ti on i.IdTipoIncidencia = ti.IdTipoIncidencia
                    inner join Catalogos_ctTipoIncidenciaPermiso tp on ti.IdTipoIncidenciaPermiso = tp.IdTipoIncidenciaPermiso
                    inner join Incidencia_ctJustificacion j on j.IdIncidenciaJustificacion = i.IdIncidenciaJustificacion
                    inner join Convenios_stConvenioLaboralTrabajadorCategoria a on a.IdConvenioLaboralTrabajadorCategoria = i.IdConvenioLaboralTrabajadorCategoria
                    inner join Convenios_stConvenioLaboralTrabajador b on a.IdConvenioLaboralTrabajador = b.IdConvenioLaboralTrabajador
                    inner join Plazas_stDistribucionPlazaCategoria c on a.IdDistribucionPlazaCategoria = c.IdDistribucionPlazaCategoria
                    inner join Kardex_ctTrabajador d on b.IdTrabajador = d.IdTrabajador
                    inner join Kardex_ctDatosPersonales f on d.IdKardex = f.IdKardex
                    inner join Catalogos_ctEstructuraOrganica g on g.IdEstructuraOrganica = a.IdEstructuraOrganica
                    inner join Catalogos_ctEstructuraOrganica q on g.IdEstructuraOrganicaPadre = q.IdEstructuraOrganica
                    inner join Plazas_ctCategoria m on c.IdCategoria = m.IdCategoria
                    inner join Convenios_stRelacionConvenioLaboral n on n.IdRelacionConvenioLaboral = m.IdRelacionConvenioLaboral
                    inner join Catalogos_ctConvenioLaboral p on n.IdConvenioLaboral = p.IdConvenioLaboral
                    inner join Catalogos_ctRelacionLaboral r on r.IdRelacionLaboral = n.IdRelacionLaboral
                WHERE tp.TipoIncidenciaPermiso in ('INCIDENCIA') and j.IncidenciaJustificacion in ('DÍA ECONÓMICO')
                    and i.Autorizo = 1 and i.IdIncidenciaJustificacion > 0
                    and YEAR(i.FechaInicio) = @year
                    and p.ConvenioLaboral in ('BASE','DEFINITIVO SPD')
                    and (@relacionlaboral = '' or r.RelacionLaboral = @relacionlaboral)
                    and (@modalidad = '' or g.IdModalidadEstudio = @modalidad)" + mesas + @"
                GROUP BY b.IdTrabajador, g.EstructuraOrganica
                ORDER BY g.EstructuraOrganica, ApellidoPaterno, ApellidoMaterno, Nombre";

            // The anonymous object names match the SQL parameters, including idctLjas even when
            // the area fragment is absent.
            var dapper = new Nova.Libraries.DapperQuery("bdNovaEntities");
            List<IncidenciasDiasEconomicos> lista = dapper.connection.Query<IncidenciasDiasEconomicos>(query, new { year, relacionlaboral, modalidad, idctLjas }).ToList();
            // The connection is closed after the result has been fully copied into the list by
            // ToList.
            dapper.Close();
            return lista;
        }
    }

}
