/*
 * Reads a worker's adverse notes and, for a worker who has any, a display name. The name query
 * owns and disposes its context after materializing its list; the notes query runs on the DbSet
 * the caller supplies.
 */
namespace Nova.Models.NotasDesfavorables
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.ComponentModel.DataAnnotations;
    using System.Collections;
    using System.Data.Entity;
    using System.Data.SqlClient;

    /// <summary>
    /// Static helpers that read adverse notes through a context created per call or passed in by
    /// the caller.
    /// </summary>
    public class NotaDesfavorable
    {
        /**** DB Variable****/
        public static bdNovaEntities db = new bdNovaEntities();

        public static IEnumerable ObtenNombreTrabajadorNotas(int Id)
        {
            using (var ctx = new bdNovaEntities())
            {
                // The inner joins start from the notes, so a worker without notes yields an empty
                // list. Distinct folds one row per note into one row per IdTrabajador and name, so
                // three notes give one row.
                return ctx.Kardex_stNotasDesfavorables.Join(ctx.Kardex_ctTrabajador, a => a.IdTrabajador, b => b.IdTrabajador, (a, b) => new { a, b }).Join(ctx.Kardex_ctDatosPersonales, c => c.b.IdKardex, c => c.IdKardex, (c, s) => new
                { IdTrabajador = c.a.IdTrabajador, Nombre = s.Nombre + " " + s.ApellidoPaterno + " " + s.ApellidoMaterno }).Distinct().Where(s => s.IdTrabajador == Id).ToList();
            }
        }

        public static List<Kardex_stNotasDesfavorables> GetNotasDesfavorables(DbSet<Kardex_stNotasDesfavorables> Notas, int IdTrabajador)
        {
            return Notas.Where(s => s.IdTrabajador == IdTrabajador).ToList();
        }
    }
}
