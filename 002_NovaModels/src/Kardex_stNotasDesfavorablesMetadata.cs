/*
 * Metadata that requires the worker, the text and date of the unfavorable note, and its creation
 * date. Each rule carries its own Spanish message, which is shown when that value is missing.
 */
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    public class Kardex_stNotasDesfavorablesMetadata
    {
        [Required(ErrorMessage = "El nombre del trabajador es un campo obligatorio")]
        public object IdTrabajador { get; set; }

        [Required(ErrorMessage = "La descripcion de la nota desfavorable es un campo obligatorio")]
        public object NotaDesfavorable { get; set; }

        [Required(ErrorMessage = "La fecha de la nota desvaforable es un campo obligatorio")]
        public object FechaNotaDesfavorable { get; set; }

        [Required(ErrorMessage = "La fecha de creación de la nota desfavorable  es un  campo obligatorio")]
        public object FechaCreacion { get; set; }
    }
}
