/*
 * Decides whether a requested date range collides with records already stored for a worker, and
 * also carries a flat set of worker and leave fields. Each check opens its own DapperQuery on
 * bdNovaEntities, loads candidate rows into a list with a Dapper query, and tests them in memory
 * with one shared predicate. That predicate amounts to an inclusive overlap test: a row matches
 * when the new start is on or before its end and the new end is on or after its start. The methods
 * share no state, so they can be called in any order.
 */
using Dapper;
using Nova.Libraries;
using Nova.Models;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Web;
using System.Web.Helpers;
using System.Web.UI.WebControls;

namespace Nova.Models
{
    /// <summary>
    /// Holds one worker's leave or permission row for display: names, category, start and end
    /// dates, statuses, organisational structure, convenio link and incidence. None of the overlap
    /// methods below read these properties; they work only from their arguments and from rows
    /// fetched from the database.
    /// </summary>
    public class LicenciasPermisos
    {

        public int Ide { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public string Categoria { get; set; }
        /// <summary>
        /// Both dates are plain DateTime, so they carry a time of day, and every comparison against
        /// them is exact to that time.
        /// </summary>
        public DateTime FechaInicio { get; set; }
        public DateTime FechaTermino { get; set; }
        public string EstatusTrabajador { get; set; }
        public string EstructuraOrganica { get; set; }
        public string EstructuraOrganicaPadre { get; set; }
        public string EstructuraOrganicaPadrePlaza { get; set; }
        public string RelacionConvenioLaboral { get; set; }
        public string Incidencia { get; set; }
        public string Estatus { get; set; }

        /// <summary>
        /// Checks whether the dates in idcltc overlap any stored incidence of permiso type 5 for
        /// the same IdConvenioLaboralTrabajadorCategoria. Of the argument, only that id and its two
        /// dates are read.
        /// </summary>
        public bool HayTraslape(IncidenciaPermiso_stIncidenciaTrabajador idcltc)
        {
         
            Nova.Libraries.DapperQuery conn = new Nova.Libraries.DapperQuery("bdNovaEntities");

            // The join to Catalogos_ctTipoIncidencia exists so the filter can use the catalogue's
            // IdTipoIncidenciaPermiso; only rows whose type has value 5 come back.
            string sSql = "SELECT IdIncidenciaTrabajador, IdConvenioLaboralTrabajadorCategoria, a.IdTipoIncidencia, FechaInicio, FechaTermino, Observaciones, UserId, FechaCreacion, \r\n                                     IdNominaTrabajador, EsAplicada, EsSubsecuente, IdIncidenciaTrabajadorPadre, \r\n                                     IdConvenioLaboralTrabajadorCategoriaRegistro, Autorizo, IdConvenioLaboralTrabajadorCategoriaAutorizo, IdIncidenciaJustificacion,  \r\n                                      Horas\r\n                                     FROM IncidenciaPermiso_stIncidenciaTrabajador a\r\n                                     inner join Catalogos_ctTipoIncidencia b on a.IdTipoIncidencia=b.IdTipoIncidencia \r\n                                     where  IdConvenioLaboralTrabajadorCategoria=@idcltc and (  b.IdTipoIncidenciaPermiso=5)";

            // The anonymous property name idcltc binds to @idcltc in the SQL. ToList reads every
            // row before the next line closes the connection, so the check below runs on data
            // already in memory.
            var hayTraslape = conn.connection.Query <IncidenciaPermiso_stIncidenciaTrabajador>(sSql, new { idcltc = idcltc.IdConvenioLaboralTrabajadorCategoria }).ToList();
            conn.Close();

            // Because && binds tighter than ||, the OR of AND groups reduces to start <=
            // e.FechaTermino and end >= e.FechaInicio. Example: for a row from day 10 to day 20, a
            // request from day 5 to day 10 matches the first group, since touching endpoints
            // count, while a request from day 21 to day 25 matches none. The last two terms also
            // match a request starting inside a row when its end is null, and any row whose
            // FechaTermino is null, whatever the requested dates.
            var sol = hayTraslape.Any(e =>
                (idcltc.FechaInicio <= e.FechaInicio && idcltc.FechaInicio <= e.FechaTermino)
                && (idcltc.FechaTermino>= e.FechaInicio && idcltc.FechaTermino<= e.FechaTermino) ||
                (idcltc.FechaInicio == e.FechaInicio && idcltc.FechaInicio <= e.FechaTermino)
                && (idcltc.FechaTermino >= e.FechaInicio && idcltc.FechaTermino <= e.FechaTermino) ||
                (idcltc.FechaInicio <= e.FechaInicio && idcltc.FechaInicio <= e.FechaTermino)
                && (idcltc.FechaTermino >= e.FechaInicio && idcltc.FechaTermino == e.FechaTermino) ||
                (idcltc.FechaInicio >= e.FechaInicio && idcltc.FechaInicio <= e.FechaTermino)
                && (idcltc.FechaTermino >= e.FechaInicio && idcltc.FechaTermino >= e.FechaTermino) ||
                (idcltc.FechaInicio == e.FechaInicio && idcltc.FechaInicio <= e.FechaTermino)
                && (idcltc.FechaTermino >= e.FechaInicio && idcltc.FechaTermino == e.FechaTermino) ||
                (idcltc.FechaInicio >= e.FechaInicio && idcltc.FechaInicio <= e.FechaTermino)
                && (idcltc.FechaTermino >= e.FechaInicio && idcltc.FechaTermino <= e.FechaTermino) ||
                (idcltc.FechaInicio <= e.FechaInicio && idcltc.FechaInicio <= e.FechaTermino)
                && (idcltc.FechaTermino >= e.FechaInicio && idcltc.FechaTermino >= e.FechaTermino) ||
                (idcltc.FechaInicio == e.FechaInicio && idcltc.FechaInicio <= e.FechaTermino)
                && (idcltc.FechaTermino >= e.FechaInicio && idcltc.FechaTermino >= e.FechaTermino) ||
                (idcltc.FechaInicio >= e.FechaInicio && idcltc.FechaInicio <= e.FechaTermino)
                && (idcltc.FechaTermino >= e.FechaInicio && idcltc.FechaTermino == e.FechaTermino) ||
                (idcltc.FechaInicio >= e.FechaInicio && idcltc.FechaInicio <= e.FechaTermino)
                && idcltc.FechaTermino == null ||
                e.FechaTermino == null
                  
                 );


            return sol;
        }

        /// <summary>
        /// Checks fi to ff for category idcltc against stored incidences of permiso types 2, 4 or
        /// 10. Only if none collide does it check open substitution requests in which idks is the
        /// substitute. idts narrows the incidence query: 7 leaves out two incidence names, 17
        /// leaves out one, and any other value, including the default 0, leaves out none.
        /// </summary>
        public bool HayTraslapeComision(int idks,int idcltc,DateTime fi,DateTime ff,int idts=0)
        {
            Nova.Libraries.DapperQuery conn = new Nova.Libraries.DapperQuery("bdNovaEntities");
            string sql = "";
            // Each fragment ends in "and" so it joins directly before the
            // IdConvenioLaboralTrabajadorCategoria condition; with the empty fragment the WHERE
            // clause starts at that condition.
            if (idts == 7)
                sql = " b.Incidencia<>'LICENCIA SIN GOCE DE SUELDO POR CAMBIO DE NOMINA' and  b.Incidencia<>'COMISIÓN POR CAMBIO DE NÓMINA' and ";
            else if (idts == 17)
                sql = " b.Incidencia<>'LICENCIA SIN GOCE DE SUELDO POR CAMBIO DE NOMINA' and ";

            string sSql = "SELECT IdIncidenciaTrabajador, IdConvenioLaboralTrabajadorCategoria, a.IdTipoIncidencia, FechaInicio, FechaTermino, Observaciones, UserId, FechaCreacion, \r\n                                     IdNominaTrabajador, EsAplicada, EsSubsecuente, IdIncidenciaTrabajadorPadre, \r\n                                     IdConvenioLaboralTrabajadorCategoriaRegistro, Autorizo, IdConvenioLaboralTrabajadorCategoriaAutorizo, IdIncidenciaJustificacion,  \r\n                                      Horas\r\n                                     FROM IncidenciaPermiso_stIncidenciaTrabajador a\r\n                                     inner join Catalogos_ctTipoIncidencia b on a.IdTipoIncidencia=b.IdTipoIncidencia \r\n                                     where  "+sql+" IdConvenioLaboralTrabajadorCategoria=@idcltc and (b.IdTipoIncidenciaPermiso=2 or b.IdTipoIncidenciaPermiso=4 or b.IdTipoIncidenciaPermiso=10)";

            // Here idcltc is the int argument itself, bound by name to @idcltc.
            var hist = conn.connection.Query<IncidenciaPermiso_stIncidenciaTrabajador>(sSql, new { idcltc }).ToList();

            // Same inclusive overlap test as in HayTraslape, using fi and ff. Any row whose
            // FechaTermino is null matches.
            var Comision = hist.Any(e =>
                (fi <= e.FechaInicio && fi <= e.FechaTermino)
                && (ff >= e.FechaInicio && ff <= e.FechaTermino) ||
                (fi == e.FechaInicio && fi <= e.FechaTermino)
                && (ff >= e.FechaInicio && ff <= e.FechaTermino) ||
                (fi <= e.FechaInicio && fi <= e.FechaTermino)
                && (ff >= e.FechaInicio && ff == e.FechaTermino) ||
                (fi >= e.FechaInicio && fi <= e.FechaTermino)
                && (ff >= e.FechaInicio && ff >= e.FechaTermino) ||
                (fi == e.FechaInicio && fi <= e.FechaTermino)
                && (ff >= e.FechaInicio && ff == e.FechaTermino) ||
                (fi >= e.FechaInicio && fi <= e.FechaTermino)
                && (ff >= e.FechaInicio && ff <= e.FechaTermino) ||
                (fi <= e.FechaInicio && fi <= e.FechaTermino)
                && (ff >= e.FechaInicio && ff >= e.FechaTermino) ||
                (fi == e.FechaInicio && fi <= e.FechaTermino)
                && (ff >= e.FechaInicio && ff >= e.FechaTermino) ||
                (fi >= e.FechaInicio && fi <= e.FechaTermino)
                && (ff >= e.FechaInicio && ff == e.FechaTermino) ||
                e.FechaTermino == null
                );


            bool sol = Comision;
            // The substitution query runs only when no incidence overlaps, so a true Comision is
            // returned without reading Nomina_SuplenciasSolicitudes.
            if (!Comision)
            {
                // Selects requests still marked esatendida = 0 in which idkardexsuplente equals
                // idks.
                sSql = "selecT * from Nomina_SuplenciasSolicitudes\r\n                                     where  idkardexsuplente=@idks and esatendida=0";


              // Reuses the connection opened at the top, which stays open until after this branch.
              var Suplencia = conn.connection.Query<Nomina_SuplenciasSolicitudes>(sSql, new { idks }).ToList();
                sol = Suplencia.Any(e =>
               (fi <= e.FechaInicio && fi <= e.FechaTermino)
               && (ff >= e.FechaInicio && ff <= e.FechaTermino) ||
               (fi == e.FechaInicio && fi <= e.FechaTermino)
               && (ff >= e.FechaInicio && ff <= e.FechaTermino) ||
               (fi <= e.FechaInicio && fi <= e.FechaTermino)
               && (ff >= e.FechaInicio && ff == e.FechaTermino) ||
               (fi >= e.FechaInicio && fi <= e.FechaTermino)
               && (ff >= e.FechaInicio && ff >= e.FechaTermino) ||
               (fi == e.FechaInicio && fi <= e.FechaTermino)
               && (ff >= e.FechaInicio && ff == e.FechaTermino) ||
               (fi >= e.FechaInicio && fi <= e.FechaTermino)
               && (ff >= e.FechaInicio && ff <= e.FechaTermino) ||
               (fi <= e.FechaInicio && fi <= e.FechaTermino)
               && (ff >= e.FechaInicio && ff >= e.FechaTermino) ||
               (fi == e.FechaInicio && fi <= e.FechaTermino)
               && (ff >= e.FechaInicio && ff >= e.FechaTermino) ||
               (fi >= e.FechaInicio && fi <= e.FechaTermino)
               && (ff >= e.FechaInicio && ff == e.FechaTermino) ||
               e.FechaTermino == null
                 );
            }
            // Closing here rather than after the first query keeps the connection available to the
            // optional second query.
            conn.Close();
            return sol;
        }


        /// <summary>
        /// Checks fi to ff against open substitution requests in which idks is the person
        /// substituted (idkardexsuplido), the counterpart of the idkardexsuplente query in
        /// HayTraslapeComision. With idts 7, requests whose idtiposuplencia is 17 are ignored; any
        /// other idts value filters nothing.
        /// </summary>
        public bool HayTraslapeLicencia(int idks, DateTime fi, DateTime ff,int idts=0)
        {
            string sql = "";
            if (idts == 7)
                sql = " idtiposuplencia<>17 and  ";
            Nova.Libraries.DapperQuery conn = new Nova.Libraries.DapperQuery("bdNovaEntities");
            string sSql = "";
            bool sol = false;


            // The optional fragment ends in "and" so it sits directly before the idkardexsuplido
            // condition.
            sSql = "selecT * from Nomina_SuplenciasSolicitudes\r\n                                     where  "+sql+" idkardexsuplido=@idks and esatendida=0";

            var hist = conn.connection.Query<Nomina_SuplenciasSolicitudes>(sSql, new { idks }).ToList();
            // Same inclusive overlap test; for example, a pending request from day 1 to day 15
            // collides with fi on day 15 and ff on day 30, because the shared day counts.
            sol = hist.Any(e =>
           (fi <= e.FechaInicio && fi <= e.FechaTermino)
           && (ff >= e.FechaInicio && ff <= e.FechaTermino) ||
           (fi == e.FechaInicio && fi <= e.FechaTermino)
           && (ff >= e.FechaInicio && ff <= e.FechaTermino) ||
           (fi <= e.FechaInicio && fi <= e.FechaTermino)
           && (ff >= e.FechaInicio && ff == e.FechaTermino) ||
           (fi >= e.FechaInicio && fi <= e.FechaTermino)
           && (ff >= e.FechaInicio && ff >= e.FechaTermino) ||
           (fi == e.FechaInicio && fi <= e.FechaTermino)
           && (ff >= e.FechaInicio && ff == e.FechaTermino) ||
           (fi >= e.FechaInicio && fi <= e.FechaTermino)
           && (ff >= e.FechaInicio && ff <= e.FechaTermino) ||
           (fi <= e.FechaInicio && fi <= e.FechaTermino)
           && (ff >= e.FechaInicio && ff >= e.FechaTermino) ||
           (fi == e.FechaInicio && fi <= e.FechaTermino)
           && (ff >= e.FechaInicio && ff >= e.FechaTermino) ||
           (fi >= e.FechaInicio && fi <= e.FechaTermino)
           && (ff >= e.FechaInicio && ff == e.FechaTermino) ||
           e.FechaTermino == null
             );


            conn.Close();
            return sol;
        }

        /// <summary>
        /// Checks fi to ff against the worker's contract history from
        /// vwDatosAspirantesTrabajadoresHistorial for idkardex idks, skipping rows whose
        /// estatustrabajador is ASPIRANTE.
        /// </summary>
        public bool HayTraslapeContratosHistorial(int idks,DateTime fi,DateTime ff,int idts=0)
        {
            Nova.Libraries.DapperQuery conn = new Nova.Libraries.DapperQuery("bdNovaEntities");
          
            string sSql = "";
            bool sol = false;
            sSql = "selecT * from [vwDatosAspirantesTrabajadoresHistorial]\r\n                                     where   idkardex=@idks and estatustrabajador<>'ASPIRANTE'";
           

            // Dapper maps the view's columns to vwDatosAspirantesTrabajadoresHistorial by name.
            // The check below reads only FechaInicio and FechaTermino.
            var hist = conn.connection.Query<vwDatosAspirantesTrabajadoresHistorial>(sSql, new { idks }).ToList();
            // Same inclusive overlap test. A history row whose FechaTermino is null matches every
            // requested range.
            sol = hist.Any(e =>
           (fi <= e.FechaInicio && fi <= e.FechaTermino)
           && (ff >= e.FechaInicio && ff <= e.FechaTermino) ||
           (fi == e.FechaInicio && fi <= e.FechaTermino)
           && (ff >= e.FechaInicio && ff <= e.FechaTermino) ||
           (fi <= e.FechaInicio && fi <= e.FechaTermino)
           && (ff >= e.FechaInicio && ff == e.FechaTermino) ||
           (fi >= e.FechaInicio && fi <= e.FechaTermino)
           && (ff >= e.FechaInicio && ff >= e.FechaTermino) ||
           (fi == e.FechaInicio && fi <= e.FechaTermino)
           && (ff >= e.FechaInicio && ff == e.FechaTermino) ||
           (fi >= e.FechaInicio && fi <= e.FechaTermino)
           && (ff >= e.FechaInicio && ff <= e.FechaTermino) ||
           (fi <= e.FechaInicio && fi <= e.FechaTermino)
           && (ff >= e.FechaInicio && ff >= e.FechaTermino) ||
           (fi == e.FechaInicio && fi <= e.FechaTermino)
           && (ff >= e.FechaInicio && ff >= e.FechaTermino) ||
           (fi >= e.FechaInicio && fi <= e.FechaTermino)
           && (ff >= e.FechaInicio && ff == e.FechaTermino) ||
           e.FechaTermino == null
             );


            // The rows are already in memory, so closing after the check changes nothing about the
            // result.
            conn.Close();
            return sol;
        }
    }

    
}
