/*
 * Reads a worker's display name and payment accounts through the Entity Framework model. The name
 * lookup opens and disposes its own context, materializing its list first. The account lookup runs
 * on whatever DbSet the caller passes in, so its rows belong to that caller's context.
 */
namespace Nova.Models.CuentasPago
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;


    /// <summary>
    /// Static helpers for a worker's payment accounts; queries here open a short-lived context of
    /// their own for each call.
    /// </summary>
    public class CuentasPago
    {
        /**** DB Variable****/
        public static bdNovaEntities db = new bdNovaEntities();

        public static IEnumerable ObtenNombreTrabajadorCuentasPago(int Id)
        {
            using (var ctx = new bdNovaEntities())
            {
                // ToList runs the query before the using block disposes ctx. The result holds
                // anonymous objects, so callers see only IEnumerable, which is empty when Id
                // matches no worker.
                return ctx.Kardex_ctTrabajador.Where(q => q.IdTrabajador == Id)
                    .Select(d => new
                {
                    IdTrabajador = d.IdTrabajador,
                    Nombre = d.Kardex_ctDatosPersonales.Nombre +
                             " " +
                             d.Kardex_ctDatosPersonales.ApellidoPaterno +
                             " " +
                             d.Kardex_ctDatosPersonales.ApellidoMaterno
                }).ToList();
            }
        }

        public static List<Kardex_stTrabajadorCuentas> GetCuentasPago(DbSet<Kardex_stTrabajadorCuentas> CuentasPago, int IdTrabajador)
        {
            // Sorting descending on EsVigente puts rows with the highest flag value first.
            return CuentasPago.Where(s => s.IdTrabajador == IdTrabajador)
                .OrderByDescending(x=> x.EsVigente)
                .ToList();
        }
    }   
}
