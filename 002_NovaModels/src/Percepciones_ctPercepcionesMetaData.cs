/*
 * Loads the perception-group catalog and holds required-field rules for perceptions. Those rules
 * cover the name, end date, key, formula, the vigente, system-calculated, taxable, SDI and
 * variable flags, and the group. The lookup opens a context, reads every group into a list and
 * disposes the context.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Nova.Models
{

    public class Percepciones
    {
        private static bdNovaEntities db = new bdNovaEntities();

        public static System.Collections.Generic.List<Catalogos_ctGrupoPercepciones> ObtenGrupoPercepcion()
        {
            using (var contexto = new bdNovaEntities())
            {
                // The identity Select leaves each row unchanged. ToList finishes reading before
                // the context is disposed.
                return contexto.Catalogos_ctGrupoPercepciones.Select(GrupoPercepcion => GrupoPercepcion).ToList();
            }
        }
    }

    public class Percepciones_ctPercepcionMetaData
    {
        [Required(ErrorMessage = "La percepción es un campo obligatorio")]
        public object Percepcion { get; set; }

        [Required(ErrorMessage = "La fecha termino un campo obligatorio")]
        public object FechaTermino { get; set; }

        [Required(ErrorMessage = "La clave es un campo obligatorio")]
        public object Clave { get; set; }

        [Required(ErrorMessage = "La formula es un campo obligatorio")]
        public object Formula { get; set; }

        /// <summary>
        /// Required rejects only null or empty text, so false passes for this flag and for the four
        /// flags below it.
        /// </summary>
        [Required(ErrorMessage = "Es vigente es un campo obligatorio")]
        public object EsVigente { get; set; }

        [Required(ErrorMessage = "Es calculo por sistema es un campo obligatorio")]
        public object EsCalculoPorSistema { get; set; }

        [Required(ErrorMessage = "Es gravable es un campo obligatorio")]
        public object EsGravable { get; set; }

        [Required(ErrorMessage = "Es SDI es un campo obligatorio")]
        public object EsSDI { get; set; }

        [Required(ErrorMessage = "Es variable es un campo obligatorio")]
        public object EsVariable { get; set; }

        [Required(ErrorMessage = "El grupo percepción es un campo obligatorio")]
        public object IdGrupoPercepcion { get; set; }
    }
}
