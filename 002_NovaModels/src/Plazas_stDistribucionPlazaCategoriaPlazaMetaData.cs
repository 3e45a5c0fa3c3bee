/*
 * Requires the category, the organizational structure and the code of a position distribution
 * record. Each field reports its own message when left empty.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class Plazas_stDistribucionPlazaCategoriaPlazaMetaData
    {

        [Required(ErrorMessage = "La categoria es un campo obligatorio")]
        public object IdCategoria { get; set; }

        [Required(ErrorMessage = "La estructura orgánica es un campo obligatorio")]
        public object IdEstructuraOrganica { get; set; }

        [Required(ErrorMessage = "El código es un campo obligatorio")]
        public object Codigo { get; set; }

    }
}
