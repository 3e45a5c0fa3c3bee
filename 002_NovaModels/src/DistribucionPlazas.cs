using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models
{
    public class DistribucionPlazas
    {
        /// <summary>
        /// Shared static context; ObtenEstructura opens its own context per call instead.
        /// </summary>
        private static bdNovaEntities db = new Nova.Models.bdNovaEntities();

        public static List<Catalogos_ctEstructuraOrganica> ObtenEstructura()
        {
            // Returns every structure row, not only active ones.
            // A context per call, not disposed, so lazy navigation on the returned rows still works.
            var ctx = new Nova.Models.bdNovaEntities();
            return ctx.Catalogos_ctEstructuraOrganica.Select(
                EstructuraOrganica => EstructuraOrganica
                ).ToList();
        }
    }
}
