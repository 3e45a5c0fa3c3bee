/*
 * Data-annotation metadata that marks the organic-structure value as required.
 */
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    public class Catalogos_ctEstructuraOrganicaMetaData
    {
        [Required]
        public object EstructuraOrganica { get; set; }

    }

}
