/*
 * Holds required-field rules for budget items, covering the generic and specific descriptions, the
 * funding source and the key. It also has a lookup that loads every funding source. The lookup
 * opens a context, reads all rows and disposes the context before returning.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Nova.Models
{
    public class Catalogos_ctPartidaPresupuestalMetaData
    {
        [Required(ErrorMessage = "La descripcion de la partida presupuestal es un campo obligatorio")]
        public object PartidaPresupuestal { get; set; }

        [Required(ErrorMessage = "La descripcion de la partida presupuestal generica es un campo obligatorio")]
        public object PartidaPresupuestalGenerica { get; set; }

        [Required(ErrorMessage = "La descripcion de la partida presupuestal especifica es un campo obligatorio")]
        public object PartidaPresupuestalEspecifica { get; set; }

        [Required(ErrorMessage = "La descripcion de la fuente de financiamiento es un campo obligatorio")]
        public object IdFuenteFinanciamiento { get; set; }

        [Required(ErrorMessage = "La clave es un campo obligatorio")]
        public object Clave { get; set; }
    }

    public class Partidas
    {
        /// <summary>
        /// Static context, as in the other lookup classes; the list below is loaded with its own context per call.
        /// </summary>
        private static bdNovaEntities db = new bdNovaEntities();

        public static System.Collections.Generic.List<Catalogos_ctFuenteFinanciamiento> ObtenFuenteFinanciamiento()
        {
            // ToList reads every row before the using block disposes the context. Any navigation
            // property that was not loaded then cannot be fetched through this context.
            using (var contexto = new bdNovaEntities())
            {
                return contexto.Catalogos_ctFuenteFinanciamiento.Select(FuenteFinanciamiento => FuenteFinanciamiento).ToList();
            }
        }
    }
}
