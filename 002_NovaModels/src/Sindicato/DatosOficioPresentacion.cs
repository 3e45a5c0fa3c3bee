/*
 * Loads one evaluation request as a flat record for the presentation letter. GetDatosContrato
 * joins the request to its candidate, workplace, assignment, category, labor relation,
 * substitution type, knowledge area and evaluation result, and Dapper maps each column onto the
 * property of the same name. Firma comes from a separate call after the query, and a missing
 * request raises ArgumentException.
 */
using Dapper;
using Nova.Libraries;
using System;

namespace Nova.Models.Sindicato
{
    /// <summary>
    /// Datos de una solicitud de evaluación para el oficio de presentación y el resultado de la
    /// evaluación (reportes PDF de Candidato).
    /// </summary>
    public class DatosOficioPresentacion
    {
        public long IdKardexSolicitudEvaluacion { get; set; }
        public string NombreCompleto { get; set; }
        public string Categoria { get; set; }
        public string Adscripcion { get; set; }
        public string UbicacionFisica { get; set; }
        public int IdModalidadEstudio { get; set; }
        public string RelacionLaboral { get; set; }
        public string TipoSuplencia { get; set; }
        public bool EsPorNecesidadCentro { get; set; }
        public string CicloEscolar { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaTermino { get; set; }
        /// <summary>
        /// The query turns a null HorasSemanaMes into 0, which lets it map onto this non-nullable
        /// int.
        /// </summary>
        public int HorasSemanaMes { get; set; }
        public string AreaConocimiento { get; set; }
        public string NumeroOficio { get; set; }
        /// <summary>
        /// Nullable, like EsAceptable, because the result row is left-joined; both are null, and
        /// NumeroOficio too, when the candidate has no result for that area.
        /// </summary>
        public DateTime? FechaEvaluacion { get; set; }
        public bool? EsAceptable { get; set; }
        public string Firma { get; set; }

        /// <summary>
        /// Lee la solicitud con su candidato, plaza, suplencia y resultado de evaluación (el resultado
        /// se liga por candidato y área de conocimiento, como en Kardex_Evaluaciones).
        /// </summary>
        public DatosOficioPresentacion GetDatosContrato(int id)
        {
            // NombreCompleto joins the parts with single spaces, so Nombre N, ApellidoPaterno P
            // and ApellidoMaterno M give "N P M"; under SQL Server's default null handling one
            // null part makes the whole name null.
            string query = @"
                select a.IdKardexSolicitudEvaluacion
                    ,b.Nombre+SPACE(1)+b.ApellidoPaterno+SPACE(1)+b.ApellidoMaterno as NombreCompleto
                    ,dd.Categoria
                    ,cc.EstructuraOrganica as Adscripcion
                    ,bb.EstructuraOrganica as UbicacionFisica
                    ,bb.IdModalidadEstudio
                    ,ee.RelacionLaboral
                    ,e.TipoSuplencia
                    ,a.CicloEscolar
                    ,a.FechaInicio
                    ,a.FechaTermino
                    ,HorasSemanaMes=isnull(a.HorasSemanaMes,0)
                    ,g.AreaConocimiento
                    ,m.NumeroOficio
                    ,m.FechaEvaluacion
                    ,m.EsAceptable
                from Kardex_SolicitudEvaluaciones a
                inner join Kardex_ctDatosPersonales b on a.IdKardexCandidato=b.IdKardex
                inner join Catalogos_ctEstructuraOrganica bb on a.IdEstructuraOrganicaLaboraFisicamente=bb.IdEstructuraOrganica
                left join Catalogos_ctEstructuraOrganica cc on a.IdEstructuraOrganicaAdscripcion=cc.IdEstructuraOrganica
                left join Plazas_ctCategoria dd on dd.IdCategoria=a.IdCategoriaAspirante
                inner join Catalogos_ctRelacionLaboral ee on ee.IdRelacionLaboral=a.IdRelacionLaboral
                left join Nomina_SuplenciaTipo e on e.IdTipoSuplencia=a.IdTipoSuplencia
                left join Kardex_ctAreaConocimiento g on g.IdAreaConocimiento=a.IdAreaConocimiento
                left join Kardex_ResultadoEvaluacion m on m.IdKardex=a.IdKardexCandidato and m.IdAreaConocimiento=a.IdAreaConocimiento
                where a.IdKardexSolicitudEvaluacion=@id";
            var cnx = new DapperQuery("bdNovaEntities");
            // QuerySingleOrDefault returns null when no row matches and throws if the joins yield
            // more than one, for instance several result rows for the same candidate and area.
            var datos = cnx.connection.QuerySingleOrDefault<DatosOficioPresentacion>(query, new { id });
            cnx.Close();
            if (datos == null)
                throw new ArgumentException("No existe la solicitud de evaluación " + id);
            // Firma is not a query column, so it is set only after the row is known to exist.
            datos.Firma = Kardex_ctDatosPersonales.getJefeRecursosHumanos();
            return datos;
        }
    }
}
