/*
 * Builds a per-worker report of punctuality and attendance incidents for one calendar year, or for
 * one half of it, and returns the rows as IncidenciasDiasEconomicos objects. The single static
 * method first turns relacionlaboral and modalidad into two SQL fragments. One fragment narrows
 * the final rows, and the other chooses whose commissions exclude a worker. The method then picks
 * one of six query texts by periodo and by whether relacionlaboral is empty. Each query flags
 * months that have qualifying incidents per category and folds those flags to one row per worker.
 * It then joins them back onto every category with personal and organizational data and counts
 * clean months in Total.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;

namespace Nova.Models
{
    public partial class IncidenciaPermiso_stIncidenciaTrabajador
    {
        /// <summary>
        /// Returns an empty list when year is null, or when periodo is non-null and is none of
        /// "ANUAL", "PRIMER" or "SEGUNDO", because no query runs then. Every string test here uses
        /// C# ==, which is ordinal and case-sensitive, so "anual" or " PRIMER" matches nothing.
        /// relacionlaboral and modalidad act as filters only when they are not exactly empty. A
        /// null in either counts as non-empty and is sent as a NULL parameter, and an SQL equality
        /// against NULL matches no row, so the result comes back empty. periodo sets the month
        /// span: all twelve months, January to June, or July to December.
        /// </summary>
        public static List<IncidenciasDiasEconomicos> getIncidenciasPuntualidadAsistenciaTrabajadores(string year,string relacionlaboral, string modalidad, string periodo)
        {
            // The list starts empty and is replaced, not appended to, by the query that runs.
            // periodo cannot equal two of the tested values at once, so at most one assignment
            // happens and the caller never gets rows from two periods mixed together. When no
            // query runs, the method returns this empty list, so on those inputs callers receive
            // an empty list rather than null.
            List<IncidenciasDiasEconomicos> _modelo = new List<IncidenciasDiasEconomicos>();
            string yearnow = Convert.ToString(DateTime.Now.Year);
            // This value becomes the WHERE clause of the inner grouped SELECT. It is spliced in
            // right after the join to FinalRow, and the template then continues with "and
            // a.IdConvenioLaboralTrabajadorCategoria in (...)". So each value assigned below must
            // start with the word where and end in a complete condition that this AND can extend.
            // Every combination of empty and non-empty relacionlaboral and modalidad assigns it,
            // so it is never still empty when a query is built.
            string update = string.Empty;
            // This value becomes the WHERE clause of the commission lookup in
            // vwComisionesDeTrabajadores inside the final NOT IN. The template continues with
            // "and", so the value must open with where and hold one complete condition. It decides
            // which relationship's commissions remove a worker from the result, and the removal
            // goes by IdTrabajador rather than by category.
            string delete = string.Empty;

            // Only the exact string "ADMINISTRATIVO" picks the DOCENTE commission filter. Every
            // other value, including "DOCENTE", an empty string, lower-case text and null, takes
            // the else branch. For example, relacionlaboral "DOCENTE" and relacionlaboral "" both
            // end with RelacionLaboral ='ADMINISTRATIVO' in the exclusion subquery. In both cases,
            // workers holding an administrative commission inside the window are dropped, while
            // teaching commissions drop nobody.
            if (relacionlaboral == "ADMINISTRATIVO")
            {
                // Asking for ADMINISTRATIVO removes any worker who has a DOCENTE row in
                // vwComisionesDeTrabajadores inside the period's commission window, which is the
                // relationship opposite to the one requested. Because the test compares
                // IdTrabajador, every category row of that worker disappears together, even
                // categories that had incident flags.
                delete = "where RelacionLaboral ='DOCENTE'";
            }
            else
            {
                // This branch is also reached when relacionlaboral is empty, so even the
                // unfiltered report drops workers whose ADMINISTRATIVO commission falls inside the
                // window. A DOCENTE commission never excludes anyone unless relacionlaboral is
                // exactly "ADMINISTRATIVO".
                delete = "where RelacionLaboral ='ADMINISTRATIVO'";
            }

            // Each arm covers the four combinations of empty and non-empty relacionlaboral and
            // modalidad. Every resulting condition ends with the restriction to the BASE or
            // DEFINITIVO SPD convenio, the same list the CTE of every query uses, so the outer
            // rows and the month flags come from the same convenio set. The year value never
            // enters this fragment; it is applied only through @year inside the query text.
            if (year == "" )
            {
                // When both filters are given, for example relacionlaboral "DOCENTE" and modalidad
                // "2", update reads where r.RelacionLaboral = @relacionlaboral and
                // s.IdModalidadEstudio= @modalidad and p.ConvenioLaboral in ('BASE','DEFINITIVO
                // SPD'). The two values travel as parameters; only the column names and the
                // convenio list are literal text.
                if(relacionlaboral != "" && modalidad != "")
                {
                    // The aliases r, s and p name the relationship, study-modality and convenio
                    // tables joined in the outer grouped SELECT, so this text is valid only at
                    // that spot. Placed inside the CTE it would fail, because the CTE never joins
                    // Catalogos_ctModalidadEstudio as s.
                    update ="where "
                + "r.RelacionLaboral = @relacionlaboral"
                + " and " + "s.IdModalidadEstudio= @modalidad"
                + $" and p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD')";
                }
                else if (relacionlaboral == "" && modalidad != "")
                {
                    // With an empty relacionlaboral and a modality, rows are limited by modality
                    // and convenio only. The query chosen later for an empty relacionlaboral also
                    // has no relationship condition in its CTE, so both the flags and the rows
                    // cover every relationship within that modality.
                    update = "where "
                    + "s.IdModalidadEstudio= @modalidad"
                    + $" and p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD')";
                }
                else if (relacionlaboral != "" && modalidad == "")
                {
                    // With a relationship and an empty modality, no modality condition is added.
                    // The inner join to s still drops categories whose organizational unit has no
                    // matching row in Catalogos_ctModalidadEstudio. The query chosen later repeats
                    // the same relationship inside its CTE, so the flags and the outer rows agree
                    // on it.
                    update = "where "
                    + "r.RelacionLaboral = @relacionlaboral"
                    + $" and p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD')";
                }
                else if (relacionlaboral == "" && modalidad == "")
                {
                    // With neither filter, only the convenio restriction remains. The rows are
                    // then every BASE or DEFINITIVO SPD category that passes the validity subquery
                    // and whose worker is not excluded by an ADMINISTRATIVO commission.
                    update = " where "
                    + $"p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD') ";
                }
            }
            else
            {
                // This arm is reached for any year other than the empty string. A null year also
                // lands here, but then none of the query blocks below runs, and the fragment built
                // here goes nowhere.
                if (relacionlaboral != "" && modalidad != "")
                {
                    // Example: year "2023", relacionlaboral "ADMINISTRATIVO" and modalidad "1".
                    // These give an update holding the relationship, modality and convenio
                    // conditions and a delete holding RelacionLaboral ='DOCENTE'. At run time,
                    // @year is 2023 in every date test of the chosen query.
                    update = "where "
                    + "r.RelacionLaboral = @relacionlaboral"
                    + " and " + "s.IdModalidadEstudio= @modalidad"
                    + $" and p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD')";
                }
                else if (relacionlaboral == "" && modalidad != "")
                {
                    // Modality-only filter. Because relacionlaboral is empty, delete was set to
                    // the ADMINISTRATIVO filter, so administrative commissions in the window still
                    // remove workers from these modality-filtered rows.
                    update = "where "
                    + "s.IdModalidadEstudio= @modalidad"
                    + $" and p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD')";
                }
                else if (relacionlaboral != "" && modalidad == "")
                {
                    // Relationship-only filter. This arm also runs when relacionlaboral is null.
                    // In that case r.RelacionLaboral = @relacionlaboral compares against NULL,
                    // matches no row, and the outer result is empty.
                    update = "where "
                    + "r.RelacionLaboral = @relacionlaboral"
                    + $" and p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD') ";
                }
                else if (relacionlaboral == "" && modalidad == "")
                {
                    // With no relationship and no modality, this is the widest filter, limited
                    // only by convenio. The CTE of the empty-relacionlaboral queries has no
                    // relationship condition either, so every relationship is counted.
                    update = " where "
                    + $"p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD')";
                }
            }

            // At most one branch below fills this string. The SQL texts are $@ verbatim
            // interpolated strings, so they can span lines and take {update} and {delete}. Any
            // literal brace added to them must be written doubled, and so must any double quote.
            var query = "";
            // The connection helper is created once, under the name bdNovaEntities, before any
            // branch is chosen. Each query branch below uses dapper.connection for a single Query
            // call and then calls Close.
            Libraries.DapperQuery dapper = new Libraries.DapperQuery("bdNovaEntities");
            // Dapper turns the anonymous object's property names into @year, @relacionlaboral and
            // @modalidad, the names every query text refers to. Renaming one of these locals
            // renames its parameter, and the SQL would no longer find it. periodo is not sent,
            // because it only chooses which text is built. All three values go as strings, so year
            // must be text the server can compare with the integer results of YEAR(), such as
            // "2024".
            var parametros = new { year, relacionlaboral, modalidad };
            // The annual block runs when periodo is null or exactly "ANUAL", and a null year skips
            // it along with both later blocks. The three blocks are separate if statements rather
            // than an else chain, but their periodo tests exclude one another, so only one can
            // run. For example, year "2024" with periodo null or "ANUAL" gives twelve month
            // columns, while periodo "Anual" matches none of the blocks.
            if (year != null && (periodo == null || periodo == "ANUAL"))
            {
                // The modality part of this test holds for any value, so the choice depends only
                // on relacionlaboral being exactly empty. In that case the query without a
                // relationship condition in its CTE runs. A null relacionlaboral takes the else
                // branch.
                if (relacionlaboral == "" && (modalidad == "" || modalidad != ""))
                {
                    // Incidents count when they start in @year, carry a category id, and either
                    // have a type name containing RETARDO, a type of 2, 8, 36 or 47 with
                    // justification 0, or a justification of 33 or 34. They are grouped by
                    // category and month, and MAX(CASE ...) turns each group into a 0/1 flag per
                    // month. CTE keeps BASE and DEFINITIVO SPD categories that start or end in
                    // @year, with COALESCE giving 0 where nothing matched. MaxCategory takes each
                    // worker's highest category id, SumMonths adds the flags over that worker's
                    // categories, and FinalRow sets a month to 1 when its sum is positive.
                    query = $@"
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
										                                 {update}
									                              and a.IdConvenioLaboralTrabajadorCategoria in (SELECT IdConvenioLaboralTrabajadorCategoria FROM vwConveniosComisionesVigentesDeTrabajadores VV where
  
											                            ( (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 AND day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
																				                              AND  (year(vv.FechaTermino) >= @year  and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
																				                              AND  (year(vv.FechaInicio) = @year  and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
																				                              AND (year(vv.FechaTermino) > @year 
																				                              OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) > 12) 
																				                              OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
									                              )  or ((vv.FechaTermino is null) or (year(vv.FechaTermino) = @year  and month(vv.FechaTermino) >= 12 and day(vv.FechaTermino) >= 31 ))
									                              )
  
					                               GROUP BY

											                               b.IdTrabajador,a.IdConvenioLaboralTrabajadorCategoria, g.EstructuraOrganica
			                               ) as z
				                               where
						                             z.IdTrabajador not in(
												                            SELECT vv.IdTrabajador 
													                            FROM vwComisionesDeTrabajadores vv
													                              {delete}
													                              and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
																				                              and  (year(vv.FechaTermino) >= @year and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
																				                              and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
													                              AND (year(vv.FechaTermino) > @year 
													                              OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) > 12) 
													                              OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
 
												                            )
            
                                ";

                    // Query sends the text with the three parameters and maps each result column
                    // to the IncidenciasDiasEconomicos property of the same name; ToList produces
                    // the list returned to the caller. The columns are IdTrabajador, the category
                    // id, IdModalidadEstudio, ConvenioLaboral, the name fields, Sexo,
                    // UbicacionFisica, the two organizational ids, PerteneceA, RelacionLaboral,
                    // Enero through Diciembre, Total and Incidencia. The outer SELECT has no ORDER
                    // BY, so row order is whatever the server returns.
                    _modelo = dapper.connection.Query<IncidenciasDiasEconomicos>(query, parametros).ToList();
                    // Close is called only after the rows are in the list, so the returned result
                    // does not depend on the connection afterwards.
                    dapper.Close();
                }
                else
                {
                    // This query differs from the one above only in that CTE also requires
                    // r.RelacionLaboral = @relacionlaboral, so only categories of the requested
                    // relationship feed the month flags. Worked example: a worker has CTE
                    // categories 10 and 12, with incidents on 10 in March and on 12 in March and
                    // May. SumMonths gives SumaMarzo 2 and SumaMayo 1, and MaxCategory picks 12.
                    // FinalRow then yields one row for category 12 with Marzo 1, Mayo 1, the other
                    // ten months 0 and Total 10. Category 10 gets no FinalRow row.
                    query = $@"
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
										                                 {update}
									                              and a.IdConvenioLaboralTrabajadorCategoria in (SELECT IdConvenioLaboralTrabajadorCategoria FROM vwConveniosComisionesVigentesDeTrabajadores VV where
  
											                            ( (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 AND day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
																				                              AND  (year(vv.FechaTermino) >= @year  and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
																				                              AND  (year(vv.FechaInicio) = @year  and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
																				                              AND (year(vv.FechaTermino) > @year 
																				                              OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) > 12) 
																				                              OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
									                              )  or ((vv.FechaTermino is null) or (year(vv.FechaTermino) = @year  and month(vv.FechaTermino) >= 12 and day(vv.FechaTermino) >= 31 ))
									                              )
  
					                               GROUP BY

											                               b.IdTrabajador,a.IdConvenioLaboralTrabajadorCategoria, g.EstructuraOrganica
			                               ) as z
				                               where
						                             z.IdTrabajador not in(
												                            SELECT vv.IdTrabajador 
													                            FROM vwComisionesDeTrabajadores vv
													                              {delete}
													                              and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
																				                              and  (year(vv.FechaTermino) >= @year and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
																				                              and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
													                              AND (year(vv.FechaTermino) > @year 
													                              OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) > 12) 
													                              OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
 
												                            )
            
                ";

                    // Each result row is one category, not one worker, so a worker with several
                    // categories in the window appears several times. Only the row whose category
                    // id equals the worker's MaxCategory id receives month flags. The other rows
                    // get NULL months from the LEFT JOIN, and the outer CASE counts each NULL as a
                    // clean month. Continuing the example, with one joined row per category,
                    // category 12 comes back with Marzo 1, Mayo 1 and Total 10, and category 10
                    // comes back with every month NULL and Total 12.
                    _modelo = dapper.connection.Query<IncidenciasDiasEconomicos>(query, parametros).ToList();
                    // Releases the connection on the annual path with a relationship; nothing
                    // later in the method uses it.
                    dapper.Close();
                }

            }

            // This is the first-half block, chosen only when periodo is exactly "PRIMER". Its
            // queries keep January to June, so Total ranges from 0 to 6 instead of 0 to 12, and
            // the validity and commission windows use a June boundary. Example: flags in February
            // and April give Total 4 on the worker's highest category row.
            if (year != null && periodo == "PRIMER")
            {
                // As in the annual block, only an exactly empty relacionlaboral picks the query
                // whose CTE covers all relationships. Every other value, null included, takes the
                // else branch with the relationship condition in CTE.
                if (relacionlaboral == "" && (modalidad == "" || modalidad != ""))
                {
                    // Incidents are still selected for the whole of @year, but the pivot flags
                    // only months 1 to 6, so a category whose only incidents fall from July on
                    // gets six zeros. The outer SELECT groups by worker, category and unit name
                    // and takes MAX of the personal and organizational columns. It reads
                    // PerteneceA through an inner join to the parent unit, which drops categories
                    // whose unit has no parent row. Incidencia is the latest-ending ACTIVA entry
                    // in vwLicenciasTrabajadores for the category, or NULL when there is none.
                    query = $@"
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
					                       {update}
						                       and a.IdConvenioLaboralTrabajadorCategoria in (SELECT IdConvenioLaboralTrabajadorCategoria FROM vwConveniosComisionesVigentesDeTrabajadores VV where
 
						                    ( (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  6 AND day(vv.FechaInicio) <= 30)  -- Fecha final del rango (ejemplo)
								                      AND  (year(vv.FechaTermino) >= @year  and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
								                      AND  (year(vv.FechaInicio) = @year  and month(vv.FechaInicio) <=  6 and day(vv.FechaInicio) <= 30) -- Asegura que t2 comience antes o durante el rango
								                      AND (year(vv.FechaTermino) > @year 
								                      OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) > 6) 
								                      OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) = 6 AND day(vv.FechaTermino) > 30))
						                      )  or ((vv.FechaTermino is null) or (year(vv.FechaTermino) = @year  and (month(vv.FechaTermino) > 6 or (month(vv.FechaTermino) = 6 and day(vv.FechaTermino) >= 30)) ))
						                      )
 
				                      GROUP BY

						                      b.IdTrabajador,a.IdConvenioLaboralTrabajadorCategoria, g.EstructuraOrganica
		                      ) as z
			                      where
					                     z.IdTrabajador not in(
							                    SELECT vv.IdTrabajador 
								                    FROM vwComisionesDeTrabajadores vv
								                      {delete}
								                      and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  6 and day(vv.FechaInicio) <= 30)  -- Fecha final del rango (ejemplo)
															                      and  (year(vv.FechaTermino) >= @year and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
															                      and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  6 and day(vv.FechaInicio) <= 30) -- Asegura que t2 comience antes o durante el rango
								                      AND (year(vv.FechaTermino) > @year 
								                      OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) > 6) 
								                      OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) = 6 AND day(vv.FechaTermino) > 30))
 
							                    )
                                    ";
                    // The first-half result has no Julio to Diciembre columns, so Dapper does not
                    // set those properties and they keep whatever the type gives them on
                    // construction. Total counts only the six first-half months.
                    _modelo = dapper.connection.Query<IncidenciasDiasEconomicos>(query, parametros).ToList();
                    // Releases the connection once the first-half rows for all relationships are
                    // in the list.
                    dapper.Close();
                }
                else
                {
                    // A category is kept only when vwConveniosComisionesVigentesDeTrabajadores has
                    // a row for it that meets one of two tests. Either the start is in @year, in
                    // month 6 or earlier, on a day of at most 30, and the end is after June of
                    // @year; or the end is null, or in @year after June, or on June 30 or later.
                    // Example for @year 2024: start 2024-02-01 with end 2025-01-15 is kept, while
                    // an end of 2024-05-31 is not. Workers are excluded when a commission matching
                    // delete passes the same start test and ends after June.
                    query = $@"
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
						                           {update}
							                           and a.IdConvenioLaboralTrabajadorCategoria in (SELECT IdConvenioLaboralTrabajadorCategoria FROM vwConveniosComisionesVigentesDeTrabajadores VV where
 
							                        ( (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  6 AND day(vv.FechaInicio) <= 30)  -- Fecha final del rango (ejemplo)
									                          AND  (year(vv.FechaTermino) >= @year  and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
									                          AND  (year(vv.FechaInicio) = @year  and month(vv.FechaInicio) <=  6 and day(vv.FechaInicio) <= 30) -- Asegura que t2 comience antes o durante el rango
									                          AND (year(vv.FechaTermino) > @year 
									                          OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) > 6) 
									                          OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) = 6 AND day(vv.FechaTermino) > 30))
							                      )  or ((vv.FechaTermino is null) or (year(vv.FechaTermino) = @year  and (month(vv.FechaTermino) > 6 or (month(vv.FechaTermino) = 6 and day(vv.FechaTermino) >= 30)) ))
							                      )
 
						                      GROUP BY

								                      b.IdTrabajador,a.IdConvenioLaboralTrabajadorCategoria, g.EstructuraOrganica
				                      ) as z
					                      where
							                     z.IdTrabajador not in(
									                    SELECT vv.IdTrabajador 
										                    FROM vwComisionesDeTrabajadores vv
										                      {delete}
										                      and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  6 and day(vv.FechaInicio) <= 30)  -- Fecha final del rango (ejemplo)
																	                      and  (year(vv.FechaTermino) >= @year and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
																	                      and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  6 and day(vv.FechaInicio) <= 30) -- Asegura que t2 comience antes o durante el rango
										                      AND (year(vv.FechaTermino) > @year 
										                      OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) > 6) 
										                      OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) = 6 AND day(vv.FechaTermino) > 30))
 
									                    )
                                                        ";

                    // The mapping is the same as in the first-half query without a relationship.
                    // Flags here come only from categories of the requested relationship, and
                    // update repeats that relationship for the outer rows.
                    _modelo = dapper.connection.Query<IncidenciasDiasEconomicos>(query, parametros).ToList();
                    // Releases the connection on the first-half path with a relationship.
                    dapper.Close();
                }
            }

            // This is the second-half block, chosen only when periodo is exactly "SEGUNDO". Its
            // queries flag July to December, so Total again ranges from 0 to 6. Its validity and
            // commission windows use the same year-end bounds as the annual queries, not a July
            // boundary. Example: a worker whose only flag is in August gets Total 5.
            if (year != null && periodo == "SEGUNDO")
            {
                // Again, only an exactly empty relacionlaboral selects the query without a
                // relationship condition in CTE, whatever modalidad holds.
                if (relacionlaboral == "" && (modalidad == "" || modalidad != ""))
                {
                    // Month values run from 1 to 12 and days from 1 to 31. So in the validity
                    // subquery, the month and day terms that stay within those ranges always hold,
                    // and the terms above 12 or 31 never do. The first part therefore keeps a
                    // category that starts in @year and ends in a later year. The second part
                    // keeps a category with no end, or with an end on 31 December of @year.
                    // Example for @year 2023: a start of 2023-03-01 with an end of 2024-02-28, or
                    // with no end, is kept; a start of 2023-01-10 with an end of 2023-06-30 is
                    // not.
                    query = $@"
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
							                         {update}
								                     and a.IdConvenioLaboralTrabajadorCategoria in (SELECT IdConvenioLaboralTrabajadorCategoria FROM vwConveniosComisionesVigentesDeTrabajadores VV where
			   
								                     ( (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 AND day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
														                       AND  (year(vv.FechaTermino) >= @year  and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
														                       AND  (year(vv.FechaInicio) = @year  and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
														                       AND (year(vv.FechaTermino) > @year 
														                       OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) > 12) 
														                       OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
								                       )  or ((vv.FechaTermino is null) or (year(vv.FechaTermino) = @year  and month(vv.FechaTermino) >= 12 and day(vv.FechaTermino) >= 31 ))
								                       )
               
							                     GROUP BY

									                     b.IdTrabajador,a.IdConvenioLaboralTrabajadorCategoria, g.EstructuraOrganica
			                     ) as z
				                     where
						                      z.IdTrabajador not in(
								                     SELECT vv.IdTrabajador 
									                     FROM vwComisionesDeTrabajadores vv
									                       {delete}
									                       and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
																                       and  (year(vv.FechaTermino) >= @year and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
								 									                      and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
																                       AND (year(vv.FechaTermino) > @year 
																                       OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) > 12) 
																                       OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
		 
									                     )

                                        ";

                    // The second-half result has no Enero to Junio columns, so Dapper does not set
                    // those properties. For example, a worker with flags in October and December
                    // comes back with Octubre 1, Diciembre 1 and Total 4.
                    _modelo = dapper.connection.Query<IncidenciasDiasEconomicos>(query, parametros).ToList();
                    // Releases the connection once the second-half rows for all relationships are
                    // in the list.
                    dapper.Close();
                }
                else
                {
                    // The grouped rows are wrapped as the derived table z so that the final WHERE
                    // can test z.IdTrabajador against vwComisionesDeTrabajadores. With year-end
                    // bounds, the commission test reduces to a row matching delete that starts in
                    // @year and ends in a later year. A commission with no FechaTermino fails the
                    // end test and excludes nobody. Example for @year 2023 with the DOCENTE
                    // filter: a teaching commission from 2023-09-01 to 2024-08-31 removes every
                    // category row of that worker, while one ending 2023-12-31 does not.
                    query = $@"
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
							                         {update}
								                     and a.IdConvenioLaboralTrabajadorCategoria in (SELECT IdConvenioLaboralTrabajadorCategoria FROM vwConveniosComisionesVigentesDeTrabajadores VV where
			   
								                     ( (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 AND day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
														                       AND  (year(vv.FechaTermino) >= @year  and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
														                       AND  (year(vv.FechaInicio) = @year  and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
														                       AND (year(vv.FechaTermino) > @year 
														                       OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) > 12) 
														                       OR (year(vv.FechaTermino) = @year  AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
								                       )  or ((vv.FechaTermino is null) or (year(vv.FechaTermino) = @year  and month(vv.FechaTermino) >= 12 and day(vv.FechaTermino) >= 31 ))
								                       )
               
							                     GROUP BY

									                     b.IdTrabajador,a.IdConvenioLaboralTrabajadorCategoria, g.EstructuraOrganica
			                     ) as z
				                     where
						                      z.IdTrabajador not in(
								                     SELECT vv.IdTrabajador 
									                     FROM vwComisionesDeTrabajadores vv
									                       {delete}
									                       and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
																                       and  (year(vv.FechaTermino) >= @year and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
								 									                      and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
																                       AND (year(vv.FechaTermino) > @year 
																                       OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) > 12) 
																                       OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
		 
									                     )
                ";

                    // The mapping is the same as in the second-half query without a relationship.
                    // Flags come only from categories of the requested relationship, and the
                    // exclusion still uses the relationship opposite to it.
                    _modelo = dapper.connection.Query<IncidenciasDiasEconomicos>(query, parametros).ToList();
                    // Releases the connection on the second-half path with a relationship.
                    dapper.Close();
                }
            }
            // Returns the list from the one query that ran. It returns the empty list created at
            // the start when year was null or periodo matched no block.
            return _modelo;
        }
        
    }
}
