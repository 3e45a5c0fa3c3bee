/*
 * Builds and runs, through Dapper, one of six SQL Server query texts that return one row per
 * worker category assignment in a requested organic structure, with a 0/1 flag for each month of
 * the chosen period that had a qualifying incident and a Total derived from the months without
 * one. The single static method first assembles two WHERE fragments from its string filters. It
 * then picks the query text by periodo (ANUAL or null, PRIMER, SEGUNDO) and by whether
 * relacionlaboral is empty, splices the fragments in, and maps the rows onto
 * IncidenciasDiasEconomicos by column name. No state is kept between calls; each call creates its
 * own DapperQuery and returns a new list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web.Mvc;
using Nova.Libraries;
using System.CodeDom;
using Dapper;

namespace Nova.Models
{
    public partial class IncidenciaPermiso_stIncidenciaTrabajador
    {
        /// <summary>
        /// All inputs are strings compared with == against "" and fixed words, so null and empty
        /// behave differently. A null year returns an empty list without querying, while a null
        /// relacionlaboral or modalidad takes the non-empty branches below. periodo only steers the
        /// C# branching and is never sent to SQL; a value other than null, ANUAL, PRIMER or
        /// SEGUNDO, including a lowercase one such as "anual", matches no block and yields the
        /// empty list. Only the fixed fragments condicion and condicion2 are concatenated into the
        /// SQL; the caller's values travel as Dapper parameters.
        /// </summary>
        public static List<IncidenciasDiasEconomicos> getPuntualidadAsistenciaTrabajadoresTotal(string year, string relacionlaboral, string modalidad, string periodo, string Estructura)
        {
            // Starts empty and is only ever replaced by a query result, never appended to. Every
            // path that runs no query (null year, unrecognised periodo) therefore returns this
            // empty, non-null list rather than null, and Dapper's Query does not return null
            // either, so callers get a list on every normal return. The three periodo blocks below
            // test distinct values, so at most one of them replaces this list in a single call.
            // Each replacement is a fresh list produced by Dapper, not this instance, so nothing
            // added here before the query would survive.
            List<IncidenciasDiasEconomicos> oDiasEconomicos = new List<IncidenciasDiasEconomicos>();

            // Becomes the WHERE clause of the inner grouped select in every query text. It is
            // spliced in directly after the LEFT JOIN on FinalRow and has to start with "where",
            // because the text that follows it begins with "and
            // a.IdConvenioLaboralTrabajadorCategoria in (...)". Its aliases r, s, p and g refer to
            // tables joined in that inner select, so renaming those aliases in the SQL means
            // editing every fragment below. The caller's values never enter this text; they reach
            // SQL as @relacionlaboral, @modalidad and @Estructura through the parametros object.
            string condicion = string.Empty;
            // Becomes the start of the WHERE clause of the NOT IN subquery over
            // vwComisionesDeTrabajadores. The text after it continues with "and", so it must also
            // begin with "where". It carries a literal relation value, not a parameter, and names
            // the opposite of the requested relation as decided just below. Because it is spliced
            // in as text inside a verbatim string, any edit has to keep its single quotes balanced
            // and its leading space, or the surrounding SQL runs words together.
            string condicion2 = string.Empty;

            // Only the exact, case-sensitive value ADMINISTRATIVO leads to excluding DOCENTE
            // commissions. Every other input, including DOCENTE, an empty string, null or a
            // lowercase spelling, falls to the else branch and excludes ADMINISTRATIVO
            // commissions. Example: relacionlaboral "" with year Y removes any worker who has an
            // ADMINISTRATIVO entry in vwComisionesDeTrabajadores that starts in Y and ends after
            // the period, even though an empty relacionlaboral otherwise applies no relation
            // filter at all. The exclusion works per worker id, so it drops every assignment row
            // of that worker.
            if (relacionlaboral == "ADMINISTRATIVO")
            {
                // Requested ADMINISTRATIVO staff: workers who appear in the commissions view under
                // DOCENTE within the period's date window are removed from the final list by the
                // outer NOT IN, together with all of their assignment rows.
                condicion2 = " where RelacionLaboral ='DOCENTE'";
            }
            else
            {
                // Reached for DOCENTE and for any other or empty value, so in all those cases the
                // exclusion list is built from ADMINISTRATIVO commissions; an empty
                // relacionlaboral therefore still excludes workers with such commissions.
                condicion2 = " where RelacionLaboral ='ADMINISTRATIVO'";
            }

            // An empty year chooses this first set of four clauses; a null year goes to the else
            // set. The two sets build the same text except when both relacionlaboral and modalidad
            // are given, where this set compares the structure against @Estructura with a space
            // added on each side. With an empty year the later year != null tests still pass, so a
            // query does run, with @year sent to SQL as an empty string and compared against
            // YEAR() results.
            if (year == "")
            {
                // Within each set the four tests cover every combination of empty and non-empty,
                // so condicion is always assigned and never stays string.Empty, which the SQL text
                // needs because it expects a "where" at that point. A null relacionlaboral or
                // modalidad counts as non-empty here because null != "" is true; the resulting
                // equality against a NULL parameter is never true in SQL, so such a call matches
                // no rows.
                if (relacionlaboral != "" && modalidad != "")
                {

                    // Filters the inner select to the given relation, study modality and
                    // structure, keeping only BASE and DEFINITIVO SPD agreements. Unlike every
                    // other branch, the structure value is concatenated inside SQL as ' ' +
                    // @Estructura + ' ', so g.EstructuraOrganica is compared with the padded
                    // string rather than with the parameter as passed. For Estructura "X" the
                    // comparison is against " X ". This branch is reached only when year is the
                    // empty string.
                    condicion = "where r.RelacionLaboral = @relacionlaboral and s.IdModalidadEstudio= @modalidad and p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD') and g.EstructuraOrganica = ' ' + @Estructura + ' '";
                }
                else if (relacionlaboral == "" && modalidad != "")
                {
                    // No relation filter in the inner select here. With an empty relacionlaboral
                    // the query text chosen later also has no relation test in its CTE, so the
                    // only relation-based restriction left is the condicion2 exclusion, which in
                    // this case removes workers with ADMINISTRATIVO commissions. The modality
                    // filter applies only to the listed assignment rows; the month flags in
                    // FinalRow are still computed across all of a worker's qualifying assignments
                    // regardless of modality.
                    condicion = "where s.IdModalidadEstudio= @modalidad and p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD') and g.EstructuraOrganica = @Estructura";
                }
                else if (relacionlaboral != "" && modalidad == "")
                {
                    // Relation and structure only; every modality of the structure is kept. With a
                    // non-empty relacionlaboral the query text chosen later also filters its CTE
                    // by @relacionlaboral, so the month flags are computed only from assignments
                    // of that relation as well as the listed rows being limited to it.
                    condicion = "where r.RelacionLaboral = @relacionlaboral and p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD') and g.EstructuraOrganica = @Estructura ";
                }
                else if (relacionlaboral == "" && modalidad == "")
                {
                    // Broadest filter: only the two agreement types and the structure restrict the
                    // rows. Estructura is required in every branch; a null Estructura reaches SQL
                    // as NULL and the equality then matches no row, so the list comes back empty
                    // instead of listing all structures.
                    condicion = "where p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD') and g.EstructuraOrganica = @Estructura ";
                }
            }
            else
            {
                // Used whenever year is not exactly the empty string, including null. For a null
                // year condicion is still built, but every query block below requires year !=
                // null, so the text is never used and the empty list is returned.
                if (relacionlaboral != "" && modalidad != "")
                {

                    // Same filter as the empty-year case with both values given, except that
                    // @Estructura is compared exactly as passed, without the added spaces.
                    condicion = "where r.RelacionLaboral = @relacionlaboral and s.IdModalidadEstudio= @modalidad and p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD') and g.EstructuraOrganica = @Estructura ";
                }
                else if (relacionlaboral == "" && modalidad != "")
                {
                    // Modality and structure without a relation test; the text is identical to the
                    // empty-year variant. Combined with the empty-relacionlaboral query text
                    // below, relation is limited only through the condicion2 exclusion.
                    condicion = "where s.IdModalidadEstudio= @modalidad and p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD') and g.EstructuraOrganica = @Estructura ";
                }
                else if (relacionlaboral != "" && modalidad == "")
                {
                    // Relation and structure; identical to the empty-year variant. The trailing
                    // space before the closing quote keeps this fragment separated from the "and"
                    // that follows it in the SQL text.
                    condicion = "where r.RelacionLaboral = @relacionlaboral and p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD') and g.EstructuraOrganica = @Estructura ";
                }
                else if (relacionlaboral == "" && modalidad == "")
                {
                    // Only agreement types and structure; identical to the empty-year variant, so
                    // for any non-empty year the year value itself never changes condicion and
                    // only reaches SQL as @year.
                    condicion = "where p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD') and g.EstructuraOrganica = @Estructura ";
                }
            }

            // Created before any periodo test, so it exists even on paths that run no query. Its
            // connection member is what the Dapper Query extension executes on, and each query
            // branch calls Close on the object right after its rows have been read. It is
            // constructed from the name bdNovaEntities; whatever that name resolves to decides
            // which database every query text below runs against.
            DapperQuery query = new DapperQuery("bdNovaEntities");
            // Anonymous object whose property names become the SQL parameters @year,
            // @relacionlaboral, @modalidad and @Estructura, so renaming one of these locals
            // renames the parameter and breaks every query text that uses it. All four are sent as
            // strings; periodo is left out because no SQL refers to it. Every query text uses
            // @year, @Estructura always appears through condicion, and @relacionlaboral and
            // @modalidad appear only in the branches whose condicion or CTE mention them.
            var parametros = new { year, relacionlaboral, modalidad, Estructura };

            // Holds the chosen SQL text. The three periodo blocks below are separate if statements
            // rather than an else chain, but their periodo tests are mutually exclusive, so at
            // most one of them assigns this string and runs a query.
            string BookBuscar = "";
            // Full-year report, taken when periodo is null or exactly ANUAL. These query texts
            // flag months 1 to 12 and select Enero through Diciembre, so Total ranges over twelve
            // months per joined row. An empty year also enters here, since only null is excluded.
            if (year != null && (periodo == null || periodo == "ANUAL"))
            {


                // The modalidad part is true for every value, whether empty, non-empty or null, so
                // the choice rests on relacionlaboral alone. An empty relacionlaboral takes this
                // text, whose CTE has no relation test; any other value, including null, takes the
                // else text, whose CTE adds r.RelacionLaboral = @relacionlaboral. A given modality
                // is applied only through condicion in the outer select, never inside the CTE.
                if (relacionlaboral == "" && (modalidad == "" || modalidad != ""))
                {

                    // CTE gives one row per worker and assignment whose agreement is BASE or
                    // DEFINITIVO SPD and whose start or end year is @year, with a 0/1 flag per
                    // month. A flag is 1 when an incident of that year started in that month and
                    // its type name contains RETARDO, or its type id is 2, 8, 36 or 47 with
                    // justification id 0, or its justification id is 33 or 34; three incidents in
                    // one month still give 1. COALESCE turns missing months into 0. MaxCategory
                    // keeps each worker's highest assignment id and SumMonths adds the flags
                    // across all the worker's assignments.
                    BookBuscar = @"
                        WITH CTE AS (
                                SELECT
                                    b.IdTrabajador,
                                    a.IdConvenioLaboralTrabajadorCategoria,
                                    --g.EstructuraOrganica AS UbicacionFisica,
                                    MAX(COALESCE(w.Enero, 0)) AS Enero,
                                    MAX(COALESCE(w.Febrero, 0)) AS Febrero,
                                    MAX(COALESCE(w.Marzo, 0)) AS Marzo,
                                    MAX(COALESCE(w.Abril, 0)) AS Abril,
                                    MAX(COALESCE(w.Mayo, 0)) AS Mayo,
                                    MAX(COALESCE(w.Junio, 0)) AS Junio,
		                             MAX(COALESCE(w.Julio, 0)) AS Julio,
                                    MAX(COALESCE(w.Agosto, 0)) AS Agosto,
		                             MAX(COALESCE(w.Septiembre, 0)) AS Septiembre,
                                    MAX(COALESCE(w.Octubre, 0)) AS Octubre,
		                             MAX(COALESCE(w.Noviembre, 0)) AS Noviembre,
                                    MAX(COALESCE(w.Diciembre, 0)) AS Diciembre
                                FROM
                                    Convenios_stConvenioLaboralTrabajadorCategoria a
                                INNER JOIN
                                    Convenios_stConvenioLaboralTrabajador b ON a.IdConvenioLaboralTrabajador = b.IdConvenioLaboralTrabajador
                                INNER JOIN
                                    Plazas_stDistribucionPlazaCategoria c ON a.IdDistribucionPlazaCategoria = c.IdDistribucionPlazaCategoria
                                INNER JOIN
                                    Kardex_ctTrabajador d ON b.IdTrabajador = d.IdTrabajador
                                INNER JOIN
                                    Kardex_ctDatosPersonales f ON d.IdKardex = f.IdKardex
                                INNER JOIN
                                    Catalogos_ctEstructuraOrganica g ON g.IdEstructuraOrganica = a.IdEstructuraOrganica
                                INNER JOIN
                                    Plazas_ctCategoria m ON c.IdCategoria = m.IdCategoria
                                INNER JOIN
                                    Convenios_stRelacionConvenioLaboral n ON n.IdRelacionConvenioLaboral = m.IdRelacionConvenioLaboral
                                INNER JOIN
                                    Catalogos_ctConvenioLaboral p ON n.IdConvenioLaboral = p.IdConvenioLaboral
                                INNER JOIN
                                    Catalogos_ctRelacionLaboral r ON r.IdRelacionLaboral = n.IdRelacionLaboral
                                LEFT JOIN (
                                    SELECT
                                        IdConvenioLaboralTrabajadorCategoria,
                                        MAX(CASE WHEN Mes = 1 THEN 1 ELSE 0 END) AS Enero,
                                        MAX(CASE WHEN Mes = 2 THEN 1 ELSE 0 END) AS Febrero,
                                        MAX(CASE WHEN Mes = 3 THEN 1 ELSE 0 END) AS Marzo,
                                        MAX(CASE WHEN Mes = 4 THEN 1 ELSE 0 END) AS Abril,
                                        MAX(CASE WHEN Mes = 5 THEN 1 ELSE 0 END) AS Mayo,
                                        MAX(CASE WHEN Mes = 6 THEN 1 ELSE 0 END) AS Junio,
			                            MAX(CASE WHEN Mes = 7 THEN 1 ELSE 0 END) AS Julio,
                                        MAX(CASE WHEN Mes = 8 THEN 1 ELSE 0 END) AS Agosto,
			                            MAX(CASE WHEN Mes = 9 THEN 1 ELSE 0 END) AS Septiembre,
                                        MAX(CASE WHEN Mes = 10 THEN 1 ELSE 0 END) AS Octubre,
			                            MAX(CASE WHEN Mes = 11 THEN 1 ELSE 0 END) AS Noviembre,
                                        MAX(CASE WHEN Mes = 12 THEN 1 ELSE 0 END) AS Diciembre
                                    FROM (
                                        SELECT
                                            j.IdConvenioLaboralTrabajadorCategoria,
                                            MONTH(j.FechaInicio) AS Mes,
                                            COUNT(*) AS Incidencias
                                        FROM
                                            IncidenciaPermiso_stIncidenciaTrabajador j
                                        INNER JOIN
                                            Catalogos_ctTipoIncidencia l ON j.IdTipoIncidencia = l.IdTipoIncidencia
                                        WHERE
                                            YEAR(j.FechaInicio) = @year
                                            AND j.IdConvenioLaboralTrabajadorCategoria IS NOT NULL
                                            AND (
                                                l.Incidencia LIKE '%RETARDO%'
                                                OR ( l.IdTipoIncidencia in (2,8,36,47) AND j.IdIncidenciaJustificacion = 0)
                                                OR j.IdIncidenciaJustificacion IN (33, 34)
                                            )
                                        GROUP BY
                                            j.IdConvenioLaboralTrabajadorCategoria,
                                            MONTH(j.FechaInicio)
                                    ) AS Subquery
                                    GROUP BY
                                        IdConvenioLaboralTrabajadorCategoria
                                ) AS w ON a.IdConvenioLaboralTrabajadorCategoria = w.IdConvenioLaboralTrabajadorCategoria
                                WHERE
                                    --r.RelacionLaboral = 'administrativo'
                                    --AND 
		                            p.ConvenioLaboral IN ('BASE', 'DEFINITIVO SPD')
                                    --AND b.IdTrabajador in (298)
                                    AND (YEAR(a.FechaInicio) = @year OR YEAR(a.FechaTermino) = @year)
                                GROUP BY
                                    b.IdTrabajador,
                                    a.IdConvenioLaboralTrabajadorCategoria
                                    --g.EstructuraOrganica
                            ),
                            MaxCategory AS (
                                SELECT
                                    IdTrabajador,
                                    MAX(IdConvenioLaboralTrabajadorCategoria) AS MaxIdConvenioLaboralTrabajadorCategoria
                                    --UbicacionFisica
                                FROM CTE
                                GROUP BY
                                    IdTrabajador
                                    --UbicacionFisica
                            ),
                            SumMonths AS (
                                SELECT
                                    IdTrabajador,
                                    SUM(Enero) AS SumaEnero,
                                    SUM(Febrero) AS SumaFebrero,
                                    SUM(Marzo) AS SumaMarzo,
                                    SUM(Abril) AS SumaAbril,
                                    SUM(Mayo) AS SumaMayo,
                                    SUM(Junio) AS SumaJunio,
		                            SUM(Julio) AS SumaJulio,
		                            SUM(Agosto) AS SumaAgosto,
		                            SUM(Septiembre) AS SumaSeptiembre,
		                            SUM(Octubre) AS SumaOctubre,
		                            SUM(Noviembre) AS SumaNoviembre,
		                            SUM(Diciembre) AS SumaDiciembre
                                FROM CTE
                                GROUP BY IdTrabajador
                            ),
                            FinalRow AS (
                                SELECT
                                    mc.IdTrabajador,
                                    mc.MaxIdConvenioLaboralTrabajadorCategoria AS IdConvenioLaboralTrabajadorCategoria,
                                    --mc.UbicacionFisica,
                                    CASE WHEN sm.SumaEnero > 0 THEN 1 ELSE 0 END AS Enero,
                                    CASE WHEN sm.SumaFebrero > 0 THEN 1 ELSE 0 END AS Febrero,
                                    CASE WHEN sm.SumaMarzo > 0 THEN 1 ELSE 0 END AS Marzo,
                                    CASE WHEN sm.SumaAbril > 0 THEN 1 ELSE 0 END AS Abril,
                                    CASE WHEN sm.SumaMayo > 0 THEN 1 ELSE 0 END AS Mayo,
                                    CASE WHEN sm.SumaJunio > 0 THEN 1 ELSE 0 END AS Junio,
		                            CASE WHEN sm.SumaJulio > 0 THEN 1 ELSE 0 END AS Julio,
                                    CASE WHEN sm.SumaAgosto > 0 THEN 1 ELSE 0 END AS Agosto,
		                            CASE WHEN sm.SumaSeptiembre > 0 THEN 1 ELSE 0 END AS Septiembre,
                                    CASE WHEN sm.SumaOctubre > 0 THEN 1 ELSE 0 END AS Octubre,
		                            CASE WHEN sm.SumaNoviembre > 0 THEN 1 ELSE 0 END AS Noviembre,
                                    CASE WHEN sm.SumaDiciembre > 0 THEN 1 ELSE 0 END AS Diciembre,
                                    (CASE WHEN sm.SumaEnero = 0 THEN 1 ELSE 0 END +
                                     CASE WHEN sm.SumaFebrero = 0 THEN 1 ELSE 0 END +
                                     CASE WHEN sm.SumaMarzo = 0 THEN 1 ELSE 0 END +
                                     CASE WHEN sm.SumaAbril = 0 THEN 1 ELSE 0 END +
                                     CASE WHEN sm.SumaMayo = 0 THEN 1 ELSE 0 END +
                                     CASE WHEN sm.SumaJunio = 0 THEN 1 ELSE 0 END +
		                             CASE WHEN sm.SumaJulio = 0 THEN 1 ELSE 0 END +
		                             CASE WHEN sm.SumaAgosto = 0 THEN 1 ELSE 0 END +
		                             CASE WHEN sm.SumaSeptiembre = 0 THEN 1 ELSE 0 END +
		                             CASE WHEN sm.SumaOctubre = 0 THEN 1 ELSE 0 END +
		                             CASE WHEN sm.SumaNoviembre = 0 THEN 1 ELSE 0 END +
		                             CASE WHEN sm.SumaDiciembre = 0 THEN 1 ELSE 0 END) AS Total
                                FROM MaxCategory mc
                                JOIN SumMonths sm ON mc.IdTrabajador = sm.IdTrabajador
                            )
                            SELECT * FROM (
                                SELECT
                                b.IdTrabajador,
		                            a.IdConvenioLaboralTrabajadorCategoria,
		                             max (s.IdModalidadEstudio) as IdModalidadEstudio,
                                MAX(p.ConvenioLaboral) AS ConvenioLaboral,
                                MAX(f.Nombre) AS Nombre,
                                MAX(f.ApellidoPaterno) AS ApellidoPaterno,
                                MAX(f.ApellidoMaterno) AS ApellidoMaterno,
                                MAX(f.Sexo) AS Sexo,
                                (g.EstructuraOrganica) as UbicacionFisica,
                                MAX(g.IdEstructuraOrganica) AS IdEstructuraOrganicaFisica,
                                MAX(g.IdEstructuraOrganicaPadre) AS IdEstructuraOrganicaPadre,
                                MAX(q.EstructuraOrganica) AS PerteneceA,
                                MAX(r.RelacionLaboral) AS RelacionLaboral,
                                MAX(w.Enero) AS Enero,
                                MAX(w.Febrero) AS Febrero,
                                MAX(w.Marzo) AS Marzo,
                                MAX(w.Abril) AS Abril,
                                MAX(w.Mayo) AS Mayo,
                                MAX(w.Junio) AS Junio,
	                            MAX(w.Julio) AS Julio,
                                MAX(w.Agosto) AS Agosto,
	                            MAX(w.Septiembre) AS Septiembre,
                                MAX(w.Octubre) AS Octubre,
	                            MAX(w.Noviembre) AS Noviembre,
                                MAX(w.Diciembre) AS Diciembre,
 
                                -- Contar los ceros total
                                SUM(
                                CASE
                                    WHEN w.Enero = 0 OR w.Enero IS NULL THEN 1
                                    ELSE 0
                                END +
                                CASE
                                    WHEN w.Febrero = 0 OR w.Febrero IS NULL THEN 1
                                    ELSE 0
                                END +
                                CASE
                                    WHEN w.Marzo = 0 OR w.Marzo IS NULL THEN 1
                                    ELSE 0
                                END +
                                CASE
                                    WHEN w.Abril = 0 OR w.Abril IS NULL THEN 1
                                    ELSE 0
                                END +
                                CASE
                                    WHEN w.Mayo = 0 OR w.Mayo IS NULL THEN 1
                                    ELSE 0
                                END +
                                CASE
                                    WHEN w.Junio = 0 OR w.Junio IS NULL THEN 1
                                    ELSE 0
                                END +
	                             CASE
                                    WHEN w.Julio = 0 OR w.Julio IS NULL THEN 1
                                    ELSE 0
                                END +
                                CASE
                                    WHEN w.Agosto = 0 OR w.Agosto IS NULL THEN 1
                                    ELSE 0
                                END +
	                             CASE
                                    WHEN w.Septiembre = 0 OR w.Septiembre IS NULL THEN 1
                                    ELSE 0
                                END +
                                CASE
                                    WHEN w.Octubre = 0 OR w.Octubre IS NULL THEN 1
                                    ELSE 0
                                END +
	                             CASE
                                    WHEN w.Noviembre = 0 OR w.Noviembre IS NULL THEN 1
                                    ELSE 0
                                END +
                                CASE
                                    WHEN w.Diciembre = 0 OR w.Diciembre IS NULL THEN 1
                                    ELSE 0
                                END 
    
                            ) AS Total, 
                              ( SELECT top 1 Incidencia FROM vwLicenciasTrabajadores vw   WHERE vw.IdConvenioLaboralTrabajadorCategoria = a.IdConvenioLaboralTrabajadorCategoria   AND vw.ESTATUS= 'ACTIVA' order by FechaTerminoIncidencia desc) as Incidencia

                            FROM
                                Convenios_stConvenioLaboralTrabajadorCategoria a
		                            INNER JOIN Convenios_stConvenioLaboralTrabajador b ON a.IdConvenioLaboralTrabajador = b.IdConvenioLaboralTrabajador
		                            INNER JOIN Plazas_stDistribucionPlazaCategoria c ON a.IdDistribucionPlazaCategoria = c.IdDistribucionPlazaCategoria
		                            INNER JOIN Kardex_ctTrabajador d ON b.IdTrabajador = d.IdTrabajador
		                            INNER JOIN Kardex_ctDatosPersonales f ON d.IdKardex=f.IdKardex
		                            INNER JOIN Catalogos_ctEstructuraOrganica g ON g.IdEstructuraOrganica=a.IdEstructuraOrganica
		                            INNER JOIN Plazas_ctCategoria m ON  c.IdCategoria = m.IdCategoria
		                            INNER JOIN Convenios_stRelacionConvenioLaboral n ON n.IdRelacionConvenioLaboral=m.IdRelacionConvenioLaboral
		                            INNER JOIN Catalogos_ctConvenioLaboral p ON n.IdConvenioLaboral=p.IdConvenioLaboral
		                            INNER JOIN Catalogos_ctEstructuraOrganica q ON g.IdEstructuraOrganicaPadre=q.IdEstructuraOrganica
		                            INNER JOIN Catalogos_ctRelacionLaboral r ON r.IdRelacionLaboral=n.IdRelacionLaboral
		                            INNER JOIN Catalogos_ctModalidadEstudio s ON s.IdModalidadEstudio=g.IdModalidadEstudio
		

                            LEFT JOIN  (

					                            SELECT
						                            IdTrabajador,
						                            IdConvenioLaboralTrabajadorCategoria,
						                            --UbicacionFisica,
						                            Enero,
						                            Febrero,
						                            Marzo,
						                            Abril,
						                            Mayo,
						                            Junio,
						                            Julio,
						                            Agosto,
						                            Septiembre,
						                            Octubre,
						                            Noviembre,
						                            Diciembre,
						                            Total
					                            FROM FinalRow) w ON   a.IdConvenioLaboralTrabajadorCategoria= w.IdConvenioLaboralTrabajadorCategoria
								                                 " + condicion + @"
									                              and a.IdConvenioLaboralTrabajadorCategoria in (SELECT IdConvenioLaboralTrabajadorCategoria FROM vwConveniosComisionesVigentesDeTrabajadores VV where
  
						                            ( (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 AND day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
									                                                                and  (year(vv.FechaTermino) >= @year  and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
									                                                                and  (year(vv.FechaInicio) = @year  and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
									                                                                AND (year(vv.FechaTermino) > @year 
									                                                                OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) > 12) 
									                                                                OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
						                            )  or ((vv.FechaTermino is null) or (year(vv.FechaTermino) = @year  and month(vv.FechaTermino) >= 12 and day(vv.FechaTermino) >= 31 ))
						                            )
  
					                                group by

						                                b.IdTrabajador,a.IdConvenioLaboralTrabajadorCategoria, g.EstructuraOrganica
                               ) as z
				                               where
						                             z.IdTrabajador not in(
							                                SELECT vv.IdTrabajador 
							                                FROM vwComisionesDeTrabajadores vv
							                                  " + condicion2 + @"
							                                  and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
							                                                                  and  (year(vv.FechaTermino) >= @year and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
							                                                                  and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
							                                                                  AND (year(vv.FechaTermino) > @year 
							                                                                  OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) > 12) 
							                                                                  OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
 
							                            )
            
                                ";





                    // FinalRow gives each worker 1 for a month whose summed flag is positive. The
                    // outer select LEFT JOINs it by assignment id, so only the worker's highest
                    // assignment id carries flags; other assignments get NULL months, and Total is
                    // recomputed by counting months whose flag is 0 or NULL. Example: assignments
                    // 10 and 12, incidents in March under 10 and in March and July under 12: row
                    // 12 shows Marzo=1, Julio=1, Total=10; row 10, if it passes the filters, shows
                    // NULL months and Total=12. Incidents count only in the month of their
                    // FechaInicio.
                    oDiasEconomicos = (List<IncidenciasDiasEconomicos>)query.connection.Query<IncidenciasDiasEconomicos>(BookBuscar, parametros);

                    // Called after Query has returned. With Dapper's default buffered mode every
                    // row is already read into a List, which is also why the cast to
                    // List<IncidenciasDiasEconomicos> above succeeds; the list stays usable after
                    // Close. An exception raised by Query propagates to the caller unchanged,
                    // since this method has no try/catch.
                    query.Close();



                }
                else
                {
                    // Same annual query as the empty-relation text except that the CTE also
                    // requires r.RelacionLaboral = @relacionlaboral, so MaxCategory, SumMonths and
                    // the month flags consider only assignments of that relation; another
                    // relation's assignments held by the same worker neither add flags nor can
                    // become the highest id. The Incidencia column takes the Incidencia of the
                    // ACTIVA entry in vwLicenciasTrabajadores for the assignment with the latest
                    // FechaTerminoIncidencia, or NULL when none exists; with ties on that date TOP
                    // 1 returns just one of them.
                    BookBuscar = @"
                 WITH CTE AS (
                                SELECT
                                    b.IdTrabajador,
                                    a.IdConvenioLaboralTrabajadorCategoria,
                                    --g.EstructuraOrganica AS UbicacionFisica,
                                    MAX(COALESCE(w.Enero, 0)) AS Enero,
                                    MAX(COALESCE(w.Febrero, 0)) AS Febrero,
                                    MAX(COALESCE(w.Marzo, 0)) AS Marzo,
                                    MAX(COALESCE(w.Abril, 0)) AS Abril,
                                    MAX(COALESCE(w.Mayo, 0)) AS Mayo,
                                    MAX(COALESCE(w.Junio, 0)) AS Junio,
		                             MAX(COALESCE(w.Julio, 0)) AS Julio,
                                    MAX(COALESCE(w.Agosto, 0)) AS Agosto,
		                             MAX(COALESCE(w.Septiembre, 0)) AS Septiembre,
                                    MAX(COALESCE(w.Octubre, 0)) AS Octubre,
		                             MAX(COALESCE(w.Noviembre, 0)) AS Noviembre,
                                    MAX(COALESCE(w.Diciembre, 0)) AS Diciembre
                                FROM
                                    Convenios_stConvenioLaboralTrabajadorCategoria a
                                INNER JOIN
                                    Convenios_stConvenioLaboralTrabajador b ON a.IdConvenioLaboralTrabajador = b.IdConvenioLaboralTrabajador
                                INNER JOIN
                                    Plazas_stDistribucionPlazaCategoria c ON a.IdDistribucionPlazaCategoria = c.IdDistribucionPlazaCategoria
                                INNER JOIN
                                    Kardex_ctTrabajador d ON b.IdTrabajador = d.IdTrabajador
                                INNER JOIN
                                    Kardex_ctDatosPersonales f ON d.IdKardex = f.IdKardex
                                INNER JOIN
                                    Catalogos_ctEstructuraOrganica g ON g.IdEstructuraOrganica = a.IdEstructuraOrganica
                                INNER JOIN
                                    Plazas_ctCategoria m ON c.IdCategoria = m.IdCategoria
                                INNER JOIN
                                    Convenios_stRelacionConvenioLaboral n ON n.IdRelacionConvenioLaboral = m.IdRelacionConvenioLaboral
                                INNER JOIN
                                    Catalogos_ctConvenioLaboral p ON n.IdConvenioLaboral = p.IdConvenioLaboral
                                INNER JOIN
                                    Catalogos_ctRelacionLaboral r ON r.IdRelacionLaboral = n.IdRelacionLaboral
                                LEFT JOIN (
                                    SELECT
                                        IdConvenioLaboralTrabajadorCategoria,
                                        MAX(CASE WHEN Mes = 1 THEN 1 ELSE 0 END) AS Enero,
                                        MAX(CASE WHEN Mes = 2 THEN 1 ELSE 0 END) AS Febrero,
                                        MAX(CASE WHEN Mes = 3 THEN 1 ELSE 0 END) AS Marzo,
                                        MAX(CASE WHEN Mes = 4 THEN 1 ELSE 0 END) AS Abril,
                                        MAX(CASE WHEN Mes = 5 THEN 1 ELSE 0 END) AS Mayo,
                                        MAX(CASE WHEN Mes = 6 THEN 1 ELSE 0 END) AS Junio,
			                            MAX(CASE WHEN Mes = 7 THEN 1 ELSE 0 END) AS Julio,
                                        MAX(CASE WHEN Mes = 8 THEN 1 ELSE 0 END) AS Agosto,
			                            MAX(CASE WHEN Mes = 9 THEN 1 ELSE 0 END) AS Septiembre,
                                        MAX(CASE WHEN Mes = 10 THEN 1 ELSE 0 END) AS Octubre,
			                            MAX(CASE WHEN Mes = 11 THEN 1 ELSE 0 END) AS Noviembre,
                                        MAX(CASE WHEN Mes = 12 THEN 1 ELSE 0 END) AS Diciembre
                                    FROM (
                                        SELECT
                                            j.IdConvenioLaboralTrabajadorCategoria,
                                            MONTH(j.FechaInicio) AS Mes,
                                            COUNT(*) AS Incidencias
                                        FROM
                                            IncidenciaPermiso_stIncidenciaTrabajador j
                                        INNER JOIN
                                            Catalogos_ctTipoIncidencia l ON j.IdTipoIncidencia = l.IdTipoIncidencia
                                        WHERE
                                            YEAR(j.FechaInicio) = @year
                                            AND j.IdConvenioLaboralTrabajadorCategoria IS NOT NULL
                                            AND (
                                                l.Incidencia LIKE '%RETARDO%'
                                                OR ( l.IdTipoIncidencia in (2,8,36,47) AND j.IdIncidenciaJustificacion = 0)
                                                OR j.IdIncidenciaJustificacion IN (33, 34)
                                            )
                                        GROUP BY
                                            j.IdConvenioLaboralTrabajadorCategoria,
                                            MONTH(j.FechaInicio)
                                    ) AS Subquery
                                    GROUP BY
                                        IdConvenioLaboralTrabajadorCategoria
                                ) AS w ON a.IdConvenioLaboralTrabajadorCategoria = w.IdConvenioLaboralTrabajadorCategoria
                                WHERE
                                    r.RelacionLaboral = @relacionlaboral
                                    AND p.ConvenioLaboral IN ('BASE', 'DEFINITIVO SPD')
                                    --AND b.IdTrabajador in (298)
                                    AND (YEAR(a.FechaInicio) = @year OR YEAR(a.FechaTermino) = @year)
                                GROUP BY
                                    b.IdTrabajador,
                                    a.IdConvenioLaboralTrabajadorCategoria
                                    --g.EstructuraOrganica
                            ),
                            MaxCategory AS (
                                SELECT
                                    IdTrabajador,
                                    MAX(IdConvenioLaboralTrabajadorCategoria) AS MaxIdConvenioLaboralTrabajadorCategoria
                                    --UbicacionFisica
                                FROM CTE
                                GROUP BY
                                    IdTrabajador
                                    --UbicacionFisica
                            ),
                            SumMonths AS (
                                SELECT
                                    IdTrabajador,
                                    SUM(Enero) AS SumaEnero,
                                    SUM(Febrero) AS SumaFebrero,
                                    SUM(Marzo) AS SumaMarzo,
                                    SUM(Abril) AS SumaAbril,
                                    SUM(Mayo) AS SumaMayo,
                                    SUM(Junio) AS SumaJunio,
		                            SUM(Julio) AS SumaJulio,
		                            SUM(Agosto) AS SumaAgosto,
		                            SUM(Septiembre) AS SumaSeptiembre,
		                            SUM(Octubre) AS SumaOctubre,
		                            SUM(Noviembre) AS SumaNoviembre,
		                            SUM(Diciembre) AS SumaDiciembre
                                FROM CTE
                                GROUP BY IdTrabajador
                            ),
                            FinalRow AS (
                                SELECT
                                    mc.IdTrabajador,
                                    mc.MaxIdConvenioLaboralTrabajadorCategoria AS IdConvenioLaboralTrabajadorCategoria,
                                    --mc.UbicacionFisica,
                                    CASE WHEN sm.SumaEnero > 0 THEN 1 ELSE 0 END AS Enero,
                                    CASE WHEN sm.SumaFebrero > 0 THEN 1 ELSE 0 END AS Febrero,
                                    CASE WHEN sm.SumaMarzo > 0 THEN 1 ELSE 0 END AS Marzo,
                                    CASE WHEN sm.SumaAbril > 0 THEN 1 ELSE 0 END AS Abril,
                                    CASE WHEN sm.SumaMayo > 0 THEN 1 ELSE 0 END AS Mayo,
                                    CASE WHEN sm.SumaJunio > 0 THEN 1 ELSE 0 END AS Junio,
		                            CASE WHEN sm.SumaJulio > 0 THEN 1 ELSE 0 END AS Julio,
                                    CASE WHEN sm.SumaAgosto > 0 THEN 1 ELSE 0 END AS Agosto,
		                            CASE WHEN sm.SumaSeptiembre > 0 THEN 1 ELSE 0 END AS Septiembre,
                                    CASE WHEN sm.SumaOctubre > 0 THEN 1 ELSE 0 END AS Octubre,
		                            CASE WHEN sm.SumaNoviembre > 0 THEN 1 ELSE 0 END AS Noviembre,
                                    CASE WHEN sm.SumaDiciembre > 0 THEN 1 ELSE 0 END AS Diciembre,
                                    (CASE WHEN sm.SumaEnero = 0 THEN 1 ELSE 0 END +
                                     CASE WHEN sm.SumaFebrero = 0 THEN 1 ELSE 0 END +
                                     CASE WHEN sm.SumaMarzo = 0 THEN 1 ELSE 0 END +
                                     CASE WHEN sm.SumaAbril = 0 THEN 1 ELSE 0 END +
                                     CASE WHEN sm.SumaMayo = 0 THEN 1 ELSE 0 END +
                                     CASE WHEN sm.SumaJunio = 0 THEN 1 ELSE 0 END +
		                             CASE WHEN sm.SumaJulio = 0 THEN 1 ELSE 0 END +
		                             CASE WHEN sm.SumaAgosto = 0 THEN 1 ELSE 0 END +
		                             CASE WHEN sm.SumaSeptiembre = 0 THEN 1 ELSE 0 END +
		                             CASE WHEN sm.SumaOctubre = 0 THEN 1 ELSE 0 END +
		                             CASE WHEN sm.SumaNoviembre = 0 THEN 1 ELSE 0 END +
		                             CASE WHEN sm.SumaDiciembre = 0 THEN 1 ELSE 0 END) AS Total
                                FROM MaxCategory mc
                                JOIN SumMonths sm ON mc.IdTrabajador = sm.IdTrabajador
                            )
                            SELECT * FROM (
                                SELECT
                                b.IdTrabajador,
		                            a.IdConvenioLaboralTrabajadorCategoria,
		                             max (s.IdModalidadEstudio) as IdModalidadEstudio,
                                MAX(p.ConvenioLaboral) AS ConvenioLaboral,
                                MAX(f.Nombre) AS Nombre,
                                MAX(f.ApellidoPaterno) AS ApellidoPaterno,
                                MAX(f.ApellidoMaterno) AS ApellidoMaterno,
                                MAX(f.Sexo) AS Sexo,
                                (g.EstructuraOrganica) as UbicacionFisica,
                                MAX(g.IdEstructuraOrganica) AS IdEstructuraOrganicaFisica,
                                MAX(g.IdEstructuraOrganicaPadre) AS IdEstructuraOrganicaPadre,
                                MAX(q.EstructuraOrganica) AS PerteneceA,
                                MAX(r.RelacionLaboral) AS RelacionLaboral,
                                MAX(w.Enero) AS Enero,
                                MAX(w.Febrero) AS Febrero,
                                MAX(w.Marzo) AS Marzo,
                                MAX(w.Abril) AS Abril,
                                MAX(w.Mayo) AS Mayo,
                                MAX(w.Junio) AS Junio,
	                            MAX(w.Julio) AS Julio,
                                MAX(w.Agosto) AS Agosto,
	                            MAX(w.Septiembre) AS Septiembre,
                                MAX(w.Octubre) AS Octubre,
	                            MAX(w.Noviembre) AS Noviembre,
                                MAX(w.Diciembre) AS Diciembre,
 
                                -- Contar los ceros total
                                SUM(
                                CASE
                                    WHEN w.Enero = 0 OR w.Enero IS NULL THEN 1
                                    ELSE 0
                                END +
                                CASE
                                    WHEN w.Febrero = 0 OR w.Febrero IS NULL THEN 1
                                    ELSE 0
                                END +
                                CASE
                                    WHEN w.Marzo = 0 OR w.Marzo IS NULL THEN 1
                                    ELSE 0
                                END +
                                CASE
                                    WHEN w.Abril = 0 OR w.Abril IS NULL THEN 1
                                    ELSE 0
                                END +
                                CASE
                                    WHEN w.Mayo = 0 OR w.Mayo IS NULL THEN 1
                                    ELSE 0
                                END +
                                CASE
                                    WHEN w.Junio = 0 OR w.Junio IS NULL THEN 1
                                    ELSE 0
                                END +
	                             CASE
                                    WHEN w.Julio = 0 OR w.Julio IS NULL THEN 1
                                    ELSE 0
                                END +
                                CASE
                                    WHEN w.Agosto = 0 OR w.Agosto IS NULL THEN 1
                                    ELSE 0
                                END +
	                             CASE
                                    WHEN w.Septiembre = 0 OR w.Septiembre IS NULL THEN 1
                                    ELSE 0
                                END +
                                CASE
                                    WHEN w.Octubre = 0 OR w.Octubre IS NULL THEN 1
                                    ELSE 0
                                END +
	                             CASE
                                    WHEN w.Noviembre = 0 OR w.Noviembre IS NULL THEN 1
                                    ELSE 0
                                END +
                                CASE
                                    WHEN w.Diciembre = 0 OR w.Diciembre IS NULL THEN 1
                                    ELSE 0
                                END 
    
                            ) AS Total, 
                              ( SELECT top 1 Incidencia FROM vwLicenciasTrabajadores vw   WHERE vw.IdConvenioLaboralTrabajadorCategoria = a.IdConvenioLaboralTrabajadorCategoria   AND vw.ESTATUS= 'ACTIVA' order by FechaTerminoIncidencia desc) as Incidencia

                            FROM
                                Convenios_stConvenioLaboralTrabajadorCategoria a
		                            INNER JOIN Convenios_stConvenioLaboralTrabajador b ON a.IdConvenioLaboralTrabajador = b.IdConvenioLaboralTrabajador
		                            INNER JOIN Plazas_stDistribucionPlazaCategoria c ON a.IdDistribucionPlazaCategoria = c.IdDistribucionPlazaCategoria
		                            INNER JOIN Kardex_ctTrabajador d ON b.IdTrabajador = d.IdTrabajador
		                            INNER JOIN Kardex_ctDatosPersonales f ON d.IdKardex=f.IdKardex
		                            INNER JOIN Catalogos_ctEstructuraOrganica g ON g.IdEstructuraOrganica=a.IdEstructuraOrganica
		                            INNER JOIN Plazas_ctCategoria m ON  c.IdCategoria = m.IdCategoria
		                            INNER JOIN Convenios_stRelacionConvenioLaboral n ON n.IdRelacionConvenioLaboral=m.IdRelacionConvenioLaboral
		                            INNER JOIN Catalogos_ctConvenioLaboral p ON n.IdConvenioLaboral=p.IdConvenioLaboral
		                            INNER JOIN Catalogos_ctEstructuraOrganica q ON g.IdEstructuraOrganicaPadre=q.IdEstructuraOrganica
		                            INNER JOIN Catalogos_ctRelacionLaboral r ON r.IdRelacionLaboral=n.IdRelacionLaboral
		                            INNER JOIN Catalogos_ctModalidadEstudio s ON s.IdModalidadEstudio=g.IdModalidadEstudio
		

                            LEFT JOIN  (

					                            SELECT
						                            IdTrabajador,
						                            IdConvenioLaboralTrabajadorCategoria,
						                            --UbicacionFisica,
						                            Enero,
						                            Febrero,
						                            Marzo,
						                            Abril,
						                            Mayo,
						                            Junio,
						                            Julio,
						                            Agosto,
						                            Septiembre,
						                            Octubre,
						                            Noviembre,
						                            Diciembre,
						                            Total
					                            FROM FinalRow) w ON   a.IdConvenioLaboralTrabajadorCategoria= w.IdConvenioLaboralTrabajadorCategoria
								                                 " + condicion + @"
									                              and a.IdConvenioLaboralTrabajadorCategoria in (SELECT IdConvenioLaboralTrabajadorCategoria FROM vwConveniosComisionesVigentesDeTrabajadores VV where
  
						                            ( (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 AND day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
									                                                                and  (year(vv.FechaTermino) >= @year  and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
									                                                                and  (year(vv.FechaInicio) = @year  and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
									                                                                AND (year(vv.FechaTermino) > @year 
									                                                                OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) > 12) 
									                                                                OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
						                            )  or ((vv.FechaTermino is null) or (year(vv.FechaTermino) = @year  and month(vv.FechaTermino) >= 12 and day(vv.FechaTermino) >= 31 ))
						                            )
  
					                                group by

						                                b.IdTrabajador,a.IdConvenioLaboralTrabajadorCategoria, g.EstructuraOrganica
                               ) as z
				                               where
						                             z.IdTrabajador not in(
							                                SELECT vv.IdTrabajador 
							                                FROM vwComisionesDeTrabajadores vv
							                                  " + condicion2 + @"
							                                  and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
							                                                                  and  (year(vv.FechaTermino) >= @year and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
							                                                                  and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
							                                                                  AND (year(vv.FechaTermino) > @year 
							                                                                  OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) > 12) 
							                                                                  OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
 
							                            )
            
                ";


                    // Besides condicion, each assignment must appear in
                    // vwConveniosComisionesVigentesDeTrabajadores either with a start year equal
                    // to @year and an end year after it, or, whatever its start, with no end date
                    // or an end on month 12 day 31 of @year. The month and day bounds 12, 31, 1
                    // and 1 in that filter hold for every date, so only the year tests, the null
                    // case and the year-end case decide. The NOT IN then drops workers with a
                    // commission under the condicion2 relation that starts in @year and ends in a
                    // later year.
                    oDiasEconomicos = (List<IncidenciasDiasEconomicos>)query.connection.Query<IncidenciasDiasEconomicos>(BookBuscar, parametros);

                    // Runs after the buffered read, as in the other branches. Because condicion
                    // limits g.EstructuraOrganica to the requested structure, UbicacionFisica on
                    // every row matches that structure under the database's comparison rules,
                    // while PerteneceA is the parent structure's name through the q join; both q
                    // and s are INNER JOINs, so a structure without a parent row or without a
                    // modality row yields no assignments.
                    query.Close();


                }

            }



            // First half, taken only for periodo exactly PRIMER. The month flags, FinalRow and the
            // selected columns cover Enero through Junio, so Total counts at most six months per
            // joined row, and Julio through Diciembre are absent from the result; Dapper leaves
            // those members of each IncidenciasDiasEconomicos unset. The incident subquery still
            // reads every qualifying incident of @year, but only months 1 to 6 can raise a flag.
            if (year != null && periodo == "PRIMER")
            {

                // As in the annual block, the modalidad test always holds and only an empty
                // relacionlaboral selects the text without a relation filter in its CTE. The CTE
                // still takes assignments whose start or end year is @year, not whose dates fall
                // in the first half; the half-year window comes only from the
                // vwConveniosComisionesVigentesDeTrabajadores filter and the NOT IN exclusion in
                // the outer select.
                if (relacionlaboral == "" && (modalidad == "" || modalidad != ""))
                {

                    // For the half-year the validity filter changes. Its first alternative needs
                    // start year @year with start month at most 6 and start day at most 30, each
                    // tested on its own, plus an end after month 6 of @year. The second accepts no
                    // end date or an end in @year on or after month 6 day 30. Example in the
                    // requested year: an assignment from month 3 day 15 to month 6 day 30 fails
                    // the first alternative, since its end month is not above 6, but passes the
                    // second, so it is kept.
                    BookBuscar = @"
                    WITH CTE AS (
                        SELECT
                            b.IdTrabajador,
                            a.IdConvenioLaboralTrabajadorCategoria,
                            --g.EstructuraOrganica AS UbicacionFisica,
                            MAX(COALESCE(w.Enero, 0)) AS Enero,
                            MAX(COALESCE(w.Febrero, 0)) AS Febrero,
                            MAX(COALESCE(w.Marzo, 0)) AS Marzo,
                            MAX(COALESCE(w.Abril, 0)) AS Abril,
                            MAX(COALESCE(w.Mayo, 0)) AS Mayo,
                            MAX(COALESCE(w.Junio, 0)) AS Junio
                        FROM
                            Convenios_stConvenioLaboralTrabajadorCategoria a
                        INNER JOIN
                            Convenios_stConvenioLaboralTrabajador b ON a.IdConvenioLaboralTrabajador = b.IdConvenioLaboralTrabajador
                        INNER JOIN
                            Plazas_stDistribucionPlazaCategoria c ON a.IdDistribucionPlazaCategoria = c.IdDistribucionPlazaCategoria
                        INNER JOIN
                            Kardex_ctTrabajador d ON b.IdTrabajador = d.IdTrabajador
                        INNER JOIN
                            Kardex_ctDatosPersonales f ON d.IdKardex = f.IdKardex
                        INNER JOIN
                            Catalogos_ctEstructuraOrganica g ON g.IdEstructuraOrganica = a.IdEstructuraOrganica
                        INNER JOIN
                            Plazas_ctCategoria m ON c.IdCategoria = m.IdCategoria
                        INNER JOIN
                            Convenios_stRelacionConvenioLaboral n ON n.IdRelacionConvenioLaboral = m.IdRelacionConvenioLaboral
                        INNER JOIN
                            Catalogos_ctConvenioLaboral p ON n.IdConvenioLaboral = p.IdConvenioLaboral
                        INNER JOIN
                            Catalogos_ctRelacionLaboral r ON r.IdRelacionLaboral = n.IdRelacionLaboral
                        LEFT JOIN (
                            SELECT
                                IdConvenioLaboralTrabajadorCategoria,
                                MAX(CASE WHEN Mes = 1 THEN 1 ELSE 0 END) AS Enero,
                                MAX(CASE WHEN Mes = 2 THEN 1 ELSE 0 END) AS Febrero,
                                MAX(CASE WHEN Mes = 3 THEN 1 ELSE 0 END) AS Marzo,
                                MAX(CASE WHEN Mes = 4 THEN 1 ELSE 0 END) AS Abril,
                                MAX(CASE WHEN Mes = 5 THEN 1 ELSE 0 END) AS Mayo,
                                MAX(CASE WHEN Mes = 6 THEN 1 ELSE 0 END) AS Junio
                            FROM (
                                SELECT
                                    j.IdConvenioLaboralTrabajadorCategoria,
                                    MONTH(j.FechaInicio) AS Mes,
                                    COUNT(*) AS Incidencias
                                FROM
                                    IncidenciaPermiso_stIncidenciaTrabajador j
                                INNER JOIN
                                    Catalogos_ctTipoIncidencia l ON j.IdTipoIncidencia = l.IdTipoIncidencia
                                WHERE
                                    YEAR(j.FechaInicio) = @year
                                    AND j.IdConvenioLaboralTrabajadorCategoria IS NOT NULL
                                    AND (
                                        l.Incidencia LIKE '%RETARDO%'
                                        OR ( l.IdTipoIncidencia in (2,8,36,47) AND j.IdIncidenciaJustificacion = 0)
                                        OR j.IdIncidenciaJustificacion IN (33, 34)
                                    )
                                GROUP BY
                                    j.IdConvenioLaboralTrabajadorCategoria,
                                    MONTH(j.FechaInicio)
                            ) AS Subquery
                            GROUP BY
                                IdConvenioLaboralTrabajadorCategoria
                        ) AS w ON a.IdConvenioLaboralTrabajadorCategoria = w.IdConvenioLaboralTrabajadorCategoria
                        WHERE
                            --r.RelacionLaboral = 'administrativo'
                            --AND 
		                    p.ConvenioLaboral IN ('BASE', 'DEFINITIVO SPD')
                            --AND b.IdTrabajador in (298)
                            AND (YEAR(a.FechaInicio) = @year OR YEAR(a.FechaTermino) = @year)
                        GROUP BY
                            b.IdTrabajador,
                            a.IdConvenioLaboralTrabajadorCategoria
                            --g.EstructuraOrganica
                    ),
                    MaxCategory AS (
                        SELECT
                            IdTrabajador,
                            MAX(IdConvenioLaboralTrabajadorCategoria) AS MaxIdConvenioLaboralTrabajadorCategoria
                            --UbicacionFisica
                        FROM CTE
                        GROUP BY
                            IdTrabajador
                            --UbicacionFisica
                    ),
                    SumMonths AS (
                        SELECT
                            IdTrabajador,
                            SUM(Enero) AS SumaEnero,
                            SUM(Febrero) AS SumaFebrero,
                            SUM(Marzo) AS SumaMarzo,
                            SUM(Abril) AS SumaAbril,
                            SUM(Mayo) AS SumaMayo,
                            SUM(Junio) AS SumaJunio
                        FROM CTE
                        GROUP BY IdTrabajador
                    ),
                    FinalRow AS (
                        SELECT
                            mc.IdTrabajador,
                            mc.MaxIdConvenioLaboralTrabajadorCategoria AS IdConvenioLaboralTrabajadorCategoria,
                            --mc.UbicacionFisica,
                            CASE WHEN sm.SumaEnero > 0 THEN 1 ELSE 0 END AS Enero,
                            CASE WHEN sm.SumaFebrero > 0 THEN 1 ELSE 0 END AS Febrero,
                            CASE WHEN sm.SumaMarzo > 0 THEN 1 ELSE 0 END AS Marzo,
                            CASE WHEN sm.SumaAbril > 0 THEN 1 ELSE 0 END AS Abril,
                            CASE WHEN sm.SumaMayo > 0 THEN 1 ELSE 0 END AS Mayo,
                            CASE WHEN sm.SumaJunio > 0 THEN 1 ELSE 0 END AS Junio,
                            (CASE WHEN sm.SumaEnero = 0 THEN 1 ELSE 0 END +
                             CASE WHEN sm.SumaFebrero = 0 THEN 1 ELSE 0 END +
                             CASE WHEN sm.SumaMarzo = 0 THEN 1 ELSE 0 END +
                             CASE WHEN sm.SumaAbril = 0 THEN 1 ELSE 0 END +
                             CASE WHEN sm.SumaMayo = 0 THEN 1 ELSE 0 END +
                             CASE WHEN sm.SumaJunio = 0 THEN 1 ELSE 0 END) AS Total
                        FROM MaxCategory mc
                        JOIN SumMonths sm ON mc.IdTrabajador = sm.IdTrabajador
                    )
                    SELECT * FROM (
                        SELECT
                        b.IdTrabajador,
		                    a.IdConvenioLaboralTrabajadorCategoria,
		                     max (s.IdModalidadEstudio) as IdModalidadEstudio,
                        MAX(p.ConvenioLaboral) AS ConvenioLaboral,
                        MAX(f.Nombre) AS Nombre,
                        MAX(f.ApellidoPaterno) AS ApellidoPaterno,
                        MAX(f.ApellidoMaterno) AS ApellidoMaterno,
                        MAX(f.Sexo) AS Sexo,
                        (g.EstructuraOrganica) as UbicacionFisica,
                        MAX(g.IdEstructuraOrganica) AS IdEstructuraOrganicaFisica,
                        MAX(g.IdEstructuraOrganicaPadre) AS IdEstructuraOrganicaPadre,
                        MAX(q.EstructuraOrganica) AS PerteneceA,
                        MAX(r.RelacionLaboral) AS RelacionLaboral,
                        MAX(w.Enero) AS Enero,
                        MAX(w.Febrero) AS Febrero,
                        MAX(w.Marzo) AS Marzo,
                        MAX(w.Abril) AS Abril,
                        MAX(w.Mayo) AS Mayo,
                        MAX(w.Junio) AS Junio,
 
                        -- Contar los ceros total
                        SUM(
                        CASE
                            WHEN w.Enero = 0 OR w.Enero IS NULL THEN 1
                            ELSE 0
                        END +
                        CASE
                            WHEN w.Febrero = 0 OR w.Febrero IS NULL THEN 1
                            ELSE 0
                        END +
                        CASE
                            WHEN w.Marzo = 0 OR w.Marzo IS NULL THEN 1
                            ELSE 0
                        END +
                        CASE
                            WHEN w.Abril = 0 OR w.Abril IS NULL THEN 1
                            ELSE 0
                        END +
                        CASE
                            WHEN w.Mayo = 0 OR w.Mayo IS NULL THEN 1
                            ELSE 0
                        END +
                        CASE
                            WHEN w.Junio = 0 OR w.Junio IS NULL THEN 1
                            ELSE 0
                        END 
    
                    ) AS Total, 
                      ( SELECT top 1 Incidencia FROM vwLicenciasTrabajadores vw   WHERE vw.IdConvenioLaboralTrabajadorCategoria = a.IdConvenioLaboralTrabajadorCategoria   AND vw.ESTATUS= 'ACTIVA' order by FechaTerminoIncidencia desc) as Incidencia

                    FROM
                        Convenios_stConvenioLaboralTrabajadorCategoria a
			                    INNER JOIN Convenios_stConvenioLaboralTrabajador b ON a.IdConvenioLaboralTrabajador = b.IdConvenioLaboralTrabajador
			                    INNER JOIN Plazas_stDistribucionPlazaCategoria c ON a.IdDistribucionPlazaCategoria = c.IdDistribucionPlazaCategoria
			                    INNER JOIN Kardex_ctTrabajador d ON b.IdTrabajador = d.IdTrabajador
			                    INNER JOIN Kardex_ctDatosPersonales f ON d.IdKardex=f.IdKardex
			                    INNER JOIN Catalogos_ctEstructuraOrganica g ON g.IdEstructuraOrganica=a.IdEstructuraOrganica
			                    INNER JOIN Plazas_ctCategoria m ON  c.IdCategoria = m.IdCategoria
			                    INNER JOIN Convenios_stRelacionConvenioLaboral n ON n.IdRelacionConvenioLaboral=m.IdRelacionConvenioLaboral
			                    INNER JOIN Catalogos_ctConvenioLaboral p ON n.IdConvenioLaboral=p.IdConvenioLaboral
			                    INNER JOIN Catalogos_ctEstructuraOrganica q ON g.IdEstructuraOrganicaPadre=q.IdEstructuraOrganica
			                    INNER JOIN Catalogos_ctRelacionLaboral r ON r.IdRelacionLaboral=n.IdRelacionLaboral
			                    INNER JOIN Catalogos_ctModalidadEstudio s ON s.IdModalidadEstudio=g.IdModalidadEstudio
			

                    LEFT JOIN  (

					                    SELECT
						                    IdTrabajador,
						                    IdConvenioLaboralTrabajadorCategoria,
						                    --UbicacionFisica,
						                    Enero,
						                    Febrero,
						                    Marzo,
						                    Abril,
						                    Mayo,
						                    Junio,
						                    Total
					                    FROM FinalRow) w ON   a.IdConvenioLaboralTrabajadorCategoria= w.IdConvenioLaboralTrabajadorCategoria
						                       " + condicion + @"
						                       and a.IdConvenioLaboralTrabajadorCategoria in (SELECT IdConvenioLaboralTrabajadorCategoria FROM vwConveniosComisionesVigentesDeTrabajadores VV where
 
					                    ( (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  6 AND day(vv.FechaInicio) <= 30)  -- Fecha final del rango (ejemplo)
								                                                        and  (year(vv.FechaTermino) >= @year  and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
								                                                        and  (year(vv.FechaInicio) = @year  and month(vv.FechaInicio) <=  6 and day(vv.FechaInicio) <= 30) -- Asegura que t2 comience antes o durante el rango
								                                                        AND (year(vv.FechaTermino) > @year 
								                                                        OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) > 6) 
								                                                        OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) = 6 AND day(vv.FechaTermino) > 30))
					                      )  or ((vv.FechaTermino is null) or (year(vv.FechaTermino) = @year  and (month(vv.FechaTermino) > 6 or (month(vv.FechaTermino) = 6 and day(vv.FechaTermino) >= 30)) ))
					                      )
 
			                      group by

				                      b.IdTrabajador,a.IdConvenioLaboralTrabajadorCategoria, g.EstructuraOrganica
			                      ) as z
				                      where
						                     z.IdTrabajador not in(
							                    SELECT vv.IdTrabajador 
							                    FROM vwComisionesDeTrabajadores vv
							                      " + condicion2 + @"
							                      and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  6 and day(vv.FechaInicio) <= 30)  -- Fecha final del rango (ejemplo)
							                                                      and  (year(vv.FechaTermino) >= @year and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
							                                                      and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  6 and day(vv.FechaInicio) <= 30) -- Asegura que t2 comience antes o durante el rango
							                                                      AND (year(vv.FechaTermino) > @year 
							                                                      OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) > 6) 
							                                                      OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) = 6 AND day(vv.FechaTermino) > 30))
 
							                    )
                                    ";


                    // Same mapping and cast as the annual branches; rows come back with the six
                    // first-half month columns, Total, Incidencia and the assignment and person
                    // fields. The NOT IN exclusion here uses the same half-year start tests and
                    // requires the excluded commission to end after month 6 of @year, so a
                    // commission of the other relation that ends inside the first half does not
                    // remove the worker.
                    oDiasEconomicos = (List<IncidenciasDiasEconomicos>)query.connection.Query<IncidenciasDiasEconomicos>(BookBuscar, parametros);

                    // The rows are fully read at this point; the list assigned above is what the
                    // method returns, since the SEGUNDO test that follows cannot match when
                    // periodo is PRIMER.
                    query.Close();


                }
                else
                {

                    // Relation-filtered first-half text, identical to the previous one apart from
                    // r.RelacionLaboral = @relacionlaboral in the CTE. That test and the one in
                    // condicion both use the parameter, so a relation value matching no row of
                    // Catalogos_ctRelacionLaboral returns an empty list rather than an error.
                    // Worked Total: a worker whose highest assignment of that relation had
                    // incidents in months 2 and 5 of @year gets Febrero=1, Mayo=1, the other four
                    // first-half months 0, and Total 4 on that assignment's row.
                    BookBuscar = @"
                        WITH CTE AS (
                            SELECT
                                b.IdTrabajador,
                                a.IdConvenioLaboralTrabajadorCategoria,
                                --g.EstructuraOrganica AS UbicacionFisica,
                                MAX(COALESCE(w.Enero, 0)) AS Enero,
                                MAX(COALESCE(w.Febrero, 0)) AS Febrero,
                                MAX(COALESCE(w.Marzo, 0)) AS Marzo,
                                MAX(COALESCE(w.Abril, 0)) AS Abril,
                                MAX(COALESCE(w.Mayo, 0)) AS Mayo,
                                MAX(COALESCE(w.Junio, 0)) AS Junio
                            FROM
                                Convenios_stConvenioLaboralTrabajadorCategoria a
                            INNER JOIN
                                Convenios_stConvenioLaboralTrabajador b ON a.IdConvenioLaboralTrabajador = b.IdConvenioLaboralTrabajador
                            INNER JOIN
                                Plazas_stDistribucionPlazaCategoria c ON a.IdDistribucionPlazaCategoria = c.IdDistribucionPlazaCategoria
                            INNER JOIN
                                Kardex_ctTrabajador d ON b.IdTrabajador = d.IdTrabajador
                            INNER JOIN
                                Kardex_ctDatosPersonales f ON d.IdKardex = f.IdKardex
                            INNER JOIN
                                Catalogos_ctEstructuraOrganica g ON g.IdEstructuraOrganica = a.IdEstructuraOrganica
                            INNER JOIN
                                Plazas_ctCategoria m ON c.IdCategoria = m.IdCategoria
                            INNER JOIN
                                Convenios_stRelacionConvenioLaboral n ON n.IdRelacionConvenioLaboral = m.IdRelacionConvenioLaboral
                            INNER JOIN
                                Catalogos_ctConvenioLaboral p ON n.IdConvenioLaboral = p.IdConvenioLaboral
                            INNER JOIN
                                Catalogos_ctRelacionLaboral r ON r.IdRelacionLaboral = n.IdRelacionLaboral
                            LEFT JOIN (
                                SELECT
                                    IdConvenioLaboralTrabajadorCategoria,
                                    MAX(CASE WHEN Mes = 1 THEN 1 ELSE 0 END) AS Enero,
                                    MAX(CASE WHEN Mes = 2 THEN 1 ELSE 0 END) AS Febrero,
                                    MAX(CASE WHEN Mes = 3 THEN 1 ELSE 0 END) AS Marzo,
                                    MAX(CASE WHEN Mes = 4 THEN 1 ELSE 0 END) AS Abril,
                                    MAX(CASE WHEN Mes = 5 THEN 1 ELSE 0 END) AS Mayo,
                                    MAX(CASE WHEN Mes = 6 THEN 1 ELSE 0 END) AS Junio
                                FROM (
                                    SELECT
                                        j.IdConvenioLaboralTrabajadorCategoria,
                                        MONTH(j.FechaInicio) AS Mes,
                                        COUNT(*) AS Incidencias
                                    FROM
                                        IncidenciaPermiso_stIncidenciaTrabajador j
                                    INNER JOIN
                                        Catalogos_ctTipoIncidencia l ON j.IdTipoIncidencia = l.IdTipoIncidencia
                                    WHERE
                                        YEAR(j.FechaInicio) = @year
                                        AND j.IdConvenioLaboralTrabajadorCategoria IS NOT NULL
                                        AND (
                                            l.Incidencia LIKE '%RETARDO%'
                                            OR ( l.IdTipoIncidencia in (2,8,36,47) AND j.IdIncidenciaJustificacion = 0)
                                            OR j.IdIncidenciaJustificacion IN (33, 34)
                                        )
                                    GROUP BY
                                        j.IdConvenioLaboralTrabajadorCategoria,
                                        MONTH(j.FechaInicio)
                                ) AS Subquery
                                GROUP BY
                                    IdConvenioLaboralTrabajadorCategoria
                            ) AS w ON a.IdConvenioLaboralTrabajadorCategoria = w.IdConvenioLaboralTrabajadorCategoria
                            WHERE
                                r.RelacionLaboral = @relacionlaboral
                                AND p.ConvenioLaboral IN ('BASE', 'DEFINITIVO SPD')
                                --AND b.IdTrabajador in (298)
                                AND (YEAR(a.FechaInicio) = @year OR YEAR(a.FechaTermino) = @year)
                            GROUP BY
                                b.IdTrabajador,
                                a.IdConvenioLaboralTrabajadorCategoria
                                --g.EstructuraOrganica
                        ),
                        MaxCategory AS (
                            SELECT
                                IdTrabajador,
                                MAX(IdConvenioLaboralTrabajadorCategoria) AS MaxIdConvenioLaboralTrabajadorCategoria
                                --UbicacionFisica
                            FROM CTE
                            GROUP BY
                                IdTrabajador
                                --UbicacionFisica
                        ),
                        SumMonths AS (
                            SELECT
                                IdTrabajador,
                                SUM(Enero) AS SumaEnero,
                                SUM(Febrero) AS SumaFebrero,
                                SUM(Marzo) AS SumaMarzo,
                                SUM(Abril) AS SumaAbril,
                                SUM(Mayo) AS SumaMayo,
                                SUM(Junio) AS SumaJunio
                            FROM CTE
                            GROUP BY IdTrabajador
                        ),
                        FinalRow AS (
                            SELECT
                                mc.IdTrabajador,
                                mc.MaxIdConvenioLaboralTrabajadorCategoria AS IdConvenioLaboralTrabajadorCategoria,
                                --mc.UbicacionFisica,
                                CASE WHEN sm.SumaEnero > 0 THEN 1 ELSE 0 END AS Enero,
                                CASE WHEN sm.SumaFebrero > 0 THEN 1 ELSE 0 END AS Febrero,
                                CASE WHEN sm.SumaMarzo > 0 THEN 1 ELSE 0 END AS Marzo,
                                CASE WHEN sm.SumaAbril > 0 THEN 1 ELSE 0 END AS Abril,
                                CASE WHEN sm.SumaMayo > 0 THEN 1 ELSE 0 END AS Mayo,
                                CASE WHEN sm.SumaJunio > 0 THEN 1 ELSE 0 END AS Junio,
                                (CASE WHEN sm.SumaEnero = 0 THEN 1 ELSE 0 END +
                                 CASE WHEN sm.SumaFebrero = 0 THEN 1 ELSE 0 END +
                                 CASE WHEN sm.SumaMarzo = 0 THEN 1 ELSE 0 END +
                                 CASE WHEN sm.SumaAbril = 0 THEN 1 ELSE 0 END +
                                 CASE WHEN sm.SumaMayo = 0 THEN 1 ELSE 0 END +
                                 CASE WHEN sm.SumaJunio = 0 THEN 1 ELSE 0 END) AS Total
                            FROM MaxCategory mc
                            JOIN SumMonths sm ON mc.IdTrabajador = sm.IdTrabajador
                        )
                        SELECT * FROM (
                            SELECT
                            b.IdTrabajador,
		                        a.IdConvenioLaboralTrabajadorCategoria,
		                         max (s.IdModalidadEstudio) as IdModalidadEstudio,
                            MAX(p.ConvenioLaboral) AS ConvenioLaboral,
                            MAX(f.Nombre) AS Nombre,
                            MAX(f.ApellidoPaterno) AS ApellidoPaterno,
                            MAX(f.ApellidoMaterno) AS ApellidoMaterno,
                            MAX(f.Sexo) AS Sexo,
                            (g.EstructuraOrganica) as UbicacionFisica,
                            MAX(g.IdEstructuraOrganica) AS IdEstructuraOrganicaFisica,
                            MAX(g.IdEstructuraOrganicaPadre) AS IdEstructuraOrganicaPadre,
                            MAX(q.EstructuraOrganica) AS PerteneceA,
                            MAX(r.RelacionLaboral) AS RelacionLaboral,
                            MAX(w.Enero) AS Enero,
                            MAX(w.Febrero) AS Febrero,
                            MAX(w.Marzo) AS Marzo,
                            MAX(w.Abril) AS Abril,
                            MAX(w.Mayo) AS Mayo,
                            MAX(w.Junio) AS Junio,
 
                            -- Contar los ceros total
                            SUM(
                            CASE
                                WHEN w.Enero = 0 OR w.Enero IS NULL THEN 1
                                ELSE 0
                            END +
                            CASE
                                WHEN w.Febrero = 0 OR w.Febrero IS NULL THEN 1
                                ELSE 0
                            END +
                            CASE
                                WHEN w.Marzo = 0 OR w.Marzo IS NULL THEN 1
                                ELSE 0
                            END +
                            CASE
                                WHEN w.Abril = 0 OR w.Abril IS NULL THEN 1
                                ELSE 0
                            END +
                            CASE
                                WHEN w.Mayo = 0 OR w.Mayo IS NULL THEN 1
                                ELSE 0
                            END +
                            CASE
                                WHEN w.Junio = 0 OR w.Junio IS NULL THEN 1
                                ELSE 0
                            END 
    
                        ) AS Total, 
                          ( SELECT top 1 Incidencia FROM vwLicenciasTrabajadores vw   WHERE vw.IdConvenioLaboralTrabajadorCategoria = a.IdConvenioLaboralTrabajadorCategoria   AND vw.ESTATUS= 'ACTIVA' order by FechaTerminoIncidencia desc) as Incidencia

                        FROM
                            Convenios_stConvenioLaboralTrabajadorCategoria a
		                        INNER JOIN Convenios_stConvenioLaboralTrabajador b ON a.IdConvenioLaboralTrabajador = b.IdConvenioLaboralTrabajador
		                        INNER JOIN Plazas_stDistribucionPlazaCategoria c ON a.IdDistribucionPlazaCategoria = c.IdDistribucionPlazaCategoria
		                        INNER JOIN Kardex_ctTrabajador d ON b.IdTrabajador = d.IdTrabajador
		                        INNER JOIN Kardex_ctDatosPersonales f ON d.IdKardex=f.IdKardex
		                        INNER JOIN Catalogos_ctEstructuraOrganica g ON g.IdEstructuraOrganica=a.IdEstructuraOrganica
		                        INNER JOIN Plazas_ctCategoria m ON  c.IdCategoria = m.IdCategoria
		                        INNER JOIN Convenios_stRelacionConvenioLaboral n ON n.IdRelacionConvenioLaboral=m.IdRelacionConvenioLaboral
		                        INNER JOIN Catalogos_ctConvenioLaboral p ON n.IdConvenioLaboral=p.IdConvenioLaboral
		                        INNER JOIN Catalogos_ctEstructuraOrganica q ON g.IdEstructuraOrganicaPadre=q.IdEstructuraOrganica
		                        INNER JOIN Catalogos_ctRelacionLaboral r ON r.IdRelacionLaboral=n.IdRelacionLaboral
		                        INNER JOIN Catalogos_ctModalidadEstudio s ON s.IdModalidadEstudio=g.IdModalidadEstudio
		

                        LEFT JOIN  (

					                        SELECT
						                        IdTrabajador,
						                        IdConvenioLaboralTrabajadorCategoria,
						                        --UbicacionFisica,
						                        Enero,
						                        Febrero,
						                        Marzo,
						                        Abril,
						                        Mayo,
						                        Junio,
						                        Total
					                        FROM FinalRow) w ON   a.IdConvenioLaboralTrabajadorCategoria= w.IdConvenioLaboralTrabajadorCategoria
								                           " + condicion + @"
								                           and a.IdConvenioLaboralTrabajadorCategoria in (SELECT IdConvenioLaboralTrabajadorCategoria FROM vwConveniosComisionesVigentesDeTrabajadores VV where
 
						                        ( (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  6 AND day(vv.FechaInicio) <= 30)  -- Fecha final del rango (ejemplo)
									                                                        and  (year(vv.FechaTermino) >= @year  and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
									                                                        and  (year(vv.FechaInicio) = @year  and month(vv.FechaInicio) <=  6 and day(vv.FechaInicio) <= 30) -- Asegura que t2 comience antes o durante el rango
									                                                        AND (year(vv.FechaTermino) > @year 
									                                                        OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) > 6) 
									                                                        OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) = 6 AND day(vv.FechaTermino) > 30))
						                          )  or ((vv.FechaTermino is null) or (year(vv.FechaTermino) = @year  and (month(vv.FechaTermino) > 6 or (month(vv.FechaTermino) = 6 and day(vv.FechaTermino) >= 30)) ))
						                          )
 
			                          group by

				                          b.IdTrabajador,a.IdConvenioLaboralTrabajadorCategoria, g.EstructuraOrganica
			                          ) as z
				                          where
						                         z.IdTrabajador not in(
							                        SELECT vv.IdTrabajador 
							                        FROM vwComisionesDeTrabajadores vv
							                          " + condicion2 + @"
							                          and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  6 and day(vv.FechaInicio) <= 30)  -- Fecha final del rango (ejemplo)
							                                                          and  (year(vv.FechaTermino) >= @year and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
							                                                          and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  6 and day(vv.FechaInicio) <= 30) -- Asegura que t2 comience antes o durante el rango
							                                                          AND (year(vv.FechaTermino) > @year 
							                                                          OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) > 6) 
							                                                          OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) = 6 AND day(vv.FechaTermino) > 30))
 
							                        )
                                                            ";

                    // Dapper maps columns to members by name. IdEstructuraOrganicaFisica,
                    // PerteneceA, UbicacionFisica, Total and Incidencia are aliases made in the
                    // SQL, so the receiving members must carry exactly those names; a column with
                    // no matching member is skipped without error, so renaming an alias here
                    // silently leaves the member unset instead of failing.
                    oDiasEconomicos = (List<IncidenciasDiasEconomicos>)query.connection.Query<IncidenciasDiasEconomicos>(BookBuscar, parametros);

                    // Closes the DapperQuery after the buffered read for the relation-filtered
                    // first half; the returned list does not depend on the query object, so it
                    // stays usable after this call.
                    query.Close();


                }

            }


            // Second half, taken only for periodo exactly SEGUNDO. Flags, FinalRow and the
            // selected columns cover Julio through Diciembre, so Enero through Junio are absent
            // from the rows and Total counts at most six months per joined row. Unlike the PRIMER
            // block, the validity and exclusion date filters here are the same year-wide ones as
            // the annual query, so for the same inputs the set of assignment rows matches the
            // ANUAL report and only the month columns and Total differ.
            if (year != null && periodo == "SEGUNDO")
            {

                // Same choice as the other periods: the modalidad clause is always true, and an
                // empty relacionlaboral selects the text whose CTE has no relation test. The lines
                // starting with -- inside the text are SQL comments and take no part in the query.
                if (relacionlaboral == "" && (modalidad == "" || modalidad != ""))
                {

                    // Incident months 7 to 12 of @year are pivoted into the Julio to Diciembre
                    // flags. An incident in months 1 to 6 still yields a row in the month
                    // subquery, but every flag for it is 0, so it cannot mark any month here. The
                    // outer query recomputes Total from w's flags, counting NULL as a month
                    // without incident for assignments that are not the worker's highest id.
                    // Example: incidents only in months 8 and 11 give Agosto=1, Noviembre=1 and
                    // Total 4 on the highest assignment's row.
                    BookBuscar = @"
                                                          WITH CTE AS (
                        SELECT
                            b.IdTrabajador,
                            a.IdConvenioLaboralTrabajadorCategoria,
                            --g.EstructuraOrganica AS UbicacionFisica,
                             MAX(COALESCE(w.Julio, 0)) AS Julio,
                            MAX(COALESCE(w.Agosto, 0)) AS Agosto,
		                     MAX(COALESCE(w.Septiembre, 0)) AS Septiembre,
                            MAX(COALESCE(w.Octubre, 0)) AS Octubre,
		                     MAX(COALESCE(w.Noviembre, 0)) AS Noviembre,
                            MAX(COALESCE(w.Diciembre, 0)) AS Diciembre
                        FROM
                            Convenios_stConvenioLaboralTrabajadorCategoria a
                        INNER JOIN
                            Convenios_stConvenioLaboralTrabajador b ON a.IdConvenioLaboralTrabajador = b.IdConvenioLaboralTrabajador
                        INNER JOIN
                            Plazas_stDistribucionPlazaCategoria c ON a.IdDistribucionPlazaCategoria = c.IdDistribucionPlazaCategoria
                        INNER JOIN
                            Kardex_ctTrabajador d ON b.IdTrabajador = d.IdTrabajador
                        INNER JOIN
                            Kardex_ctDatosPersonales f ON d.IdKardex = f.IdKardex
                        INNER JOIN
                            Catalogos_ctEstructuraOrganica g ON g.IdEstructuraOrganica = a.IdEstructuraOrganica
                        INNER JOIN
                            Plazas_ctCategoria m ON c.IdCategoria = m.IdCategoria
                        INNER JOIN
                            Convenios_stRelacionConvenioLaboral n ON n.IdRelacionConvenioLaboral = m.IdRelacionConvenioLaboral
                        INNER JOIN
                            Catalogos_ctConvenioLaboral p ON n.IdConvenioLaboral = p.IdConvenioLaboral
                        INNER JOIN
                            Catalogos_ctRelacionLaboral r ON r.IdRelacionLaboral = n.IdRelacionLaboral
                        LEFT JOIN (
                            SELECT
                                IdConvenioLaboralTrabajadorCategoria,
                                MAX(CASE WHEN Mes = 7 THEN 1 ELSE 0 END) AS Julio,
                                MAX(CASE WHEN Mes = 8 THEN 1 ELSE 0 END) AS Agosto,
			                    MAX(CASE WHEN Mes = 9 THEN 1 ELSE 0 END) AS Septiembre,
                                MAX(CASE WHEN Mes = 10 THEN 1 ELSE 0 END) AS Octubre,
			                    MAX(CASE WHEN Mes = 11 THEN 1 ELSE 0 END) AS Noviembre,
                                MAX(CASE WHEN Mes = 12 THEN 1 ELSE 0 END) AS Diciembre
                            FROM (
                                SELECT
                                    j.IdConvenioLaboralTrabajadorCategoria,
                                    MONTH(j.FechaInicio) AS Mes,
                                    COUNT(*) AS Incidencias
                                FROM
                                    IncidenciaPermiso_stIncidenciaTrabajador j
                                INNER JOIN
                                    Catalogos_ctTipoIncidencia l ON j.IdTipoIncidencia = l.IdTipoIncidencia
                                WHERE
                                    YEAR(j.FechaInicio) = @year
                                    AND j.IdConvenioLaboralTrabajadorCategoria IS NOT NULL
                                    AND (
                                        l.Incidencia LIKE '%RETARDO%'
                                        OR ( l.IdTipoIncidencia in (2,8,36,47) AND j.IdIncidenciaJustificacion = 0)
                                        OR j.IdIncidenciaJustificacion IN (33, 34)
                                    )
                                GROUP BY
                                    j.IdConvenioLaboralTrabajadorCategoria,
                                    MONTH(j.FechaInicio)
                            ) AS Subquery
                            GROUP BY
                                IdConvenioLaboralTrabajadorCategoria
                        ) AS w ON a.IdConvenioLaboralTrabajadorCategoria = w.IdConvenioLaboralTrabajadorCategoria
                        WHERE
                            --r.RelacionLaboral = @relacionlaboral
                            --AND 
                            p.ConvenioLaboral IN ('BASE', 'DEFINITIVO SPD')
                            --AND b.IdTrabajador in (298)
                            AND (YEAR(a.FechaInicio) = @year OR YEAR(a.FechaTermino) = @year)
                        GROUP BY
                            b.IdTrabajador,
                            a.IdConvenioLaboralTrabajadorCategoria
                            --g.EstructuraOrganica
                    ),
                    MaxCategory AS (
                        SELECT
                            IdTrabajador,
                            MAX(IdConvenioLaboralTrabajadorCategoria) AS MaxIdConvenioLaboralTrabajadorCategoria
                            --UbicacionFisica
                        FROM CTE
                        GROUP BY
                            IdTrabajador
                            --UbicacionFisica
                    ),
                    SumMonths AS (
                        SELECT
                            IdTrabajador,
                           SUM(Julio) AS SumaJulio,
		                    SUM(Agosto) AS SumaAgosto,
		                    SUM(Septiembre) AS SumaSeptiembre,
		                    SUM(Octubre) AS SumaOctubre,
		                    SUM(Noviembre) AS SumaNoviembre,
		                    SUM(Diciembre) AS SumaDiciembre
                        FROM CTE
                        GROUP BY IdTrabajador
                    ),
                    FinalRow AS (
                        SELECT
                            mc.IdTrabajador,
                            mc.MaxIdConvenioLaboralTrabajadorCategoria AS IdConvenioLaboralTrabajadorCategoria,
                            --mc.UbicacionFisica,
        
		                    CASE WHEN sm.SumaJulio > 0 THEN 1 ELSE 0 END AS Julio,
                            CASE WHEN sm.SumaAgosto > 0 THEN 1 ELSE 0 END AS Agosto,
		                    CASE WHEN sm.SumaSeptiembre > 0 THEN 1 ELSE 0 END AS Septiembre,
                            CASE WHEN sm.SumaOctubre > 0 THEN 1 ELSE 0 END AS Octubre,
		                    CASE WHEN sm.SumaNoviembre > 0 THEN 1 ELSE 0 END AS Noviembre,
                            CASE WHEN sm.SumaDiciembre > 0 THEN 1 ELSE 0 END AS Diciembre,
                            (CASE WHEN sm.SumaJulio = 0 THEN 1 ELSE 0 END +
		                     CASE WHEN sm.SumaAgosto = 0 THEN 1 ELSE 0 END +
		                     CASE WHEN sm.SumaSeptiembre = 0 THEN 1 ELSE 0 END +
		                     CASE WHEN sm.SumaOctubre = 0 THEN 1 ELSE 0 END +
		                     CASE WHEN sm.SumaNoviembre = 0 THEN 1 ELSE 0 END +
		                     CASE WHEN sm.SumaDiciembre = 0 THEN 1 ELSE 0 END) AS Total
                        FROM MaxCategory mc
                        JOIN SumMonths sm ON mc.IdTrabajador = sm.IdTrabajador
                    )
                    SELECT * FROM (
                        SELECT
                        b.IdTrabajador,
		                    a.IdConvenioLaboralTrabajadorCategoria,
		                     max (s.IdModalidadEstudio) as IdModalidadEstudio,
                        MAX(p.ConvenioLaboral) AS ConvenioLaboral,
                        MAX(f.Nombre) AS Nombre,
                        MAX(f.ApellidoPaterno) AS ApellidoPaterno,
                        MAX(f.ApellidoMaterno) AS ApellidoMaterno,
                        MAX(f.Sexo) AS Sexo,
                        (g.EstructuraOrganica) as UbicacionFisica,
                        MAX(g.IdEstructuraOrganica) AS IdEstructuraOrganicaFisica,
                        MAX(g.IdEstructuraOrganicaPadre) AS IdEstructuraOrganicaPadre,
                        MAX(q.EstructuraOrganica) AS PerteneceA,
                        MAX(r.RelacionLaboral) AS RelacionLaboral,
                       MAX(w.Julio) AS Julio,
                        MAX(w.Agosto) AS Agosto,
	                    MAX(w.Septiembre) AS Septiembre,
                        MAX(w.Octubre) AS Octubre,
	                    MAX(w.Noviembre) AS Noviembre,
                        MAX(w.Diciembre) AS Diciembre,
 
                        -- Contar los ceros total
                        SUM(
	                     CASE
                            WHEN w.Julio = 0 OR w.Julio IS NULL THEN 1
                            ELSE 0
                        END +
                        CASE
                            WHEN w.Agosto = 0 OR w.Agosto IS NULL THEN 1
                            ELSE 0
                        END +
	                     CASE
                            WHEN w.Septiembre = 0 OR w.Septiembre IS NULL THEN 1
                            ELSE 0
                        END +
                        CASE
                            WHEN w.Octubre = 0 OR w.Octubre IS NULL THEN 1
                            ELSE 0
                        END +
	                     CASE
                            WHEN w.Noviembre = 0 OR w.Noviembre IS NULL THEN 1
                            ELSE 0
                        END +
                        CASE
                            WHEN w.Diciembre = 0 OR w.Diciembre IS NULL THEN 1
                            ELSE 0
                        END
     
    
                    ) AS Total, 
                      ( SELECT top 1 Incidencia FROM vwLicenciasTrabajadores vw   WHERE vw.IdConvenioLaboralTrabajadorCategoria = a.IdConvenioLaboralTrabajadorCategoria   AND vw.ESTATUS= 'ACTIVA' order by FechaTerminoIncidencia desc) as Incidencia

                    FROM
                        Convenios_stConvenioLaboralTrabajadorCategoria a
			                    INNER JOIN Convenios_stConvenioLaboralTrabajador b ON a.IdConvenioLaboralTrabajador = b.IdConvenioLaboralTrabajador
			                    INNER JOIN Plazas_stDistribucionPlazaCategoria c ON a.IdDistribucionPlazaCategoria = c.IdDistribucionPlazaCategoria
			                    INNER JOIN Kardex_ctTrabajador d ON b.IdTrabajador = d.IdTrabajador
			                    INNER JOIN Kardex_ctDatosPersonales f ON d.IdKardex=f.IdKardex
			                    INNER JOIN Catalogos_ctEstructuraOrganica g ON g.IdEstructuraOrganica=a.IdEstructuraOrganica
			                    INNER JOIN Plazas_ctCategoria m ON  c.IdCategoria = m.IdCategoria
			                    INNER JOIN Convenios_stRelacionConvenioLaboral n ON n.IdRelacionConvenioLaboral=m.IdRelacionConvenioLaboral
			                    INNER JOIN Catalogos_ctConvenioLaboral p ON n.IdConvenioLaboral=p.IdConvenioLaboral
			                    INNER JOIN Catalogos_ctEstructuraOrganica q ON g.IdEstructuraOrganicaPadre=q.IdEstructuraOrganica
			                    INNER JOIN Catalogos_ctRelacionLaboral r ON r.IdRelacionLaboral=n.IdRelacionLaboral
			                    INNER JOIN Catalogos_ctModalidadEstudio s ON s.IdModalidadEstudio=g.IdModalidadEstudio
			

                    LEFT JOIN  (

					                    SELECT
						                    IdTrabajador,
						                    IdConvenioLaboralTrabajadorCategoria,
						                    --UbicacionFisica,
			                                Julio,
						                    Agosto,
						                    Septiembre,
						                    Octubre,
						                    Noviembre,
						                    Diciembre,
						                    Total
					                    FROM FinalRow) w ON   a.IdConvenioLaboralTrabajadorCategoria= w.IdConvenioLaboralTrabajadorCategoria
						                         " + condicion + @"
						                     and a.IdConvenioLaboralTrabajadorCategoria in (SELECT IdConvenioLaboralTrabajadorCategoria FROM vwConveniosComisionesVigentesDeTrabajadores VV where
	   
						                     ( (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 AND day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
									                                                        and  (year(vv.FechaTermino) >= @year  and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
									                                                        and  (year(vv.FechaInicio) = @year  and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
									                                                        AND (year(vv.FechaTermino) > @year 
									                                                        OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) > 12) 
									                                                        OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
						                       )  or ((vv.FechaTermino is null) or (year(vv.FechaTermino) = @year  and month(vv.FechaTermino) >= 12 and day(vv.FechaTermino) >= 31 ))
						                       )
               
				                     group by

					                     b.IdTrabajador,a.IdConvenioLaboralTrabajadorCategoria, g.EstructuraOrganica
				                     ) as z
					                     where
						                      z.IdTrabajador not in(
							                     SELECT vv.IdTrabajador 
							                     FROM vwComisionesDeTrabajadores vv
							                       " + condicion2 + @"
							                       and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
							                                                       and  (year(vv.FechaTermino) >= @year and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
							                                                       and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
							                                                       AND (year(vv.FechaTermino) > @year 
							                                                       OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) > 12) 
							                                                       OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
						
							                     )

                                        ";


                    // Executes the empty-relation second-half text with the same four parameters.
                    // @relacionlaboral is sent, but this text uses it only where condicion does,
                    // which is never the case when relacionlaboral is empty. The result replaces
                    // the empty list created at the start.
                    oDiasEconomicos = (List<IncidenciasDiasEconomicos>)query.connection.Query<IncidenciasDiasEconomicos>(BookBuscar, parametros);

                    // Releases the query object for this branch; as in the other branches the rows
                    // were already read into the list before this call.
                    query.Close();



                }
                else
                {

                    // Relation-filtered second-half text: the CTE adds r.RelacionLaboral =
                    // @relacionlaboral, so only assignments of that relation feed MaxCategory and
                    // SumMonths. A worker whose highest assignment overall belongs to another
                    // relation therefore gets the flags on their highest assignment of the
                    // requested relation instead. The outer select lists the assignments allowed
                    // by condicion, which tests the same relation, and still drops workers with a
                    // commission under the opposite relation through condicion2.
                    BookBuscar = @"
                                            WITH CTE AS (
                        SELECT
                            b.IdTrabajador,
                            a.IdConvenioLaboralTrabajadorCategoria,
                            --g.EstructuraOrganica AS UbicacionFisica,
                             MAX(COALESCE(w.Julio, 0)) AS Julio,
                            MAX(COALESCE(w.Agosto, 0)) AS Agosto,
		                     MAX(COALESCE(w.Septiembre, 0)) AS Septiembre,
                            MAX(COALESCE(w.Octubre, 0)) AS Octubre,
		                     MAX(COALESCE(w.Noviembre, 0)) AS Noviembre,
                            MAX(COALESCE(w.Diciembre, 0)) AS Diciembre
                        FROM
                            Convenios_stConvenioLaboralTrabajadorCategoria a
                        INNER JOIN
                            Convenios_stConvenioLaboralTrabajador b ON a.IdConvenioLaboralTrabajador = b.IdConvenioLaboralTrabajador
                        INNER JOIN
                            Plazas_stDistribucionPlazaCategoria c ON a.IdDistribucionPlazaCategoria = c.IdDistribucionPlazaCategoria
                        INNER JOIN
                            Kardex_ctTrabajador d ON b.IdTrabajador = d.IdTrabajador
                        INNER JOIN
                            Kardex_ctDatosPersonales f ON d.IdKardex = f.IdKardex
                        INNER JOIN
                            Catalogos_ctEstructuraOrganica g ON g.IdEstructuraOrganica = a.IdEstructuraOrganica
                        INNER JOIN
                            Plazas_ctCategoria m ON c.IdCategoria = m.IdCategoria
                        INNER JOIN
                            Convenios_stRelacionConvenioLaboral n ON n.IdRelacionConvenioLaboral = m.IdRelacionConvenioLaboral
                        INNER JOIN
                            Catalogos_ctConvenioLaboral p ON n.IdConvenioLaboral = p.IdConvenioLaboral
                        INNER JOIN
                            Catalogos_ctRelacionLaboral r ON r.IdRelacionLaboral = n.IdRelacionLaboral
                        LEFT JOIN (
                            SELECT
                                IdConvenioLaboralTrabajadorCategoria,
                                MAX(CASE WHEN Mes = 7 THEN 1 ELSE 0 END) AS Julio,
                                MAX(CASE WHEN Mes = 8 THEN 1 ELSE 0 END) AS Agosto,
			                    MAX(CASE WHEN Mes = 9 THEN 1 ELSE 0 END) AS Septiembre,
                                MAX(CASE WHEN Mes = 10 THEN 1 ELSE 0 END) AS Octubre,
			                    MAX(CASE WHEN Mes = 11 THEN 1 ELSE 0 END) AS Noviembre,
                                MAX(CASE WHEN Mes = 12 THEN 1 ELSE 0 END) AS Diciembre
                            FROM (
                                SELECT
                                    j.IdConvenioLaboralTrabajadorCategoria,
                                    MONTH(j.FechaInicio) AS Mes,
                                    COUNT(*) AS Incidencias
                                FROM
                                    IncidenciaPermiso_stIncidenciaTrabajador j
                                INNER JOIN
                                    Catalogos_ctTipoIncidencia l ON j.IdTipoIncidencia = l.IdTipoIncidencia
                                WHERE
                                    YEAR(j.FechaInicio) = @year
                                    AND j.IdConvenioLaboralTrabajadorCategoria IS NOT NULL
                                    AND (
                                        l.Incidencia LIKE '%RETARDO%'
                                        OR ( l.IdTipoIncidencia in (2,8,36,47) AND j.IdIncidenciaJustificacion = 0)
                                        OR j.IdIncidenciaJustificacion IN (33, 34)
                                    )
                                GROUP BY
                                    j.IdConvenioLaboralTrabajadorCategoria,
                                    MONTH(j.FechaInicio)
                            ) AS Subquery
                            GROUP BY
                                IdConvenioLaboralTrabajadorCategoria
                        ) AS w ON a.IdConvenioLaboralTrabajadorCategoria = w.IdConvenioLaboralTrabajadorCategoria
                        WHERE
                            r.RelacionLaboral = @relacionlaboral
                            AND p.ConvenioLaboral IN ('BASE', 'DEFINITIVO SPD')
                            --AND b.IdTrabajador in (298)
                            AND (YEAR(a.FechaInicio) = @year OR YEAR(a.FechaTermino) = @year)
                        GROUP BY
                            b.IdTrabajador,
                            a.IdConvenioLaboralTrabajadorCategoria
                            --g.EstructuraOrganica
                    ),
                    MaxCategory AS (
                        SELECT
                            IdTrabajador,
                            MAX(IdConvenioLaboralTrabajadorCategoria) AS MaxIdConvenioLaboralTrabajadorCategoria
                            --UbicacionFisica
                        FROM CTE
                        GROUP BY
                            IdTrabajador
                            --UbicacionFisica
                    ),
                    SumMonths AS (
                        SELECT
                            IdTrabajador,
                           SUM(Julio) AS SumaJulio,
		                    SUM(Agosto) AS SumaAgosto,
		                    SUM(Septiembre) AS SumaSeptiembre,
		                    SUM(Octubre) AS SumaOctubre,
		                    SUM(Noviembre) AS SumaNoviembre,
		                    SUM(Diciembre) AS SumaDiciembre
                        FROM CTE
                        GROUP BY IdTrabajador
                    ),
                    FinalRow AS (
                        SELECT
                            mc.IdTrabajador,
                            mc.MaxIdConvenioLaboralTrabajadorCategoria AS IdConvenioLaboralTrabajadorCategoria,
                            --mc.UbicacionFisica,
        
		                    CASE WHEN sm.SumaJulio > 0 THEN 1 ELSE 0 END AS Julio,
                            CASE WHEN sm.SumaAgosto > 0 THEN 1 ELSE 0 END AS Agosto,
		                    CASE WHEN sm.SumaSeptiembre > 0 THEN 1 ELSE 0 END AS Septiembre,
                            CASE WHEN sm.SumaOctubre > 0 THEN 1 ELSE 0 END AS Octubre,
		                    CASE WHEN sm.SumaNoviembre > 0 THEN 1 ELSE 0 END AS Noviembre,
                            CASE WHEN sm.SumaDiciembre > 0 THEN 1 ELSE 0 END AS Diciembre,
                            (CASE WHEN sm.SumaJulio = 0 THEN 1 ELSE 0 END +
		                     CASE WHEN sm.SumaAgosto = 0 THEN 1 ELSE 0 END +
		                     CASE WHEN sm.SumaSeptiembre = 0 THEN 1 ELSE 0 END +
		                     CASE WHEN sm.SumaOctubre = 0 THEN 1 ELSE 0 END +
		                     CASE WHEN sm.SumaNoviembre = 0 THEN 1 ELSE 0 END +
		                     CASE WHEN sm.SumaDiciembre = 0 THEN 1 ELSE 0 END) AS Total
                        FROM MaxCategory mc
                        JOIN SumMonths sm ON mc.IdTrabajador = sm.IdTrabajador
                    )
                    SELECT * FROM (
                        SELECT
                        b.IdTrabajador,
		                    a.IdConvenioLaboralTrabajadorCategoria,
		                     max (s.IdModalidadEstudio) as IdModalidadEstudio,
                        MAX(p.ConvenioLaboral) AS ConvenioLaboral,
                        MAX(f.Nombre) AS Nombre,
                        MAX(f.ApellidoPaterno) AS ApellidoPaterno,
                        MAX(f.ApellidoMaterno) AS ApellidoMaterno,
                        MAX(f.Sexo) AS Sexo,
                        (g.EstructuraOrganica) as UbicacionFisica,
                        MAX(g.IdEstructuraOrganica) AS IdEstructuraOrganicaFisica,
                        MAX(g.IdEstructuraOrganicaPadre) AS IdEstructuraOrganicaPadre,
                        MAX(q.EstructuraOrganica) AS PerteneceA,
                        MAX(r.RelacionLaboral) AS RelacionLaboral,
                       MAX(w.Julio) AS Julio,
                        MAX(w.Agosto) AS Agosto,
	                    MAX(w.Septiembre) AS Septiembre,
                        MAX(w.Octubre) AS Octubre,
	                    MAX(w.Noviembre) AS Noviembre,
                        MAX(w.Diciembre) AS Diciembre,
 
                        -- Contar los ceros total
                        SUM(
	                     CASE
                            WHEN w.Julio = 0 OR w.Julio IS NULL THEN 1
                            ELSE 0
                        END +
                        CASE
                            WHEN w.Agosto = 0 OR w.Agosto IS NULL THEN 1
                            ELSE 0
                        END +
	                     CASE
                            WHEN w.Septiembre = 0 OR w.Septiembre IS NULL THEN 1
                            ELSE 0
                        END +
                        CASE
                            WHEN w.Octubre = 0 OR w.Octubre IS NULL THEN 1
                            ELSE 0
                        END +
	                     CASE
                            WHEN w.Noviembre = 0 OR w.Noviembre IS NULL THEN 1
                            ELSE 0
                        END +
                        CASE
                            WHEN w.Diciembre = 0 OR w.Diciembre IS NULL THEN 1
                            ELSE 0
                        END
     
    
                    ) AS Total, 
                      ( SELECT top 1 Incidencia FROM vwLicenciasTrabajadores vw   WHERE vw.IdConvenioLaboralTrabajadorCategoria = a.IdConvenioLaboralTrabajadorCategoria   AND vw.ESTATUS= 'ACTIVA' order by FechaTerminoIncidencia desc) as Incidencia

                    FROM
                        Convenios_stConvenioLaboralTrabajadorCategoria a
			                    INNER JOIN Convenios_stConvenioLaboralTrabajador b ON a.IdConvenioLaboralTrabajador = b.IdConvenioLaboralTrabajador
			                    INNER JOIN Plazas_stDistribucionPlazaCategoria c ON a.IdDistribucionPlazaCategoria = c.IdDistribucionPlazaCategoria
			                    INNER JOIN Kardex_ctTrabajador d ON b.IdTrabajador = d.IdTrabajador
			                    INNER JOIN Kardex_ctDatosPersonales f ON d.IdKardex=f.IdKardex
			                    INNER JOIN Catalogos_ctEstructuraOrganica g ON g.IdEstructuraOrganica=a.IdEstructuraOrganica
			                    INNER JOIN Plazas_ctCategoria m ON  c.IdCategoria = m.IdCategoria
			                    INNER JOIN Convenios_stRelacionConvenioLaboral n ON n.IdRelacionConvenioLaboral=m.IdRelacionConvenioLaboral
			                    INNER JOIN Catalogos_ctConvenioLaboral p ON n.IdConvenioLaboral=p.IdConvenioLaboral
			                    INNER JOIN Catalogos_ctEstructuraOrganica q ON g.IdEstructuraOrganicaPadre=q.IdEstructuraOrganica
			                    INNER JOIN Catalogos_ctRelacionLaboral r ON r.IdRelacionLaboral=n.IdRelacionLaboral
			                    INNER JOIN Catalogos_ctModalidadEstudio s ON s.IdModalidadEstudio=g.IdModalidadEstudio
			

                    LEFT JOIN  (

					                    SELECT
						                    IdTrabajador,
						                    IdConvenioLaboralTrabajadorCategoria,
						                    --UbicacionFisica,
			                                Julio,
						                    Agosto,
						                    Septiembre,
						                    Octubre,
						                    Noviembre,
						                    Diciembre,
						                    Total
					                    FROM FinalRow) w ON   a.IdConvenioLaboralTrabajadorCategoria= w.IdConvenioLaboralTrabajadorCategoria
						                         " + condicion + @"
						                     and a.IdConvenioLaboralTrabajadorCategoria in (SELECT IdConvenioLaboralTrabajadorCategoria FROM vwConveniosComisionesVigentesDeTrabajadores VV where
	   
						                     ( (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 AND day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
									                                                        and  (year(vv.FechaTermino) >= @year  and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
									                                                        and  (year(vv.FechaInicio) = @year  and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
									                                                        AND (year(vv.FechaTermino) > @year 
									                                                        OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) > 12) 
									                                                        OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
						                       )  or ((vv.FechaTermino is null) or (year(vv.FechaTermino) = @year  and month(vv.FechaTermino) >= 12 and day(vv.FechaTermino) >= 31 ))
						                       )
               
				                     group by

					                     b.IdTrabajador,a.IdConvenioLaboralTrabajadorCategoria, g.EstructuraOrganica
				                     ) as z
					                     where
						                      z.IdTrabajador not in(
							                     SELECT vv.IdTrabajador 
							                     FROM vwComisionesDeTrabajadores vv
							                       " + condicion2 + @"
							                       and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
							                                                       and  (year(vv.FechaTermino) >= @year and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
							                                                       and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
							                                                       AND (year(vv.FechaTermino) > @year 
							                                                       OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) > 12) 
							                                                       OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
						
							                     )
                ";


                    // Runs the relation-filtered second-half query. Any database error surfaces as
                    // an exception from this call and leaves the method without returning a list.
                    oDiasEconomicos = (List<IncidenciasDiasEconomicos>)query.connection.Query<IncidenciasDiasEconomicos>(BookBuscar, parametros);

                    // Closes the query object once the second-half rows have been read; the list
                    // it produced is returned below.
                    query.Close();

                }
            }




            // Returns the list from whichever single query ran, or the empty list created at the
            // start when year is null or periodo is not null, ANUAL, PRIMER or SEGUNDO. None of
            // the query texts has an ORDER BY at the outer level, so rows arrive in whatever order
            // SQL Server produces, and callers needing a stable order must sort the list
            // themselves.
            return oDiasEconomicos;


        }








    }








}
