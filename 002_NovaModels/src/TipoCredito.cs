using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models
{
    public class TipoCredito
    {
        /// <summary>
        /// A single static context; its tracked entities and cache persist
        /// for the process lifetime. Queries below use their own context per call.
        /// </summary>
        private static bdNovaEntities db = new Nova.Models.bdNovaEntities();

        public static List<Deducciones_ctDeduccion> ObtenDeduccion()
        {
            var contexto = new Nova.Models.bdNovaEntities();
            return contexto.Deducciones_ctDeduccion.Select(
                Deduccion => Deduccion
                ).ToList();
        }
    }
}
