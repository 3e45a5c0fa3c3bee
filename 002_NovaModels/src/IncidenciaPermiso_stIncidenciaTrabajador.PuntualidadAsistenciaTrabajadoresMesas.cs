/*
 * Builds one SQL Server report query as text and runs it with Dapper, returning rows per worker
 * category with a 0/1 flag for each month in which a qualifying incident started, plus a count of
 * months without one. Rows are limited to BASE or DEFINITIVO SPD contracts, to categories in force
 * during the chosen period, and to structures linked to the current user's time-clock areas. WHERE
 * fragments are first assembled from relacionlaboral and modalidad. Then periodo picks a
 * twelve-month, January–June or July–December query, and an empty relacionlaboral picks a variant
 * whose flag aggregation spans every relation. At most one query runs per call.
 */
using Nova.Libraries;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Web;
using Dapper;
using System.Data.SqlClient;

namespace Nova.Models
{
    public partial class IncidenciaPermiso_stIncidenciaTrabajador
    {
        /// <summary>
        /// All four arguments are compared by exact, case-sensitive string equality. A null year
        /// skips every query and returns an empty list. With a non-null year, periodo null or
        /// "ANUAL" runs the twelve-month query, "PRIMER" and "SEGUNDO" run the half-year ones, and
        /// any other value runs nothing. A null relacionlaboral or modalidad counts as non-empty,
        /// because null != "" is true, so its equality filter is emitted and bound to SQL NULL,
        /// which matches no row. For example, relacionlaboral null with modalidad "" yields an
        /// empty list.
        /// </summary>
        public static List<IncidenciasDiasEconomicos> getIncidenciasPuntualidadAsistenciaTrabajadoresMesas(string year, string relacionlaboral, string modalidad, string periodo)
        {
            // Category id of the signed-in user, read once and written into each query as a
            // literal integer inside the t subquery. There it selects the user's rows in
            // Nomina_RelojChecadorControlUsuarios, follows them to their areas and on to
            // organizational structures. The outer query then keeps only categories whose
            // structure name equals one of those names. The match is on EstructuraOrganica text,
            // not on its id, so two structures sharing a name both pass. A user with no such rows
            // gets an empty list for every period. Inside t the letters a, b and c name other
            // tables than in the outer query.
            int idctLjas =
                      Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;



            // Result list; it is replaced wholesale by whichever query branch runs, and is
            // returned still empty when year is null or periodo matches no branch.
            List<IncidenciasDiasEconomicos> incidenciasDiasEconomicos = new List<IncidenciasDiasEconomicos>();
            // Outer WHERE clause of every query, spliced between the join to t and the text that
            // begins with "and a.IdConvenioLaboralTrabajadorCategoria in". One of the four cases
            // below always sets it, since each of the two inputs either equals "" or not. It must
            // therefore always start with "where" and never end with "and". Every alias it uses
            // (r, s and p) belongs to the outer FROM; s isn't joined inside the CTE, so these
            // fragments can't be moved there.
            string consultfiltros=String.Empty;
            // Opening WHERE of the NOT IN subquery over vwComisionesDeTrabajadores, interpolated
            // straight into the text. The date conditions that follow it start with "and", so it
            // must remain a complete where clause on the view's RelacionLaboral column. Workers
            // returned by that subquery are removed from the report.
            string consultfiltrosPertene = String.Empty;

            // Only the exact, upper-case value "ADMINISTRATIVO" switches the excluded relation to
            // DOCENTE. A lower-case "administrativo", "DOCENTE", any other text or null all fall
            // to the else arm. For example, relacionlaboral "DOCENTE" drops workers holding an
            // ADMINISTRATIVO commission inside the period window.
            if(relacionlaboral== "ADMINISTRATIVO")
            {
                // With this value a worker is left out when the view lists a DOCENTE commission
                // for them whose dates fall inside the period window described with each query.
                consultfiltrosPertene = "where RelacionLaboral ='DOCENTE'";
            }else{
                // This arm also covers an empty relacionlaboral, so even the report for all
                // relations still removes workers with an ADMINISTRATIVO commission in the window.
                consultfiltrosPertene = "where RelacionLaboral ='ADMINISTRATIVO'";
            }

            // Both arms choose among the same four filter texts, so year only matters to the
            // queries further down. An empty year still passes the year != null checks below, so a
            // query runs with @year bound to an empty string.
            if (year == "")
            {

                // Both filters given: outer rows must carry exactly this relation name on r and
                // this modality id on s. For example, relacionlaboral "DOCENTE" with modalidad "3"
                // emits where r.RelacionLaboral = @relacionlaboral and s.IdModalidadEstudio =
                // @modalidad plus the contract-type test. Both values are sent as parameters
                // rather than pasted into the text.
                if (relacionlaboral != "" && modalidad != "")
                {
                    // The contract-type test is repeated in every variant because the CTE's own
                    // BASE/DEFINITIVO SPD condition only shapes the flags. Without it here, the
                    // outer query would list categories of any contract type, with NULL flags,
                    // since FinalRow holds only ids that passed the CTE.
                    consultfiltros = "where r.RelacionLaboral =@relacionlaboral and s.IdModalidadEstudio= @modalidad and p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD')";
                }
                else if (relacionlaboral == "" && modalidad != "")
                {
                    // Modality only. When relacionlaboral is "", every period branch also takes
                    // its first variant, so neither the flags nor the outer rows are narrowed by
                    // relation.
                    consultfiltros = "where s.IdModalidadEstudio= @modalidad and p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD')";
                }
                else if (relacionlaboral != "" && modalidad == "")
                {
                    // Relation only: every modality passes. The non-empty relacionlaboral also
                    // sends each period into its second variant, where the CTE repeats the same
                    // relation test.
                    consultfiltros = "where r.RelacionLaboral =@relacionlaboral and p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD')";
                }
                else if (relacionlaboral == "" && modalidad == "")
                {
                    // Neither filter: only the contract-type test remains. The trailing space is
                    // harmless because the next text fragment opens with a line break.
                    consultfiltros = "where p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD') ";

                }
            }
            else
            {
                // Non-empty or null year: the four cases mirror the empty-year arm text for text,
                // apart from trailing whitespace, so a change to one filter has to be made in both
                // arms to keep results independent of whether year is empty.
                if (relacionlaboral != "" && modalidad != "")
                {
                    consultfiltros = "where r.RelacionLaboral =@relacionlaboral and s.IdModalidadEstudio= @modalidad and p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD')";
                }
                else if (relacionlaboral == "" && modalidad != "")
                {
                    consultfiltros = "where s.IdModalidadEstudio= @modalidad and p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD')";
                }
                else if (relacionlaboral != "" && modalidad == "")
                {
                    consultfiltros = "where r.RelacionLaboral =@relacionlaboral and p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD') ";
                }
                else if (relacionlaboral == "" && modalidad == "")
                {
                    consultfiltros = "where p.ConvenioLaboral  in ('BASE','DEFINITIVO SPD')";

                }
            }

            // Connection wrapper created before any branch runs, named by the "bdNovaEntities"
            // string. Each query branch uses its connection for a single Query call and then calls
            // Close. Since the periodo tests exclude one another, it serves at most one query per
            // call; when no branch matches it is never used.
            DapperQuery dapperQuery = new DapperQuery("bdNovaEntities");
            // Holds whichever query text a branch builds; despite its name it also carries the
            // January–June and July–December queries.
            string consultaranual = "";

            // Twelve-month branch, also taken when periodo is null. Its in-force filter keeps a
            // category when, in vwConveniosComisionesVigentesDeTrabajadores, it starts in @year
            // and ends in a later year, has no end date, or ends on 31 December of @year. The
            // month ≤ 12, day ≤ 31 and ≥ 01 tests hold for every date. With @year 2024: 2024-05-01
            // to 2026-01-15 passes, 2019-01-01 with no end passes, 2023-01-01 to 2024-12-31
            // passes, and 2024-02-01 to 2024-11-30 is dropped.
            if (year != null && (periodo == null || periodo == "ANUAL"))
            {
                // The modalidad part is true for any value, null included (null == "" is false but
                // null != "" is true), so only relacionlaboral == "" decides. Empty takes this
                // variant, whose CTE ignores relation when building flags. Any other value, null
                // included, takes the else variant. Modality never reaches the CTE in either
                // variant and only narrows outer rows through consultfiltros.
                if (relacionlaboral == "" && (modalidad == "" || modalidad != ""))
                {
                    // Innermost, the query picks incidents that start in @year and have a category
                    // id, and whose type name contains RETARDO, or whose type id is in the listed
                    // set with justification 0, or whose justification id is in its own listed
                    // set. These are grouped by category and month, and w pivots them into one row
                    // per category, with MAX(CASE) giving 1 for any such month. The CTE keeps
                    // BASE/DEFINITIVO SPD categories starting or ending in @year, and COALESCE
                    // turns a missing w row into zeros. Example: category 10 with incidents on 5
                    // and 20 March gets Marzo 1 and every other month 0.
                    consultaranual = $@"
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
								                            inner join (select c.IdEstructuraOrganica,c.EstructuraOrganica,a.IdConvenioLaboralTrabajadorCategoria from Nomina_RelojChecadorControlUsuarios  a
															inner join Nomina_RelojChecadorAreasEstructuraOrganica b on a.IdRelojChecadorAreas= b.IdRelojChecadorAreas
															inner join Catalogos_ctEstructuraOrganica c on b.IdEstructuraOrganica = c.IdEstructuraOrganica
															where a.IdConvenioLaboralTrabajadorCategoria = {idctLjas}) t on g.EstructuraOrganica  = t.EstructuraOrganica
                                                        "
                             + consultfiltros+
                             $@"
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
							                              {consultfiltrosPertene}
							                              and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
								                              and  (year(vv.FechaTermino) >= @year and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
								                              and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
							                              AND (year(vv.FechaTermino) > @year 
							                              OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) > 12) 
							                              OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
 
							                            )
            
                                ";

                    // Dapper binds year, relacionlaboral and modalidad as @year, @relacionlaboral
                    // and @modalidad; idctLjas and both filter strings are already part of the
                    // text. SELECT * over z maps columns by name onto IncidenciasDiasEconomicos,
                    // so renaming an alias such as PerteneceA, UbicacionFisica or Total leaves
                    // that property at its default. The exclusion list removes a worker holding a
                    // commission of the other relation that starts in @year and ends in a later
                    // year. With @year 2024, 2024-08-01 to 2025-07-31 excludes, while 2024-03-01
                    // to 2024-12-31 or an open end doesn't.
                    incidenciasDiasEconomicos = dapperQuery.connection.Query<IncidenciasDiasEconomicos>(consultaranual, new { year, relacionlaboral, modalidad }).ToList();
                    // Closed straight after the buffered ToList, so all rows are already in
                    // memory; the connection isn't used again in this call.
                    dapperQuery.Close();
                }
                else
                {

                    // Here relacionlaboral is non-empty or null, and the CTE adds
                    // r.RelacionLaboral = @relacionlaboral, so flags and the chosen category count
                    // only that relation. MaxCategory takes each worker's highest category id, and
                    // SumMonths adds the per-category flags. FinalRow turns each sum into 1 when
                    // above zero, with Total counting months whose sum is zero. Example: worker 7
                    // has category 10 flagged in March, and category 12 flagged in March and July.
                    // That gives SumaMarzo 2 and SumaJulio 1, so FinalRow holds one row keyed to
                    // 12 with Marzo 1, Julio 1 and Total 10.
                    consultaranual = $@"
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
								                            inner join (select c.IdEstructuraOrganica,c.EstructuraOrganica,a.IdConvenioLaboralTrabajadorCategoria from Nomina_RelojChecadorControlUsuarios  a
															inner join Nomina_RelojChecadorAreasEstructuraOrganica b on a.IdRelojChecadorAreas= b.IdRelojChecadorAreas
															inner join Catalogos_ctEstructuraOrganica c on b.IdEstructuraOrganica = c.IdEstructuraOrganica
															where a.IdConvenioLaboralTrabajadorCategoria = {idctLjas}) t on g.EstructuraOrganica  = t.EstructuraOrganica 
                                                        "
                                                        + consultfiltros +
                             $@"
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
							                              {consultfiltrosPertene}
							                              and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
								                              and  (year(vv.FechaTermino) >= @year and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
								                              and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
							                              AND (year(vv.FechaTermino) > @year 
							                              OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) > 12) 
							                              OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
 
							                            )
            
                ";

                    // The outer SELECT groups by worker, category and structure name, and
                    // left-joins FinalRow by category id. Only the row whose category equals the
                    // worker's highest CTE id carries flags; others show NULL months, which are
                    // counted as clear. Continuing the example, category 12 reports Total 10,
                    // while category 10 reports NULL flags and Total 12. Because Total is a SUM
                    // over every joined row folded into a group, it equals that month count only
                    // when the joins give one row per group. Two t rows sharing a structure name
                    // would turn 10 into 20.
                    incidenciasDiasEconomicos = dapperQuery.connection.Query<IncidenciasDiasEconomicos>(consultaranual, new { year, relacionlaboral, modalidad }).ToList();
                    // The assignment just before has already replaced the starting list, and
                    // Dapper returns an empty sequence rather than null when nothing matches, so
                    // this path returns an empty list in that case.
                    dapperQuery.Close();
                }
            }

            // January–June branch. It isn't chained with else to the twelve-month test, yet the
            // two can't both run because periodo can't be both "ANUAL" (or null) and "PRIMER". The
            // comparison is case-sensitive, so "Primer" runs no query.
            if (year != null && periodo == "PRIMER")
            {
                // Same relacionlaboral-only choice as in the twelve-month branch: empty selects
                // the variant without a relation test in the CTE.
                if (relacionlaboral == "" && (modalidad == "" || modalidad != ""))
                {
                    // The January–June query keeps the whole-year incident filter but pivots only
                    // months 1 to 6. A category whose only incidents fall in August therefore
                    // still gets a w row with six zero flags, and Total per row ranges from 0 to
                    // 6. Incidencia is the newest-ending active license for the row's category in
                    // vwLicenciasTrabajadores, ordered by FechaTerminoIncidencia; it stays NULL
                    // when there is none and isn't limited by @year. The in-force and exclusion
                    // windows here stop at June rather than December.
                    consultaranual = $@"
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
						                       inner join (select c.IdEstructuraOrganica,c.EstructuraOrganica,a.IdConvenioLaboralTrabajadorCategoria from Nomina_RelojChecadorControlUsuarios  a
														inner join Nomina_RelojChecadorAreasEstructuraOrganica b on a.IdRelojChecadorAreas= b.IdRelojChecadorAreas
														inner join Catalogos_ctEstructuraOrganica c on b.IdEstructuraOrganica = c.IdEstructuraOrganica
														where a.IdConvenioLaboralTrabajadorCategoria = {idctLjas}) t on g.EstructuraOrganica  = t.EstructuraOrganica
                                                        "
                             +consultfiltros+
                             $@"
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
								                      {consultfiltrosPertene}
								                      and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  6 and day(vv.FechaInicio) <= 30)  -- Fecha final del rango (ejemplo)
								                      and  (year(vv.FechaTermino) >= @year and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
								                      and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  6 and day(vv.FechaInicio) <= 30) -- Asegura que t2 comience antes o durante el rango
							                      AND (year(vv.FechaTermino) > @year 
							                      OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) > 6) 
							                      OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) = 6 AND day(vv.FechaTermino) > 30))
 
						                    )
                                    ";

                                    // SELECT * here yields no Julio to Diciembre columns, so
                                    // Dapper leaves those properties of each
                                    // IncidenciasDiasEconomicos at their defaults; callers must
                                    // read only the first six months for this period.
                                    incidenciasDiasEconomicos = dapperQuery.connection.Query<IncidenciasDiasEconomicos>(consultaranual, new { year, relacionlaboral, modalidad }).ToList();
                    // Closed once the January–June rows are materialized.
                    dapperQuery.Close();
                }
                else
                {

                    // Relation-filtered January–June variant. Its in-force test keeps a category
                    // that starts in @year with a month up to 6 and a day of month up to 30,
                    // checked separately, and ends after June of @year. It also keeps one with no
                    // end date, or one that ends in @year on or after 30 June. With @year 2024:
                    // 2024-02-10 to 2024-09-30 passes. 2024-03-31 to 2024-08-31 fails the first
                    // test (day 31) but passes the last. 2024-02-10 to 2024-05-31 is dropped.
                    consultaranual = $@"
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
								                        inner join (select c.IdEstructuraOrganica,c.EstructuraOrganica,a.IdConvenioLaboralTrabajadorCategoria from Nomina_RelojChecadorControlUsuarios  a
															inner join Nomina_RelojChecadorAreasEstructuraOrganica b on a.IdRelojChecadorAreas= b.IdRelojChecadorAreas
															inner join Catalogos_ctEstructuraOrganica c on b.IdEstructuraOrganica = c.IdEstructuraOrganica
															where a.IdConvenioLaboralTrabajadorCategoria = {idctLjas}) t on g.EstructuraOrganica  = t.EstructuraOrganica
                                                            "
                             + consultfiltros +
                             $@"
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
								                          {consultfiltrosPertene}
								                          and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  6 and day(vv.FechaInicio) <= 30)  -- Fecha final del rango (ejemplo)
								                          and  (year(vv.FechaTermino) >= @year and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
								                          and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  6 and day(vv.FechaInicio) <= 30) -- Asegura que t2 comience antes o durante el rango
							                          AND (year(vv.FechaTermino) > @year 
							                          OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) > 6) 
							                          OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) = 6 AND day(vv.FechaTermino) > 30))
 
						                        )
                                                ";

                                            // For the January–June period, the exclusion list
                                            // takes commissions of the other relation that start
                                            // in @year with month up to 6 and day up to 30, and
                                            // end after June of @year. With @year 2024, a
                                            // commission from 2024-04-01 to 2024-09-30 removes the
                                            // worker. A commission from 2024-04-01 to 2024-06-30,
                                            // one from 2024-05-31 to 2024-12-31 (day 31), or one
                                            // with an open end keeps them.
                                            incidenciasDiasEconomicos = dapperQuery.connection.Query<IncidenciasDiasEconomicos>(consultaranual, new { year, relacionlaboral, modalidad }).ToList();
                    // Closed after materializing, as on every other path.
                    dapperQuery.Close();
                }

            }
            // July–December branch. Unlike the January–June one, it reuses the full-year in-force
            // and exclusion windows of the twelve-month query. A category from 2024-02-01 to
            // 2025-03-31 is therefore kept for @year 2024 even though it began in the first half,
            // while one from 2023-01-01 to 2024-09-30 is dropped.
            if (year != null && periodo == "SEGUNDO")
            {
                // Empty relacionlaboral again picks the variant with no relation test in the CTE;
                // the modalidad part decides nothing.
                if (relacionlaboral == "" && (modalidad == "" || modalidad != ""))
                {
                    // The July–December query pivots only months 7 to 12. Incidents from January
                    // to June still pass the whole-year filter in the innermost subquery, so such
                    // a category gets a w row whose six flags are all 0, the same result as having
                    // no incidents. Total per row runs from 0 to 6. Example: category 10 with
                    // incidents in February and October gets Octubre 1, the other five months 0,
                    // and FinalRow Total 5.
                    consultaranual = $@"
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
                                        inner join (select c.IdEstructuraOrganica,c.EstructuraOrganica,a.IdConvenioLaboralTrabajadorCategoria from Nomina_RelojChecadorControlUsuarios  a
															inner join Nomina_RelojChecadorAreasEstructuraOrganica b on a.IdRelojChecadorAreas= b.IdRelojChecadorAreas
															inner join Catalogos_ctEstructuraOrganica c on b.IdEstructuraOrganica = c.IdEstructuraOrganica
															where a.IdConvenioLaboralTrabajadorCategoria = {idctLjas}) t on g.EstructuraOrganica  = t.EstructuraOrganica
						                         "
                                                 + consultfiltros +
                             $@"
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
							                       {consultfiltrosPertene}
							                       and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
								                       and  (year(vv.FechaTermino) >= @year and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
								                       and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
							                       AND (year(vv.FechaTermino) > @year 
							                       OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) > 12) 
							                       OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
						 
							                     )

                                        ";

                                    // No Enero to Junio columns come back here, so Dapper leaves
                                    // those properties of each result at their defaults.
                                    incidenciasDiasEconomicos = dapperQuery.connection.Query<IncidenciasDiasEconomicos>(consultaranual, new { year, relacionlaboral, modalidad }).ToList();
                    // Closed after the July–December rows are read.
                    dapperQuery.Close();
                }
                else
                {

                    // Relation-filtered July–December variant. The SQL -- remarks, such as those
                    // after each date test, end at the next newline kept by the verbatim string,
                    // so joining lines would comment out the conditions after them. Only
                    // {idctLjas} and {consultfiltrosPertene} are interpolated here. Literal braces
                    // added to this SQL would need to be doubled.
                    consultaranual = $@"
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
                                        inner join (select c.IdEstructuraOrganica,c.EstructuraOrganica,a.IdConvenioLaboralTrabajadorCategoria from Nomina_RelojChecadorControlUsuarios  a
															inner join Nomina_RelojChecadorAreasEstructuraOrganica b on a.IdRelojChecadorAreas= b.IdRelojChecadorAreas
															inner join Catalogos_ctEstructuraOrganica c on b.IdEstructuraOrganica = c.IdEstructuraOrganica
															where a.IdConvenioLaboralTrabajadorCategoria = {idctLjas}) t on g.EstructuraOrganica  = t.EstructuraOrganica
						                         "
                                                         + consultfiltros
                                                         + $@"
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
							                       {consultfiltrosPertene}
							                       and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31)  -- Fecha final del rango (ejemplo)
								                       and  (year(vv.FechaTermino) >= @year and month(vv.FechaTermino) >=  01 and day(vv.FechaTermino) >= 01) -- Fecha inicial del rango (ejemplo)
								                       and  (year(vv.FechaInicio) = @year and month(vv.FechaInicio) <=  12 and day(vv.FechaInicio) <= 31) -- Asegura que t2 comience antes o durante el rango
							                       AND (year(vv.FechaTermino) > @year 
							                       OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) > 12) 
							                       OR (year(vv.FechaTermino) = @year AND month(vv.FechaTermino) = 12 AND day(vv.FechaTermino) > 31))
						 
							                     )
                ";

                    // @year arrives as a string parameter and meets integer YEAR() results, so SQL
                    // Server converts it to int. "2024" works, while a non-numeric year makes the
                    // query fail with a conversion error that propagates out of this method.
                    incidenciasDiasEconomicos = dapperQuery.connection.Query<IncidenciasDiasEconomicos>(consultaranual, new { year, relacionlaboral, modalidad }).ToList();
                    // Closed after the relation-filtered July–December rows are read.
                    dapperQuery.Close();
                }

            }

            // Returns the rows from the one query that ran, or the empty list built at the start
            // when none did.
            return incidenciasDiasEconomicos;
        } 
    }
}
