/*
 * Requires every field of a category: its description, its link to a labor relation and agreement,
 * its key, its equivalence name and its homologation flag. Each field has its own message.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class Plazas_ctCategoriaMetaData
    {

        /// <summary>
        /// These rules reach an entity only through a MetadataType reference whose property names
        /// match these.
        /// </summary>
        [Required(ErrorMessage = "La descripcion de la categoria es un campo obligatorio")]
        public object Categoria { get; set; }

        [Required(ErrorMessage = "La descripción de la relacion y convenio laboral es un campo obligatorio")]
        public object IdRelacionConvenioLaboral { get; set; }

        [Required(ErrorMessage = "La clave es un campo obligatorio")]
        public object Clave { get; set; }

        [Required(ErrorMessage = "La descripción de nombre de equivalencia es un campo obligatorio")]
        public object NombreEquivalencia { get; set; }

        [Required(ErrorMessage = "Homologado es un campo obligatorio")]
        public object EsHomologado { get; set; }
    }
}
