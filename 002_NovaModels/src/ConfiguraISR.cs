/*
 * Lists ISR groups whose display text is the group name followed by its start and end dates in
 * parentheses. The dates use the current culture's short date pattern.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models
{
    public class ConfiguraISR
    {

        public static System.Collections.IEnumerable ISR()
        {
            var db = new Nova.Models.bdNovaEntities();

            // The whole table is loaded first because ToShortDateString runs in memory. The final
            // Select stays deferred and is run again on each enumeration.
            var VarISR = db.Configuracion_stIsrGrupo.ToList()
                .Select(h => new
                {
                    h.IdIsrGrupo,
                    h.FechaInicio,
                    h.FechaTermino,
                    h.IsrGrupo
                }).ToList().Select(h => new
                {
                    IdIsrGrupo = h.IdIsrGrupo,
                    IsrGrupo = h.IsrGrupo + "(" + h.FechaInicio.ToShortDateString() + "-" + h.FechaTermino.ToShortDateString() + ")"
                });

            return VarISR;
        }
    }
}
