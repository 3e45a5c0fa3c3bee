/*
 * Static read-only queries over Entity Framework views and tables that return a worker's agreement
 * and category rows, payroll ids, names, dates and flags. The Get methods take a DbSet from the
 * caller and materialize the filtered rows with ToList, so they run on whatever context the caller
 * owns. The Obten methods go instead through the thread-static db context declared at the end.
 * Those keyed by IdTrabajador read one column of vwRelacionConvenioLaboralTrabajadoresVigentes;
 * those ending in 2 mostly key the same view by IdConvenioLaboralTrabajadorCategoria. Each lookup
 * is its own single-column query, so reading several fields of one worker costs one round trip per
 * field, and nothing here saves changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Entity;


namespace Nova.Models.Permuta
{
    /// <summary>
    /// Only static members, so every Obten call made on one thread shares the same db context.
    /// </summary>
    public class PermutasTrabajador
    {
        //Lista los Convenios l
        public static List<vwIdConvenioLaboralTrabajadorCategoria> GetPermutas(DbSet<vwIdConvenioLaboralTrabajadorCategoria> PermutaTrabajador, int IdTrabajador)
        {
            // Keeps rows of the worker whose status group is exactly ALTA and that are either not
            // cancelled or whose agreement end date has not passed; for example, a cancelled row
            // ending tomorrow is kept and a cancelled row that ended yesterday is dropped. Entity
            // Framework turns DateTime.Now inside the expression into the database's current time,
            // so the cutoff follows the server clock.
            return PermutaTrabajador.Where(s => s.IdTrabajador == IdTrabajador && s.GrupoEstatusTrabajador == "ALTA" 
          && (s.EsCancelado.Equals(false) || s.FechaTerminoConvenio >= DateTime.Now)).ToList();
        }


        public static List<vwRelacionConvenioLaboralTrabajadoresVigentes> GetPermutaTrabajador(DbSet<vwRelacionConvenioLaboralTrabajadoresVigentes> PermutaTrabajador, int IdTrabajador)
        {
            // Returns every row for the worker, with no status or date filter, ordered so the
            // latest FechaTermino comes first.
            return PermutaTrabajador.Where(s => s.IdTrabajador == IdTrabajador).OrderByDescending(c=>c.FechaTermino).ToList();
        }

        //Lista los Convenios l
        public static List<vwIdConvenioLaboralTrabajadorCategoria> GetPermutas2(DbSet<vwIdConvenioLaboralTrabajadorCategoria> PermutaTrabajador, int IdTrabajador)
        {
            // Same filter as GetPermutas, so for the same set and worker both return the same
            // rows.
            return PermutaTrabajador.Where(s => s.IdTrabajador == IdTrabajador && s.GrupoEstatusTrabajador == "ALTA"
          && (s.EsCancelado.Equals(false) || s.FechaTerminoConvenio >= DateTime.Now)).ToList();
        }


        //Lista los Convenios l
        public static List<vwIdConvenioLaboralTrabajadorCategoria> GetPermutas3(DbSet<vwIdConvenioLaboralTrabajadorCategoria> PermutaTrabajador, int IdTrabajador)
        {
            // Same filter as GetPermutas plus RelacionLaboral equal to BASE, so a worker whose
            // rows carry any other relation text gets an empty list.
            return PermutaTrabajador.Where(s => s.IdTrabajador == IdTrabajador && s.GrupoEstatusTrabajador == "ALTA" && s.RelacionLaboral == "BASE"
          && (s.EsCancelado.Equals(false) || s.FechaTerminoConvenio >= DateTime.Now)).ToList();
        }


        //Obtenemos ConvenioTrabajardoCategoria
        public static List<Convenios_stConvenioLaboralTrabajadorCategoria> GetPermutaConvenioLaboralTrabajadorCategoria(DbSet<Convenios_stConvenioLaboralTrabajadorCategoria> PermutarTrabajador, int IdConvenioLaboralTrabajadorCategoria)
        {
            // All category rows of one agreement-category id, with no date or status filter; an
            // unknown id yields an empty list, not an error.
            return PermutarTrabajador.Where(s => s.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria).ToList();
        }



        //Obtenemos ConvenioLaboralTrabajador sin fecha de termino
        public static List<Convenios_stConvenioLaboralTrabajador> GetRenuncia(DbSet<Convenios_stConvenioLaboralTrabajador> RenunciaTrabajador, int IdTrabajador)
        {
            // Only agreement rows with no end date, so an agreement given any FechaTermino, even a
            // future one, drops out of this list.
            return RenunciaTrabajador.Where(s => s.IdTrabajador == IdTrabajador && s.FechaTermino == null).ToList();
        }

        //Obtenemos ConvenioTrabajadorCategoria vigente
        public static List<Convenios_stConvenioLaboralTrabajadorCategoria> GetRenuncia2(DbSet<Convenios_stConvenioLaboralTrabajadorCategoria> RenunciaTrabajador2, int IdConvenioLaboralTrabajador)
        {
            // Keeps category rows of the agreement that are open-ended or end now or later; one
            // ending next month is kept, one that ended last week is not.
            return RenunciaTrabajador2.Where(s => s.IdConvenioLaboralTrabajador == IdConvenioLaboralTrabajador && (s.FechaTermino >= DateTime.Now || s.FechaTermino == null)).ToList();
        }

        //Obtenemos DistribucionPlazaCategoria vigente
        public static List<Plazas_stDistribucionPlazaCategoria> GetRenuncia3(DbSet<Plazas_stDistribucionPlazaCategoria> RenunciaTrabajador3, int IdDistribucionPlazaCategoria)
        {
            // Filters only on the EsVigente flag, not on dates.
            return RenunciaTrabajador3.Where(s => s.IdDistribucionPlazaCategoria == IdDistribucionPlazaCategoria && s.EsVigente.Equals(true)).ToList();
        }

        //Obtenemos EstatusTrabajador
        public static List<Kardex_stEstatusTrabajador> GetRenuncia4(DbSet<Kardex_stEstatusTrabajador> RenunciaTrabajador4, int IdConvenioLaboralTrabajadorCategoria)
        {
            // Returns every status row of the category, current and past alike; callers choose
            // among them.
            return RenunciaTrabajador4.Where(s => s.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria).ToList();
        }

        // Consulta la relacion Convenio Laboral
        public static int ObtenRelacionConvenioLaboral(int IdTrabajador)
        {
            // Each single-field lookup projects one column into an anonymous type so only that
            // column is selected. SingleOrDefault returns null when the worker has no row, and
            // reading the property then throws NullReferenceException; two or more rows throw
            // InvalidOperationException. The worker must therefore have exactly one row in the
            // view.
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdTrabajador == IdTrabajador)
            .Select(a => new {IdConvenioLaboralTrabajadorCategoria = a.IdConvenioLaboralTrabajadorCategoria })).SingleOrDefault()
            .IdConvenioLaboralTrabajadorCategoria;
        }

        //Consula nómina
        public static int ObtenNominaTrabajador1(int IdTrabajador)
        {
            int nmtr = 0;
            try
            {
                // Joins the worker's view row to payroll rows on the category id and takes the
                // highest IdNominaTrabajador; with matches 40, 52 and 47 the result is 52. No
                // match makes FirstOrDefault return null, and reading the property throws inside
                // the try, so the start value 0 is never returned.
                nmtr = (int)((db.vwRelacionConvenioLaboralTrabajadoresVigentes.Join(
                        db.Nomina_stNominaTrabajador,
                        a => a.IdConvenioLaboralTrabajadorCategoria, 
                        b => b.IdConvenioLaboralTrabajadorCategoria,
                        (a, b) => new { a, b }))
                        .Where(h => h.a.IdTrabajador == IdTrabajador)
                        .Select(h => new { IdNominaTrabajador = h.b.IdNominaTrabajador })
                        .OrderByDescending(aa => aa.IdNominaTrabajador)).FirstOrDefault().IdNominaTrabajador;
               
            }
            catch (Exception ex)
            {
                var ex2 = ex.GetOriginalException();
                // Any failure, an empty result or a database error alike, leaves as
                // ArgumentOutOfRangeException, so callers cannot tell the two apart by exception
                // type.
                throw new ArgumentOutOfRangeException(ex2.Message, "El trabajador no esta activo en la nomina actual");
            }
            return nmtr;
        }

        //Consula convenio laboral trabajador
        public static int ObtenConvenioLaboralTrabajador1(int IdTrabajador)
        {
            // Same exactly-one-row rule as ObtenRelacionConvenioLaboral.
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdTrabajador == IdTrabajador)
            .Select(a => new { IdConvenioLaboralTrabajador = a.IdConvenioLaboralTrabajador })).SingleOrDefault()
            .IdConvenioLaboralTrabajador;
        }

        //Consula distribución plaza categoria 
        public static int ObtenDsitribucionPlazaCategoria1(int IdTrabajador)
        {
            // The projected property name differs only in an accented letter from the view column;
            // it stays local to this query.
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdTrabajador == IdTrabajador)
            .Select(a => new { IdDistribuciónPlazaCategoria = a.IdDistribucionPlazaCategoria })).SingleOrDefault()
            .IdDistribuciónPlazaCategoria;
        }

        //Consula Estructura organica 
        public static int ObtenEstructuraOrganica1(int IdTrabajador)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdTrabajador == IdTrabajador)
            .Select(a => new { IdEstructuraOrganica = a.IdEstructuraOrganica })).SingleOrDefault()
            .IdEstructuraOrganica;
        }


        //Consula es comisionado
        public static bool ObtenEsComisionado1(int IdTrabajador)
        {
            // A worker with no row throws rather than reading as false, so callers cannot use this
            // to test existence.
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdTrabajador == IdTrabajador)
            .Select(a => new { EsComisionado = a.EsComisionado })).SingleOrDefault()
            .EsComisionado;
        }

        //Consula FechaInicioConvenio
        public static DateTime ObtenFechaInicioConvenio1(int IdTrabajador)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdTrabajador == IdTrabajador)
            .Select(a => new { FechaInicioConvenio = a.FechaInicioConvenio })).SingleOrDefault()
            .FechaInicioConvenio;
        }

        //Consula FechaTerminoConvenio
        public static string ObtenFechaTerminoConvenio1(int IdTrabajador)
        {
            // Returns the end date as text rather than a DateTime, so callers that compare dates
            // must parse it back.
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdTrabajador == IdTrabajador)
            .Select(a => new { FechaTerminoConvenio = a.FechaTerminoConvenio })).SingleOrDefault()
            .FechaTerminoConvenio.ToString();
        }

        //Consula EsCancelado
        public static bool ObtenEsCancelado1(int IdTrabajador)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdTrabajador == IdTrabajador)
            .Select(a => new { EsCancelado = a.EsCancelado })).SingleOrDefault()
            .EsCancelado;
        }

        //Consula UserID
        public static int ObtenUserId1(int IdTrabajador)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdTrabajador == IdTrabajador)
            .Select(a => new { UserId = a.UserId })).SingleOrDefault()
            .UserId;
        }

        //Consula FechaCreacion
        public static DateTime ObtenFechaCreacion1(int IdTrabajador)
        {
            // One query per field: building a full record from these methods runs one query for
            // each value read.
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdTrabajador == IdTrabajador)
            .Select(a => new { FechaCreacion = a.FechaCreacion })).SingleOrDefault()
            .FechaCreacion;
        }



        //Consula Categoria permuta
        public static int ObtenCategoriaPermuta(int IdTrabajador)
        {
            // Reads the view's IdCategoria; only the projected name carries the Permuta wording.
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdTrabajador == IdTrabajador)
            .Select(a => new { IdCategoriaPermuta = a.IdCategoria })).SingleOrDefault()
            .IdCategoriaPermuta;
        }

        //Consula Convenio Laboral
        public static int ObtenConvenioLaboral(int IdTrabajador)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdTrabajador == IdTrabajador)
            .Select(a => new { IdConvenioLaboral = a.IdConvenioLaboral })).SingleOrDefault()
            .IdConvenioLaboral;
        }

        //Consula Nombre
        public static string ObtenNombre1(int IdTrabajador)
        {
            // First name, paternal and maternal surnames come from three separate queries, each
            // with the same exactly-one-row rule.
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdTrabajador == IdTrabajador)
            .Select(a => new { Nombre1 = a.Nombre })).SingleOrDefault()
            .Nombre1;
        }

        //Consula Paterno
        public static string ObtenPaterno1(int IdTrabajador)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdTrabajador == IdTrabajador)
            .Select(a => new { ObtenPaterno1 = a.ApellidoPaterno })).SingleOrDefault()
            .ObtenPaterno1;
        }

        //Consula Materno
        public static string ObtenMaterno1(int IdTrabajador)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdTrabajador == IdTrabajador)
            .Select(a => new { ObtenMaterno1 = a.ApellidoMaterno })).SingleOrDefault()
            .ObtenMaterno1;
        }

        //Consula Convenio
        public static string ObtenConvenio1(int IdTrabajador)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdTrabajador == IdTrabajador)
            .Select(a => new { ObtenConvenio1 = a.ConvenioLaboral })).SingleOrDefault()
            .ObtenConvenio1;
        }

        //Consula Relacion
        public static string ObtenRelacion1(int IdTrabajador)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdTrabajador == IdTrabajador)
            .Select(a => new { ObtenRelacion1 = a.RelacionLaboral })).SingleOrDefault()
            .ObtenRelacion1;
        }

        //Consula Categoria
        public static string ObtenCategoria1(int IdTrabajador)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdTrabajador == IdTrabajador)
            .Select(a => new { ObtenCategoria1 = a.Categoria })).SingleOrDefault()
            .ObtenCategoria1;
        }

        //Lista los Convenios l
        public static List<vwIdConvenioLaboralTrabajadorCategoria> GetPermutas22(DbSet<vwIdConvenioLaboralTrabajadorCategoria> PermutaTrabajador)
        {
            // Unlike GetPermutas, this does not filter by worker.
            return PermutaTrabajador.Where(s => s.GrupoEstatusTrabajador == "ALTA"
          && (s.EsCancelado.Equals(false) || s.FechaTerminoConvenio >= DateTime.Now)).ToList();
        }

        // Consulta el Convenio Laboral
        public static int ObtenConvenioLaboral2(int IdConvenioLaboralTrabajadorCategoria2)
        {
            // Reads vwConvenioLaboralTrabjadorCategoriaIncidenciasSuplencias rather than the view
            // the other lookups use, so a category id present in one view and absent from the
            // other fails here but works in ObtenNombre2.
            return (db.vwConvenioLaboralTrabjadorCategoriaIncidenciasSuplencias.
                Where(a => a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria2)
            .Select(a => new { IdConvenioLaboral2 = a.IdConvenioLaboral })).SingleOrDefault()
            .IdConvenioLaboral2;
        }

        //Consula Categoria permuta
        public static int ObtenCategoriaPermuta2(int IdConvenioLaboralTrabajadorCategoria2)
        {
            // Same view as ObtenConvenioLaboral2; returns the category id for the given
            // agreement-category id.
            return (db.vwConvenioLaboralTrabjadorCategoriaIncidenciasSuplencias.
                Where(a => a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria2)
            .Select(a => new { IdCategoriaPermuta2 = a.IdCategoria })).SingleOrDefault()
            .IdCategoriaPermuta2;
        }

        //Consula Nombre
        public static string ObtenNombre2(int IdConvenioLaboralTrabajadorCategoria2)
        {
            // From here the lookups key the main view by agreement-category id instead of worker
            // id; exactly one view row must carry that id.
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria2)
            .Select(a => new { Nombre2 = a.Nombre })).SingleOrDefault()
            .Nombre2;
        }

        //Consula Paterno
        public static string ObtenPaterno2(int IdConvenioLaboralTrabajadorCategoria2)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria2)
            .Select(a => new { ObtenPaterno2 = a.ApellidoPaterno })).SingleOrDefault()
            .ObtenPaterno2;
        }

        //Consula Materno
        public static string ObtenMaterno2(int IdConvenioLaboralTrabajadorCategoria2)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria2)
            .Select(a => new { ObtenMaterno2 = a.ApellidoMaterno })).SingleOrDefault()
            .ObtenMaterno2;
        }

        //Consula Convenio
        public static string ObtenConvenio2(int IdConvenioLaboralTrabajadorCategoria2)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria2)
            .Select(a => new { ObtenConvenio2 = a.ConvenioLaboral })).SingleOrDefault()
            .ObtenConvenio2;
        }

        //Consula Relacion
        public static string ObtenRelacion2(int IdConvenioLaboralTrabajadorCategoria2)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria2)
            .Select(a => new { ObtenRelacion2 = a.RelacionLaboral })).SingleOrDefault()
            .ObtenRelacion2;
        }

        //Consula Categoria
        public static string ObtenCategoria2(int IdConvenioLaboralTrabajadorCategoria2)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria2)
            .Select(a => new { ObtenCategoria2 = a.Categoria })).SingleOrDefault()
            .ObtenCategoria2;
        }

        //Consula convenio laboral trabajador
        public static int ObtenConvenioLaboralTrabajador2(int IdConvenioLaboralTrabajadorCategoria2)
        {
            // Returns the agreement-worker id for the category row, the key GetRenuncia2 expects.
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria2)
            .Select(a => new { IdConvenioLaboralTrabajador2 = a.IdConvenioLaboralTrabajador })).SingleOrDefault()
            .IdConvenioLaboralTrabajador2;
        }

        //Consula distribución plaza categoria 
        public static int ObtenDsitribucionPlazaCategoria2(int IdConvenioLaboralTrabajadorCategoria2)
        {
            // Same exactly-one-row rule; the result feeds lookups such as GetRenuncia3 that take a
            // distribution id.
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria2)
            .Select(a => new { IdDistribuciónPlazaCategoria2 = a.IdDistribucionPlazaCategoria })).SingleOrDefault()
            .IdDistribuciónPlazaCategoria2;
        }

        //Consula Estructura organica 
        public static int ObtenEstructuraOrganica2(int IdConvenioLaboralTrabajadorCategoria2)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria2)
            .Select(a => new { IdEstructuraOrganica2 = a.IdEstructuraOrganica })).SingleOrDefault()
            .IdEstructuraOrganica2;
        }


        //Consula es comisionado
        public static bool ObtenEsComisionado2(int IdConvenioLaboralTrabajadorCategoria2)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria2)
            .Select(a => new { EsComisionado2 = a.EsComisionado })).SingleOrDefault()
            .EsComisionado2;
        }


        //Consula FechaInicioConvenio
        public static DateTime ObtenFechaInicioConvenio2(int IdConvenioLaboralTrabajadorCategoria2)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria2)
            .Select(a => new { FechaInicioConvenio2 = a.FechaInicioConvenio })).SingleOrDefault()
            .FechaInicioConvenio2;
        }

        //Consula FechaTerminoConvenio
        public static string ObtenFechaTerminoConvenio2(int IdConvenioLaboralTrabajadorCategoria2)
        {
            // Text form of the end date, as in ObtenFechaTerminoConvenio1.
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria2)
            .Select(a => new { FechaTerminoConvenio2 = a.FechaTerminoConvenio })).SingleOrDefault()
            .FechaTerminoConvenio2.ToString();
        }

        //Consula EsCancelado
        public static bool ObtenEsCancelado2(int IdConvenioLaboralTrabajadorCategoria2)
        {
            // A missing row throws rather than reading as not cancelled.
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria2)
            .Select(a => new { EsCancelado2 = a.EsCancelado })).SingleOrDefault()
            .EsCancelado2;
        }

        //Consula UserID
        public static int ObtenUserId2(int IdConvenioLaboralTrabajadorCategoria2)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria2)
            .Select(a => new { UserId2 = a.UserId })).SingleOrDefault()
            .UserId2;
        }

        //Consula FechaCreacion
        public static DateTime ObtenFechaCreacion2(int IdConvenioLaboralTrabajadorCategoria2)
        {
            return (db.vwRelacionConvenioLaboralTrabajadoresVigentes.Where(a => a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria2)
            .Select(a => new { FechaCreacion2 = a.FechaCreacion })).SingleOrDefault()
            .FechaCreacion2;
        }

        //Consula Nómina
        public static System.Collections.IEnumerable ObtenFechaInicioNomina(int IdConvenioLaboralTrabajadorCategoria)
        {
            // Chains two joins, category view to payroll-worker rows to payroll rows, then keeps
            // those for the given category id. A category that appears in three payrolls yields
            // three entries. The result is a non-generic IEnumerable of anonymous objects holding
            // FechaInicioNomina and the id, so callers reach the fields only through data binding,
            // reflection or dynamic.
            return (db.vwConvenioLaboralTrabjadorCategoriaIncidenciasSuplencias.Join(
                db.Nomina_stNominaTrabajador,
                a => a.IdConvenioLaboralTrabajadorCategoria,
                 b => b.IdConvenioLaboralTrabajadorCategoria,
                (a, b) => new { a, b }
                ).Join(db.Nomina_stNomina, c => c.b.IdNomina, d => d.IdNomina,
                (c, d) => new { FechaInicioNomina = d.FechaInicio, c.a.IdConvenioLaboralTrabajadorCategoria })
                .Where(z => z.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria)).ToList();
        }

        //Consula Nómina
        public static int ObtenNominaTrabajador2(int IdConvenioLaboralTrabajadorCategoria2)
        {
            // Same highest-id choice as ObtenNominaTrabajador1 but keyed by category id and with
            // no try block, so an empty result reaches the caller as NullReferenceException.
            int r3 = (int)((db.vwRelacionConvenioLaboralTrabajadoresVigentes.Join(
                        db.Nomina_stNominaTrabajador,
                        a => a.IdConvenioLaboralTrabajadorCategoria,
                        b => b.IdConvenioLaboralTrabajadorCategoria,
                        (a, b) => new { a, b }))
                        .Where(h => h.a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria2)
                        .Select(h => new { IdNominaTrabajador2 = h.b.IdNominaTrabajador })
                        .OrderByDescending(bb => bb.IdNominaTrabajador2)).FirstOrDefault().IdNominaTrabajador2;

            return r3;
        }

        //Consula FechaInicioIncidencia
        public static DateTime ObtenFechaInicioIncidencia(int IdConvenioLaboralTrabajadorCategoria2)
        {
            // Joins the category view to incidence rows and keeps only incidences with type id 6.
            // Exactly one such incidence must exist: none throws NullReferenceException on the
            // property read, two or more throw InvalidOperationException.
            return (db.vwIdConvenioLaboralTrabajadorCategoria.Join(
                db.IncidenciaPermiso_stIncidenciaTrabajador,
                a => a.IdConvenioLaboralTrabajadorCategoria,
                b => b.IdConvenioLaboralTrabajadorCategoria,
                (a, b) => new { a, b })
                .Where(h => h.a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria2)
                .Select(m => new { FechaInicioIncidencia = m.b.FechaInicio, m.b.IdTipoIncidencia })
                .Where(m => m.IdTipoIncidencia == 6)).SingleOrDefault().FechaInicioIncidencia;
        }

        // consulta el idEstatusTrabajador de ALTA POR PERMUTA del catalogo CatalogoEstatusTrabajador 
        public static int ObtenIdEstatusTrabajador()
        {
            // Finds the catalog id by exact status text, so the catalog must hold exactly one row
            // with that wording.
            return (db.Catalogos_ctEstatusTrabajador.Where(a => a.EstatusTrabajador == "ALTA POR PERMUTA")
             .Select(a => new { IdEstatusTrabajador = a.IdEstatusTrabajador })).SingleOrDefault()
             .IdEstatusTrabajador;
        }

        /// <summary>
        /// One context per thread, so two requests never share it; the lookups above project
        /// their columns and track no entities.
        /// </summary>
        public static bdNovaEntities db { get { return contexto ?? (contexto = new bdNovaEntities()); } }
        /// <summary>
        /// Each thread has its own copy of this field, null at first; the db getter fills it on
        /// first use and reuses it on that thread afterwards.
        /// </summary>
        [ThreadStatic] static bdNovaEntities contexto;

    }
}
