using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;

namespace Nova.Models.Estatus
{
    public class EstatusTrabajador
    {
        private static bdNovaEntities db = new bdNovaEntities();

        /// <summary>
        /// Loads every status group, with no filter and no ordering. Each call goes back to the
        /// database.
        /// </summary>
        public static List<Catalogos_ctGrupoEstatusTrabajador> ObtenGrupoEstatus()
        {
            // A context per call, not disposed, so lazy navigation on the returned rows still works.
            bdNovaEntities db = new bdNovaEntities();
            return db.Catalogos_ctGrupoEstatusTrabajador.Select(GrupoEstatus => GrupoEstatus).ToList();
        }
    }
}
