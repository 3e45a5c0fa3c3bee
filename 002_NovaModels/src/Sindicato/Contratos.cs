/*
 * Builds the data behind a contract document for one evaluation request
 * (Kardex_SolicitudEvaluaciones row). The constructor of Contratos does all the work. It loads the
 * candidate's personal data, the labour data, the data of the immediate boss and of the base
 * employee, the authorised teaching load, and optionally the person being covered. For hired
 * contracts it then computes the pay. Labour data must be loaded before the boss and base-employee
 * lookups, because it supplies their kardex ids. The teaching load must be loaded before the pay,
 * because teachers are paid by their summed hours. TextoMoneda renders each amount as a currency
 * string followed by its Spanish wording in pesos.
 */
using Dapper;
using Nova.Libraries;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace Nova.Models.Sindicato
{
    /// <summary>
    /// Contract model filled entirely by its constructor. Personal and labour data come from Dapper
    /// SQL queries, while the request row, the authorised hours and the substitutions come through
    /// the Entity Framework context.
    /// </summary>
    public class Contratos
    {
        /// <summary>
        /// One EF context per instance, shared by the constructor and ObtenCargaHoraria. Because of
        /// this, the second Find on the same request id can be answered from the entities the
        /// context already tracks.
        /// </summary>
        bdNovaEntities dbNova = new bdNovaEntities();

        public string ImagenOficio { get; set; }

        public DatosGenerales Aspirante { get; set; }
        /// <summary>
        /// Stays null unless the request has a substitution row whose IdKardexSuplido has a value.
        /// </summary>
        public DatosGenerales PersonalACubrir { get; set; }

        public DatosLaborales Laborales { get; set; }

        /// <summary>
        /// Rows returned by the spObtenCargaHorariaCicloKardex stored procedure for the candidate
        /// and school cycle. The constructor may fill maximaAreaConocimiento on every row.
        /// </summary>
        public List<CargaHoraria> CargaHorariaAutorizada { get; set; }

        /// <summary>
        /// Get-only, so it is assigned once in the constructor and never changes afterwards.
        /// </summary>
        public long IdKardexSolicitudEvaluacion { get; }

        /// <summary>
        /// Static factory that widens the int id to long and defers to the constructor. Any
        /// exception thrown while building the contract reaches the caller unchanged.
        /// </summary>
        internal static Contratos getContrato(int idKardexSolicitudEvaluacion)
        {
            Contratos contrato = new Contratos(idKardexSolicitudEvaluacion);
            return contrato;
        }
        /// <summary>
        /// Loads and derives every section in a fixed order. The steps are: request row, candidate,
        /// labour data, boss, base employee, teaching load, load checks, pay (only when hired),
        /// authorised hours, covered person. It throws ArgumentException for a teacher without
        /// hours. It throws Exception when a hired worker has no category assignment.
        /// </summary>
        public Contratos(long idKardexSolicitudEvaluacion)
        {
            // The request must exist: its candidate id, physical structure, start date and
            // substitutions are read below without a null check.
            var datosSolicitud = dbNova.Kardex_SolicitudEvaluaciones.Find(idKardexSolicitudEvaluacion);
            IdKardexSolicitudEvaluacion = idKardexSolicitudEvaluacion;

            Aspirante = ObtenDatosGenerales(datosSolicitud.IdKardexCandidato);
            // Must run before the two lookups that follow, because IdKardexResponsableArea and
            // IdKardexPersonalBase come from this result. An id of 0 is passed to
            // ObtenDatosGenerales as is.
            Laborales = ObtenDatosLaborales(idKardexSolicitudEvaluacion);
            Laborales.DatosJefeInmediato = ObtenDatosGenerales(Laborales.IdKardexResponsableArea);
            Laborales.DatosPersonalBase = ObtenDatosGenerales(Laborales.IdKardexPersonalBase);

            // Deferred EF query on the hours authorised for the physical work structure. It is not
            // executed here; the Count and FirstOrDefault calls further down run it.
            var query = dbNova.Kardex_EstructuraOrganicaHorasAutorizadas.Where(y => y.IdEstructuraOrganica == datosSolicitud.IdEstructuraOrganicaLaboraFisicamente);
            var CargaHorariaAsignada = new List<CargaHoraria>();

            CargaHorariaAsignada = ObtenCargaHoraria(datosSolicitud.IdKardexSolicitudEvaluacion);

            CargaHorariaAutorizada = CargaHorariaAsignada;

            // A teacher (RelacionLaboral "DOCENTE") with no load rows stops the build here, before
            // any pay is computed. The message includes the candidate kardex id and the full name.
            if (Laborales.RelacionLaboral == "DOCENTE" && CargaHorariaAutorizada.Count == 0)
            {
                throw new ArgumentException("EL DOCENTE NO CUENTA CON CARGA HORARIA AUTORIZADA [" + Laborales.IdKardexCandidato.ToString() + "] " + Aspirante.NombreCompleto);
            }

            // Enumerable.Max over strings skips nulls and returns null for an empty list or for
            // all-null values. The fill below therefore runs only when no row came back with
            // maximaAreaConocimiento set.
            if (CargaHorariaAutorizada.Max(y => y.maximaAreaConocimiento) == null)
            {
                foreach (var item in CargaHorariaAutorizada)
                {
                    // Every row gets the same value: the greatest Descripcion among rows not
                    // containing "ACTIVIDAD COMPLEMENTARIA", compared with the default
                    // culture-aware string comparer. If every row is a complementary activity, the
                    // value is null.
                    item.maximaAreaConocimiento = CargaHorariaAutorizada.Where(x => !x.Descripcion.Contains("ACTIVIDAD COMPLEMENTARIA"))
                        .Max(m => m.Descripcion);
                }
            }

            // Pay is computed only for the "CONTRATADO" status. Other statuses leave all amount
            // fields at 0 and their wording fields null.
            if (Laborales.EstatusContrato == "CONTRATADO")
            {

                CalculadoraSueldo calculadoraSueldo = new CalculadoraSueldo();
                var datosGenerales = new NominaParaContrato();
                // A category assignment id of 0 or less means no position is assigned yet, and the
                // build fails with the message below.
                if (Laborales.IdConvenioLaboralTrabajadorCategoria > 0)
                {
                    // Teachers are paid on their summed load hours. Every other relation is paid
                    // on HorasSemanaMes from ObtenDatosLaborales, which is HorasMaximo times 5.
                    if (Laborales.RelacionLaboral == "DOCENTE")
                    {
                        // Each short TotalHoras widens to int, so the sum is an int. For example,
                        // rows of 20 and 5 hours sum to 25.
                        var sumaTotalHoras = CargaHorariaAutorizada.Sum(y => y.TotalHoras);
                        var sumaTotalHorasExtraOrdinarias = CargaHorariaAutorizada.Sum(y => y.HorasExtraOrdinarias);
                        // A negative total is flipped to its absolute value, so -12 becomes 12.
                        // Only a total of exactly 0 reaches the exception below.
                        sumaTotalHoras = (sumaTotalHoras < 0) ? (sumaTotalHoras * -1) : sumaTotalHoras;
                        if (sumaTotalHoras > 0)
                        {
                            // The computed total overwrites HorasSemanaMes. For teachers, the
                            // labour data therefore shows load hours rather than the category
                            // maximum.
                            datosGenerales = calculadoraSueldo.getSueldoVigente(Laborales.IdConvenioLaboralTrabajadorCategoria, sumaTotalHoras, datosSolicitud.FechaInicio);
                            Laborales.HorasSemanaMes = sumaTotalHoras;
                            Laborales.HorasExtraOrdinarias = sumaTotalHorasExtraOrdinarias;
                        }
                        else
                        {
                            throw new ArgumentException("EL DOCENTE NO CUENTA CON CARGA HORARIA AUTORIZADA [" + Laborales.IdKardexCandidato.ToString() + "] " + Aspirante.NombreCompleto);
                        }
                    }
                    else
                        datosGenerales = calculadoraSueldo.getSueldoVigente(Laborales.IdConvenioLaboralTrabajadorCategoria, Laborales.HorasSemanaMes, datosSolicitud.FechaInicio);
                }
                else
                {
                    throw new Exception("EL TRABAJADOR AÚN NO CUENTA CON UNA PLAZA AUTORIZADA POR EL ÁREA DE RECURSOS HUMANOS!");
                }

                // Only the salary, pantry aid, efficiency and teaching-material amounts are filled
                // from the salary result. Each amount is stored both as a decimal and as its
                // wording.
                Laborales.ImporteSalarioQuincenal = datosGenerales.Sueldo;
                Laborales.LetraImporteSalarioQuincenal = TextoMoneda.ConvertirCantidadALetras(datosGenerales.Sueldo);
                Laborales.ImporteAyudaDespensa = datosGenerales.AyudaParaDespensa;
                Laborales.LetraImporteAyudaDespensa = TextoMoneda.ConvertirCantidadALetras(datosGenerales.AyudaParaDespensa);

                Laborales.ImporteEficiencia = datosGenerales.Eficiencia;
                Laborales.LetraImporteEficiencia = TextoMoneda.ConvertirCantidadALetras(datosGenerales.Eficiencia);
                Laborales.ImporteApoyoMaterialDidactico = datosGenerales.MaterialDidactico;
                Laborales.LetraImporteApoyoMaterialDidactico = TextoMoneda.ConvertirCantidadALetras(datosGenerales.MaterialDidactico);
            }

            // When several authorised-hours rows exist for the structure, only the first one
            // returned is used.
            if (query.Count() > 0)
            {
                var HorasAutorizadas = query.FirstOrDefault().HorasAutorizadas;
                Laborales.HorasAutorizadas = HorasAutorizadas;
            }

            var listaSuplenciasSolicitudes = new List<Nomina_SuplenciasSolicitudes>();
            // Reads the request's navigation collection and keeps the rows whose request id
            // matches this contract.
            listaSuplenciasSolicitudes = datosSolicitud.Nomina_SuplenciasSolicitudes
                .Where(x => x.IdKardexSolicitudEvaluacion == IdKardexSolicitudEvaluacion).ToList();

            if (listaSuplenciasSolicitudes.Count > 0)
            {
                // Only the first substitution row is looked at. If it has no IdKardexSuplido, the
                // others are ignored and PersonalACubrir stays null.
                if (listaSuplenciasSolicitudes.FirstOrDefault().IdKardexSuplido.HasValue)
                {
                    int IdKardexSuplido = listaSuplenciasSolicitudes.FirstOrDefault().IdKardexSuplido.Value;
                    PersonalACubrir = ObtenDatosGenerales(IdKardexSuplido);
                }
            }
        }
        /// <summary>
        /// Returns one person's personal, address, education and document data from a single SQL
        /// batch, or null when no row comes back. A missing marital status, municipality or state
        /// row also yields null, because those three are inner joins.
        /// </summary>
        public DatosGenerales ObtenDatosGenerales(int idKadex)
        {
            var cnx = new DapperQuery("bdNovaEntities");

            // Three CTEs meet in the final SELECT. KardexGrado keeps one education row, the one
            // with the highest Orden and then the latest end year. DatosGenerales builds the name
            // and address, and turns the marital status to the feminine form when Sexo is 'M' by
            // replacing its last letter with 'A' (for example, CASADO becomes CASADA).
            // DatosDocumentacion starts from the newest elector document and left-joins the newest
            // criminal-record and non-disqualification documents. Without an elector document, all
            // folios fall back to '0'. Missing education gives the abbreviation 'C.' and cédula
            // '0'. Age is whole days divided by 365.25, truncated.
            string query = @"
                        DECLARE @idKardex INT
                        SET @idKardex = @idKadex

                        ;WITH KardexGrado AS (
                            SELECT TOP 1
                                b.IdKardex,
                                c.KardexNivelEstudio AS GradoAcademico,
                                b.AbreviaturaProfesion AS AbreviaturaGradoAcademico,
                                b.NivelEstudioDescripcion,
                                b.NumeroCedulaProfesional
                            FROM Kardex_ctDatosPersonales a
                            LEFT JOIN Kardex_GradoAcademico b ON a.IdKardex = b.IdKardex
                            LEFT JOIN Kardex_NivelEstudio c ON c.IdKardexNivelEstudio = b.IdKardexNivelEstudio
                            WHERE a.IdKardex = @idKardex
                            ORDER BY Orden DESC, AñoTermino DESC
                        ),

                        DatosGenerales AS (
                            SELECT
                                a.IdKardex,
                                a.Nombre,
                                a.ApellidoPaterno,
                                a.ApellidoMaterno,
                                a.ApellidoPaterno+SPACE(1)+a.ApellidoMaterno+SPACE(1)+a.Nombre as NombreCompleto, 
                                a.Telefono as TelefonoParticular,
                                a.TelefonoCelular,
                                a.RFC,
                                a.CURP,
                                a.CorreoElectronico,
                                EstadoCivil=CASE WHEN a.Sexo='M' then LEFT(c.EstadoCivil, LEN(c.EstadoCivil) - 1) + 'A' else c.EstadoCivil end,
                                Nacionalidad = CASE WHEN a.IdPais = 154 THEN 'Mexicana' ELSE 'Extranjera' END,
                                EsMujer = CASE WHEN a.Sexo = 'M' THEN 1 ELSE 0 END,
                                PrefijoGenero = CASE WHEN a.Sexo = 'M' THEN 'la' ELSE 'el' END,
                                Direccion = a.Calle + ' ' +
                                    CASE WHEN CAST(ISNULL(a.NumeroExterior, 0) AS INT) > 0 THEN 'No.' + CAST(a.NumeroExterior AS VARCHAR(10)) ELSE 'S/N' END + ' ' +
                                    CASE WHEN CAST(ISNULL(a.NumeroInterior, 0) AS INT) > 0 THEN 'Int.' + CAST(a.NumeroInterior AS VARCHAR(10)) ELSE '' END + ' ' +
                                    'COL. ' + a.Colonia + ' C.P. ' + CAST(a.CodigoPostal AS NVARCHAR(10)) + ', ' + d.Municipio + ', ' + bb.Estado
                            ,d.Municipio as Municipio
                            ,bb.Estado
                            ,Edad=cast((datediff (DAY,a.FechaNacimiento,getdate()) / 365.25) as int)
                            FROM Kardex_ctDatosPersonales a
                            INNER JOIN Kardex_EstadoCivil c ON a.IdEstadoCivil = c.IdEstadoCivil 
                            INNER JOIN ctMunicipios d ON d.IdMpio = a.IdMunicipioVive AND d.IdEstado = a.IdEstadoVive
                            inner join ctEstados bb on a.IdEstadoVive=bb.IdEstado
                                WHERE a.IdKardex = @idKardex
                        ),
                            DatosDocumentacion as
                            (
                               select E.IdKardex,E.FolioElector,E.ClaveElector,D.FolioAntecedentes,D.FechaDocumentoAntecedentes,F.FolioNoInhabilitado
                               ,F.FechaDocumentoNoInhabilitado
                               from (
                               select top 1 a.IdKardex,Folio as FolioElector,Clave as ClaveElector,FechaDocumento as FechaDocumentoElector
                               from Kardex_DocumentosExpediente a
                               inner join Kardex_TipoDocumento b on a.IdKardexTipoDocumento=b.IdKardexTipoDocumento
                                where a.IdKardex = @idKardex and DocumentoExpediente like '%ELEC%'
                                order by FechaActualizacion desc ) as E
	                            left join 
	                            (select top 1 a.IdKardex,Folio as FolioAntecedentes,FechaDocumento as FechaDocumentoAntecedentes
                               from Kardex_DocumentosExpediente a
                               inner join Kardex_TipoDocumento b on a.IdKardexTipoDocumento=b.IdKardexTipoDocumento
                                where a.IdKardex = @idKardex and DocumentoExpediente like '%ANTECEDENTES%PENAL%'
                                order by FechaActualizacion desc ) as D on E.IdKardex=D.IdKardex
	
	                            left join 
	                            (select top 1 a.IdKardex,Folio as FolioNoInhabilitado,FechaDocumento as FechaDocumentoNoInhabilitado
                               from Kardex_DocumentosExpediente a
                               inner join Kardex_TipoDocumento b on a.IdKardexTipoDocumento=b.IdKardexTipoDocumento
                                where a.IdKardex = @idKardex and DocumentoExpediente like '%NO%INHABILITACION%'
                                order by FechaActualizacion desc ) as F on E.IdKardex=F.IdKardex
                            )

                                    SELECT a.*
                                    ,AbreviaturaGradoAcademico=isnull(b.AbreviaturaGradoAcademico,'C.') 
                                    ,GradoAcademico=isnull(b.NivelEstudioDescripcion,'') 
                                    ,CedulaProfesional=isnull(b.NumeroCedulaProfesional,'0')
                                    ,FolioElector=ISNULL(c.FolioElector,'0')
			                        ,ClaveElector=ISNULL(c.ClaveElector,'0')
			                        ,FolioAntecedentes=isnull(c.FolioAntecedentes,'0')
			                        ,c.FechaDocumentoAntecedentes
			                        ,FolioNoInhabilitado=isnull(c.FolioNoInhabilitado,'0')
			                        ,c.FechaDocumentoNoInhabilitado
                                    FROM DatosGenerales a
                                    LEFT JOIN KardexGrado b ON a.IdKardex = b.IdKardex
                                    LEFT JOIN DatosDocumentacion c ON a.IdKardex = c.IdKardex;
                            ";
            // Each CTE yields at most one row per kardex, so the final SELECT gives at most one
            // row. Dapper maps columns to properties by name, and QuerySingleOrDefault returns
            // null when there is no row.
            var info = cnx.connection.QuerySingleOrDefault<DatosGenerales>(query, new { idKadex });
            cnx.Close();
            return info;
        }
        /// <summary>
        /// Returns the labour data of one request, including the matched area head, and sets
        /// FechaFirmaContrato from its start date.
        /// </summary>
        public DatosLaborales ObtenDatosLaborales(long idKardexSolicitudEvaluacion)
        {
            var cnx = new DapperQuery("bdNovaEntities");

            // The category comes through the request's substitution and its control row.
            // HorasSemanaMes is HorasMaximo times 5, or 0 when missing. The area head is
            // left-joined from two candidate sets that must match the same study modality and
            // physical structure: active "ADMINISTRATIVO-CONFIANZA" workers whose category starts
            // with DIRECT or RESPONS and who are not on commission, plus active "MANDO
            // MEDIO-SUPERIOR" workers.
            string query = @"
                        DECLARE @idKardexSolicitudEvaluacion INT
                        SET @idKardexSolicitudEvaluacion = @idSolicitud
                            
                            select DatosLaborales.*,
                            DatosResponsableArea.IdKardexResponsableArea,CategoriaResponsableArea
                            from (
                                    select
                                a.IdKardexSolicitudEvaluacion
		                    ,a.IdKardexCandidato
		                    ,c.IdConvenioLaboralTrabajadorCategoria
		                    ,a.IdConvenioLaboralTrabajadorCategoriaaCubrir
		                    ,isnull(h.IdKardex,0) as IdKardexPersonalBase
		                    ,dd.Categoria
							,cc.EstructuraOrganica as Adscripcion
		                    ,bb.EstructuraOrganica as UbicacionFisica 
		                    ,bb.IdModalidadEstudio as IdModalidadEstudioUbicacionFisica
                            ,a.IdEstructuraOrganicaLaboraFisicamente as IdEstructuraOrganicaFisica
                            ,ee.RelacionLaboral
		                    ,TipoIncidencia=e.TextoImpresionTipoSuplencia
		                    ,a.CicloEscolar
		                    ,a.FechaInicio
		                    ,a.FechaTermino
		                    ,NumeroOficio as NumeroOficioSindicato
                            ,FolioOficio as NumeroOficio
		                    ,HorasSemanaMes=isnull(d.HorasMaximo,0)*5
                            ,isnull(a.Observaciones,'') Observaciones
                            ,ff.EstatusContratos as EstatusContrato
                            ,bb.Direccion as DireccionUbicacionFisica
	                        ,cc.Direccion as DireccionAdscripcion
                            ,d.ConvenioLaboral
                            ,e.TipoSuplencia
		                    from Kardex_SolicitudEvaluaciones a
		                    left join Nomina_SuplenciasSolicitudes b on b.IdKardexSolicitudEvaluacion=a.IdKardexSolicitudEvaluacion
		                    left join Convenios_SuplenciasControl c on b.IdSuplenciaSolicitud=c.IdSuplenciaSolicitud
		                    left join vwDatosAspirantesTrabajadores d on d.IdConvenioLaboralTrabajadorCategoria=c.IdConvenioLaboralTrabajadorCategoria
		                    left join Nomina_SuplenciaTipo e on e.IdTipoSuplencia=a.IdTipoSuplencia
		                    left join vwDatosAspirantesTrabajadores h on h.IdConvenioLaboralTrabajadorCategoria=a.IdConvenioLaboralTrabajadorCategoriaaCubrir
	                        inner join Catalogos_ctEstructuraOrganica bb on a.IdEstructuraOrganicaLaboraFisicamente=bb.IdEstructuraOrganica
							inner join Catalogos_ctEstructuraOrganica cc on a.IdEstructuraOrganicaAdscripcion=cc.IdEstructuraOrganica
							inner join Plazas_ctCategoria dd on dd.IdCategoria=a.IdCategoriaAspirante
							inner join Catalogos_ctRelacionLaboral ee on ee.IdRelacionLaboral=a.IdRelacionLaboral
                            inner join Catalogos_ctEstatusContratos ff on ff.IdEstatusContratos=a.IdEstatusContratacion
	                        where  a.IdKardexSolicitudEvaluacion=@idKardexSolicitudEvaluacion
                            ) as DatosLaborales
                            left join (
                                        select IdKardex as IdKardexResponsableArea
							           ,Categoria as CategoriaResponsableArea,IdModalidadEstudio,IdEstructuraOrganicaFisica
							           from vwDatosAspirantesTrabajadores
								        where  EstatusTrabajador='ALTA' and RestringirMenu is null and EsComisionado=0
								        and RelacionConvenioLaboral in ('ADMINISTRATIVO-CONFIANZA') and (Categoria like 'DIRECT%'
								        or Categoria like 'RESPONS%')
                                        union all
                                         select IdKardex as IdKardexResponsableArea
							           ,Categoria as CategoriaResponsableArea,IdModalidadEstudio,IdEstructuraOrganicaFisica
										from vwDatosAspirantesTrabajadores
								        where  EstatusTrabajador='ALTA' and RestringirMenu is null 
								        and RelacionConvenioLaboral in ('MANDO MEDIO-SUPERIOR')
                                        ) as DatosResponsableArea
                                  on DatosLaborales.IdModalidadEstudioUbicacionFisica=DatosResponsableArea.IdModalidadEstudio
                                    and DatosResponsableArea.IdEstructuraOrganicaFisica=DatosLaborales.IdEstructuraOrganicaFisica
                            ";
            // QuerySingleOrDefault throws when the joins produce more than one row. That happens
            // when two area heads match, or when the request has several substitution rows.
            var info = cnx.connection.QuerySingleOrDefault<DatosLaborales>(query, new { idSolicitud = idKardexSolicitudEvaluacion });
            // The signing date is computed after the query because it depends on the FechaInicio
            // the query returned.
            info.FechaFirmaContrato = ObtenFechaFirmaContrato(info.FechaInicio);
            cnx.Close();
            return info;
        }
        /// <summary>
        /// Returns the last weekday strictly before the start date. Monday gives the previous
        /// Friday, Wednesday gives Tuesday, and Sunday gives Friday.
        /// </summary>
        private DateTime ObtenFechaFirmaContrato(DateTime fechaInicio)
        {
            DateTime fecha = fechaInicio;
            // The do-while always moves back at least one day, so a start on a weekday never
            // returns the same day.
            do
            {
                fecha = fecha.AddDays(-1);
            } while (fecha.DayOfWeek == DayOfWeek.Saturday || fecha.DayOfWeek == DayOfWeek.Sunday);

            return fecha;
        }
        /// <summary>
        /// Runs the load stored procedure keyed by the request's school cycle and candidate kardex.
        /// It returns an empty list when the procedure yields no rows.
        /// </summary>
        public List<CargaHoraria> ObtenCargaHoraria(long idKardexSolicitudEvaluacion)
        {
            var solicitud = dbNova.Kardex_SolicitudEvaluaciones.Find(idKardexSolicitudEvaluacion);
            var cnx = new DapperQuery("bdNovaEntities");

            // Passing true as the buffered argument makes Dapper read all rows before ToList, so
            // the connection can be closed right after.
            var list = cnx.connection.Query<CargaHoraria>("spObtenCargaHorariaCicloKardex", new { cicloEscolar = solicitud.CicloEscolar, idKardex = solicitud.IdKardexCandidato }, null, true, null, CommandType.StoredProcedure).ToList();

            cnx.Close();
            return list;
        }
    }

    /// <summary>
    /// Personal data row filled by Dapper from the ObtenDatosGenerales query by matching column
    /// names to property names.
    /// </summary>
    public class DatosGenerales
    {
        public int IdKardex { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; }
        public string ApellidoMaterno { get; set; }
        public string NombreCompleto { get; set; }

        public string Direccion { get; set; }
        public string Municipio { get; set; }
        public string Estado { get; set; }

        public string GradoAcademico { get; set; }
        public string AbreviaturaGradoAcademico { get; set; }
        public string PrefijoGenero { get; set; }
        /// <summary>
        /// Set from the query's 1/0 column, which is 1 when Sexo is 'M'.
        /// </summary>
        public bool EsMujer { get; set; }

        public string TelefonoParticular { get; set; }
        public string TelefonoCelular { get; set; }
        public string Rfc { get; set; }
        public string Curp { get; set; }
        public string EstadoCivil { get; set; }
        public string Nacionalidad { get; set; }
        /// <summary>
        /// Whole years from days elapsed divided by 365.25, truncated in SQL.
        /// </summary>
        public int Edad { get; set; }
        public string CorreoElectronico { get; set; }
        public string CedulaProfesional { get; set; }
        public string ClaveElector { get; set; }
        public string FolioElector { get; set; }

        public string FolioAntecedentes { get; set; }
        /// <summary>
        /// Set from the query's FechaDocumentoAntecedentes column, which stays SQL NULL when no
        /// such document exists.
        /// </summary>
        public DateTime FechaDocumentoAntecedentes { get; set; }
        public string FolioNoInhabilitado { get; set; }
        public DateTime FechaDocumentoNoInhabilitado { get; set; }

    }
    /// <summary>
    /// Labour data row mapped by Dapper from ObtenDatosLaborales. The constructor later fills
    /// hours, amounts, their wordings and the two nested people.
    /// </summary>
    public class DatosLaborales
    {
        public int IdKardexSolicitudEvaluacion { get; set; }
        public int IdKardexCandidato { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaaCubrir { get; set; }
        public int IdKardexPersonalBase { get; set; }
        public int IdModalidadEstudioUbicacionFisica { get; set; }
        public string Categoria { get; set; }
        public string Adscripcion { get; set; }
        public string UbicacionFisica { get; set; }
        public string TipoIncidencia { get; set; }
        public string CicloEscolar { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaTermino { get; set; }
        public DateTime FechaFirmaContrato { get; set; }
        public string NumeroOficioSindicato { get; set; }
        public string NumeroOficio { get; set; }

        public string RelacionLaboral { get; set; }
        /// <summary>
        /// From SQL this is HorasMaximo times 5. For teachers with a load, the constructor replaces
        /// it with the summed load hours.
        /// </summary>
        public int HorasSemanaMes { get; set; }
        public int HorasExtraOrdinarias { get; set; }


        public decimal ImporteSalarioQuincenal { get; set; }
        public string LetraImporteSalarioQuincenal { get; set; }

        public decimal ImporteAyudaDespensa { get; set; }
        public string LetraImporteAyudaDespensa { get; set; }

        public decimal ImporteMonederoElectronico { get; set; }
        public string LetraImporteMonederoElectronico { get; set; }

        public decimal ImporteApoyoMaterialDidactico { get; set; }
        public string LetraImporteApoyoMaterialDidactico { get; set; }

        public decimal ImporteAyudaTransporte { get; set; }
        public string LetraImporteAyudaTransporte { get; set; }

        public decimal ImporteEficiencia { get; set; }
        public string LetraImporteEficiencia { get; set; }


        public DatosGenerales DatosPersonalBase { get; set; }
        public DatosGenerales DatosJefeInmediato { get; set; }
        /// <summary>
        /// Kardex id of the matched area head, which is used to load DatosJefeInmediato.
        /// </summary>
        public int IdKardexResponsableArea { get; set; }
        public string CategoriaResponsableArea { get; set; }
        public string Observaciones { get; set; }
        public string EstatusContrato { get; set; }
        /// <summary>
        /// Taken from the first authorised-hours row of the physical structure, or left at 0 when
        /// there is none.
        /// </summary>
        public short HorasAutorizadas { get; set; }
        public string DireccionUbicacionFisica { get; set; }
        public string DireccionAdscripcion { get; set; }
        public string ConvenioLaboral { get; set; }

        public string TipoSuplencia { get; set; }
    }

    /// <summary>
    /// One row of the teaching-load stored procedure. Hour fields are shorts and are summed into
    /// int totals by the constructor.
    /// </summary>
    public class CargaHoraria
    {
        public int IdKardex { get; set; }
        public string PlanEstudio { get; set; }
        public string Descripcion { get; set; }
        public string AreaConocimiento { get; set; }
        public short HorasGrupales { get; set; }
        public short HorasAsesoriaIndividual { get; set; }
        public short HorasNoGrupales { get; set; }
        public short HorasClub { get; set; }
        public short TotalHoras { get; set; }
        public bool EsComponenteProfesional { get; set; }
        /// <summary>
        /// Filled from the procedure or, when every row has it null, set to the greatest
        /// non-complementary Descripcion.
        /// </summary>
        public string maximaAreaConocimiento { get; set; }
        public short HorasExtraOrdinarias { get; set; }
    }
    /// <summary>
    /// Spanish wording of money amounts for contract text. The lookup tables are indexed directly
    /// by digit values, so inputs must be non-negative.
    /// </summary>
    public static class TextoMoneda
    {
        /// <summary>
        /// Indices 0 to 19 give the direct words. Indices 20 and 21 hold accented forms used only
        /// after "veinti": 23 reads "veintitrés" and 22 reads "veintidós".
        /// </summary>
        private static string[] unidades = { "cero", "un", "dos", "tres", "cuatro", "cinco", "seis", "siete", "ocho", "nueve",
                                         "diez", "once", "doce", "trece", "catorce", "quince", "dieciséis", "diecisiete",
                                         "dieciocho", "diecinueve", "trés" ,"dós"};
        /// <summary>
        /// Indexed by the tens digit. The two empty slots cover 0 and 1, and index 10 holds the
        /// "veinti" prefix used for 21 to 29.
        /// </summary>
        private static string[] decenas = { "", "", "veinte", "treinta", "cuarenta", "cincuenta", "sesenta", "setenta", "ochenta", "noventa", "veinti" };
        private static string[] centenas = { "", "ciento", "doscientos", "trescientos", "cuatrocientos", "quinientos", "seiscientos", "setecientos", "ochocientos", "novecientos" };
        /// <summary>
        /// Group suffixes chosen by nivelMil in ConvertirParteEntera. Index 0 is empty for the
        /// units group.
        /// </summary>
        private static string[] miles = { "", "mil", "millón", "millones", "billón", "billones" };

        /// <summary>
        /// Returns the amount formatted as currency in the current culture, then in parentheses its
        /// wording, "pesos" and the cents over 100 M.N. For example, 1234.50 gives the currency
        /// text followed by "(un mil doscientos treinta y cuatro pesos con 50/100 M.N.)".
        /// </summary>
        public static string ConvertirCantidadALetras(decimal cantidad)
        {
            // The casts truncate rather than round. For 10.999, parteEntera is 10 and parteDecimal
            // is 99.
            long parteEntera = (long)cantidad;
            int parteDecimal = (int)((cantidad - parteEntera) * 100);

            string letrasPesos = ConvertirParteEntera(parteEntera);

            if (parteDecimal > 0)
            {
                letrasPesos += " pesos con " + parteDecimal.ToString("00") + "/100 M.N.";
                // Cents are written with two digits ("05" for 5), and Trim drops the trailing
                // space that ConvertirParteEntera can leave.
                return cantidad.ToString("C", System.Globalization.CultureInfo.CurrentCulture) + " (" + letrasPesos.Trim() + ")";
            }
            else
                return cantidad.ToString("C", System.Globalization.CultureInfo.CurrentCulture) + " (" + letrasPesos.Trim() + " pesos 00/100 M.N.)";

        }
        /// <summary>
        /// Recursive wording of a whole number. Below 1000 it uses direct tables. From 1000 up it
        /// splits the number into three-digit groups and words each group with this same method.
        /// </summary>
        private static string ConvertirParteEntera(long numero)
        {
            if (numero < 20)
            {
                return unidades[numero];
            }
            else if (numero < 100)
            {
                int unidad = (int)(numero % 10);
                int decena = (int)(numero / 10);
                if (unidad > 0)
                {
                    // Twenties with a units digit glue "veinti" to the units word with no space:
                    // 25 reads "veinticinco". Other tens use " y ", so 35 reads "treinta y cinco".
                    if (decena == 2)
                    {
                        decena = 10;
                        unidad = (int)(numero % 10);
                        // Remaps units 3 and 2 to the accented table entries 20 and 21.
                        unidad = (unidad == 3) ? unidad = 20 : unidad;
                        unidad = (unidad == 2) ? unidad = 21 : unidad;
                        return decenas[10] + unidades[unidad];
                    }
                    else
                        return decenas[decena] + " y " + unidades[unidad];
                }
                else
                {
                    return decenas[decena];
                }
            }
            else if (numero < 1000)
            {
                int unidad = (int)(numero % 10);
                int decena = (int)((numero % 100) / 10);
                int centena = (int)(numero / 100);
                // Exactly 100 reads "cien". Any other number from 101 to 199 uses "ciento" plus
                // the remainder, so 145 reads "ciento cuarenta y cinco".
                if (numero == 100)
                    return "cien";
                else if (unidad == 0 && decena == 0)
                {
                    return centenas[centena];
                }
                else
                {
                    // The remainder is below 100, so the recursion reaches one of the two-digit
                    // branches above. For example, 307 reads "trescientos siete".
                    return centenas[centena] + " " + ConvertirParteEntera(numero % 100);
                }
            }
            else
            {
                // Each pass takes the lowest three digits and prepends their wording and suffix to
                // resultado. Groups equal to 0 are skipped but still advance nivelMil. For
                // 2,500,000: pass 1 sees 0; pass 2 sees 500 and gives "quinientos mil"; pass 3
                // sees 2 and gives "dos millones quinientos mil".
                int nivelMil = 0;
                int contadorCiclos = 0;
                string resultado = "";
                while (numero > 0)
                {
                    contadorCiclos++;
                    if (numero % 1000 != 0)
                    {
                        long parte = numero % 1000;
                        // A lone 1 in the units group reads "uno", so 2001 becomes "dos mil uno".
                        if (parte == 1 && nivelMil == 0)
                        {
                            resultado = "uno " + miles[nivelMil] + " " + resultado;
                        }
                        else if (parte > 0)
                        {
                            string parteStr = ConvertirParteEntera(parte);
                            if (nivelMil == 0)
                            {
                                resultado = parteStr + " " + miles[nivelMil] + " " + resultado;
                            }
                            else
                            {
                                // From the third pass on, nivelMil is bumped one extra step, so
                                // the third group indexes "millones" and the fourth indexes
                                // "billones". That keeps the index within the miles table for up
                                // to four groups, that is, amounts below 10^12.
                                if (contadorCiclos >= 3)
                                    nivelMil++;
                                resultado = parteStr + " " + miles[nivelMil] + " " + resultado;
                            }
                        }
                    }
                    nivelMil++;
                    numero /= 1000;
                }

                // Only outer spaces are trimmed. Inner spaces come from the empty units suffix,
                // and skipped groups stay in the result as they are.
                return resultado.Trim();
            }
        }
    }
}
