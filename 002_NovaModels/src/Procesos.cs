/*
 * Loads every process activity row in one query. ToList materializes the rows before the using
 * block disposes the context.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models
{
    public class Procesos
    {
        private static bdNovaEntities db = new Nova.Models.bdNovaEntities();

        public static List<Procesos_ctProcesosActividad> ObtenProcesosPadre()
        {
            // This local context hides the static field of the same name within the method.
            using (var db = new Nova.Models.bdNovaEntities())
            {
                return db.Procesos_ctProcesosActividad.Select(
                    ProcesoActividad => ProcesoActividad
                    ).ToList();
            }
        }
    }
}
