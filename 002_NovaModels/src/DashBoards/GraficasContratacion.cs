/*
 * Builds the hiring dashboard chart data by running fixed SQL aggregates over
 * Kardex_SolicitudEvaluaciones with Dapper. Every query goes through the private Consulta, which
 * looks up the current school cycle on each call and binds it as @CicloEscolar, so each result
 * covers that cycle only. The chart queries return label and count pairs as DatosGraficas. The
 * three progress methods share ObtenAvance, which returns one DatosAvance and optionally narrows
 * by labor relation.
 */
namespace Nova.Models.DashBoards
{
    using Libraries;
    using Dapper;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Renglón de una gráfica: etiqueta y número de solicitudes.
    /// </summary>
    public class DatosGraficas
    {
        /// <summary>
        /// Grouped label text, for example a status name or "3 días".
        /// </summary>
        public string Etiqueta { get; set; }
        public int Total { get; set; }
    }

    /// <summary>
    /// Avance del proceso: solicitudes del ciclo y cuántas tienen ya la carpeta aceptada.
    /// </summary>
    public class DatosAvance
    {
        /// <summary>
        /// Aceptadas sums over the same rows as Total, so it never exceeds it.
        /// </summary>
        public int Total { get; set; }
        public int Aceptadas { get; set; }
    }

    /// <summary>
    /// Datos de los tableros de contratación: solicitudes de evaluación (Kardex_SolicitudEvaluaciones)
    /// del ciclo escolar vigente, agrupadas para cada gráfica.
    /// </summary>
    public class GraficasContratacion
    {
        // Estatus desde los que la carpeta del aspirante ya fue aceptada (nombres del catálogo sin
        // espacios, como en SolicitudesContratacion.EstutusContratosEnum).
        private const string estatusAceptada = "replace(f.EstatusContratos, ' ', '') in ('INFORMACIONCOTEJADA', 'ENESPERADECONTRATO', 'CONTRATADO', 'ENCENTROEDUCATIVO')";

        /// <summary>
        /// Grouping also by f.Orden lets the rows follow the catalog order. Statuses with no
        /// request in the cycle give no row.
        /// </summary>
        public List<DatosGraficas> ObtenDatosPorEstatus()
        {
            return Consulta<DatosGraficas>(@"select f.EstatusContratos as Etiqueta, count(*) as Total
                from Kardex_SolicitudEvaluaciones a
                inner join Catalogos_ctEstatusContratos f on a.IdEstatusContratacion = f.IdEstatusContratos
                where a.CicloEscolar = @CicloEscolar
                group by f.EstatusContratos, f.Orden order by f.Orden");
        }

        /// <summary>
        /// Requests whose area has no catalog match drop out through the inner join, and labels
        /// sort alphabetically.
        /// </summary>
        public List<DatosGraficas> ObtenDatosPorAreaConocimientoCategoria()
        {
            return Consulta<DatosGraficas>(@"select g.AreaConocimiento as Etiqueta, count(*) as Total
                from Kardex_SolicitudEvaluaciones a
                inner join Kardex_ctAreaConocimiento g on a.IdAreaConocimiento = g.IdAreaConocimiento
                where a.CicloEscolar = @CicloEscolar
                group by g.AreaConocimiento order by g.AreaConocimiento");
        }

        public List<DatosGraficas> ObtenDatosPorTipoRelacion()
        {
            return Consulta<DatosGraficas>(@"select r.RelacionLaboral as Etiqueta, count(*) as Total
                from Kardex_SolicitudEvaluaciones a
                inner join Catalogos_ctRelacionLaboral r on a.IdRelacionLaboral = r.IdRelacionLaboral
                where a.CicloEscolar = @CicloEscolar
                group by r.RelacionLaboral order by r.RelacionLaboral");
        }

        /// <summary>
        /// Días entre la solicitud y la primera cita de contratación del aspirante.
        /// </summary>
        public List<DatosGraficas> ObtenDatosPorTiempoAtencion()
        {
            // The inner query takes each request's earliest appointment and its day gap from the
            // request date, and requests without appointments drop out through the join. The outer
            // query counts requests per gap and sorts by the number, so "9 días" precedes "10
            // días". A first appointment two days after the request lands under "2 días".
            return Consulta<DatosGraficas>(@"select cast(t.Dias as varchar(10)) + ' días' as Etiqueta, count(*) as Total
                from (select datediff(day, a.FechaSolicitud, min(c.FechaCita)) as Dias
                      from Kardex_SolicitudEvaluaciones a
                      inner join Kardex_CitasContratacion c on c.IdKardexSolicitudEvaluacion = a.IdKardexSolicitudEvaluacion
                      where a.CicloEscolar = @CicloEscolar
                      group by a.IdKardexSolicitudEvaluacion, a.FechaSolicitud) t
                group by t.Dias order by t.Dias");
        }

        /// <summary>
        /// Solicitudes que contestaron cada encuesta.
        /// </summary>
        public List<DatosGraficas> ObtenDatosPorEncuesta()
        {
            // count distinct keeps a request that answered several questions of one survey from
            // counting once per answer.
            return Consulta<DatosGraficas>(@"select e.NombreEncuesta as Etiqueta, count(distinct r.IdKardexSolicitudEvaluacion) as Total
                from Kardex_PreguntaAdicionalContratoRespuesta r
                inner join Kardex_PreguntaAdicionalContrato p on r.IdKardexPreguntaAdicionalContrato = p.IdKardexPreguntaAdicionalContrato
                inner join Kardex_KardexEncuesta e on p.IdKardexEncuesta = e.IdKardexEncuesta
                inner join Kardex_SolicitudEvaluaciones a on r.IdKardexSolicitudEvaluacion = a.IdKardexSolicitudEvaluacion
                where a.CicloEscolar = @CicloEscolar
                group by e.NombreEncuesta order by e.NombreEncuesta");
        }

        /// <summary>
        /// Requests with a null Sexo form one group with a null label.
        /// </summary>
        public List<DatosGraficas> ObtenDatosPorGenero()
        {
            return Consulta<DatosGraficas>(@"select b.Sexo as Etiqueta, count(*) as Total
                from Kardex_SolicitudEvaluaciones a
                inner join Kardex_ctDatosPersonales b on a.IdKardexCandidato = b.IdKardex
                where a.CicloEscolar = @CicloEscolar
                group by b.Sexo order by b.Sexo");
        }

        /// <summary>
        /// With a null filter, counts every request of the cycle that matches both a status row and
        /// a labor relation row.
        /// </summary>
        public DatosAvance ObtenDatosAvance()
        {
            return ObtenAvance(null);
        }

        /// <summary>
        /// The text must equal RelacionLaboral as the database compares it.
        /// </summary>
        public DatosAvance ObtenDatosAvanceDocente()
        {
            return ObtenAvance("DOCENTE");
        }

        public DatosAvance ObtenDatosAvanceAdministrativo()
        {
            return ObtenAvance("ADMINISTRATIVO");
        }

        // Relación laboral nula: todas las solicitudes.
        private DatosAvance ObtenAvance(string RelacionLaboral)
        {
            // An aggregate without group by returns exactly one row, so First cannot fail. isnull
            // turns the null sum over zero rows into 0, so a cycle with no requests gives Total 0
            // and Aceptadas 0.
            return Consulta<DatosAvance>(@"select count(*) as Total,
                isnull(sum(case when " + estatusAceptada + @" then 1 else 0 end), 0) as Aceptadas
                from Kardex_SolicitudEvaluaciones a
                inner join Catalogos_ctEstatusContratos f on a.IdEstatusContratacion = f.IdEstatusContratos
                inner join Catalogos_ctRelacionLaboral r on a.IdRelacionLaboral = r.IdRelacionLaboral
                where a.CicloEscolar = @CicloEscolar and (@RelacionLaboral is null or r.RelacionLaboral = @RelacionLaboral)",
                RelacionLaboral).First();
        }

        /// <summary>
        /// When the cycle list is empty, FirstOrDefault yields null and reading CicloEscolar throws
        /// NullReferenceException. Otherwise both values go to the query in one anonymous parameter
        /// object.
        /// </summary>
        private List<T> Consulta<T>(string sql, string RelacionLaboral = null)
        {
            // El ciclo vigente es el más reciente del catálogo, como en Kardex_EvaluacionesController.
            string CicloEscolar = Kardex.cicloescolar.GetCiclosEscolares().FirstOrDefault().CicloEscolar;
            DapperQuery db = new DapperQuery("bdNovaEntities");
            List<T> result = db.connection.Query<T>(sql, new { CicloEscolar, RelacionLaboral }).ToList();
            db.Close();
            return result;
        }
    }
}
