using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models
{
    public class DistribucionPlazas
    {
        /// <summary>
        /// Shared static context, so repeated calls may return cached, tracked entities.
        /// </summary>
        private static bdNovaEntities db = new Nova.Models.bdNovaEntities();

        public static List<Catalogos_ctEstructuraOrganica> ObtenEstructura()
        {
            // Returns every structure row, not only active ones.
            return db.Catalogos_ctEstructuraOrganica.Select(
                EstructuraOrganica => EstructuraOrganica
                ).ToList();
        }
    }
}
