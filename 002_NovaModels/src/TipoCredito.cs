using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models
{
    public class TipoCredito
    {
        /// <summary>
        /// A single static context shared by every request; its tracked entities and cache persist
        /// for the process lifetime.
        /// </summary>
        private static bdNovaEntities db = new Nova.Models.bdNovaEntities();

        public static List<Deducciones_ctDeduccion> ObtenDeduccion()
        {
            return db.Deducciones_ctDeduccion.Select(
                Deduccion => Deduccion
                ).ToList();
        }
    }
}
