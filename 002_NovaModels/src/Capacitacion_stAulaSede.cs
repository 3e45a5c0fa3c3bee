/*
 * Represents a classroom belonging to a sede, with a static helper that lists sedes as id and
 * display-text pairs. The constructor sets the assignments collection to an empty HashSet, so it
 * is not null on a new instance.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;

namespace Nova.Models
{
    [MetadataType(typeof(Capacitacion_stAulaSedeMetaData))]
    public partial class Capacitacion_stAulaSede
    {
        public Capacitacion_stAulaSede()
        {
            this.Capacitacion_stConvocatoriasCursosSedesAulas = new HashSet<Capacitacion_stConvocatoriasCursosSedesAulas>();
        }
        public short IdAulaSede { get; set; }
        public string Aula { get; set; }
        public short IdSede { get; set; }
        public string UbicacionFisica { get; set; }

        public virtual Capacitacion_ctSede Capacitacion_ctSede { get; set; }
        public virtual ICollection<Capacitacion_stConvocatoriasCursosSedesAulas> Capacitacion_stConvocatoriasCursosSedesAulas { get; set; }
        public static System.Collections.IEnumerable ObtenSedes()
        {
            bdNovaEntities bd = new bdNovaEntities();
            // Only the projected columns are queried, and ToList runs the query. The display text
            // is then built in memory by a deferred LINQ-to-Objects Select. For example, Sede
            // "Norte" with Direccion "Av 1" yields "Norte(Av 1)", and a null Direccion gives
            // "Norte()".
            return bd.Capacitacion_ctSede.Select(h => new
            {
                h.IdSede,
                h.Sede,
                h.Direccion,
                h.Telefono,
            }).ToList().Select(h => new
            {
                IdSede = h.IdSede,
                Sede = h.Sede + "(" + h.Direccion + ")"
            });
        }
    }
}
