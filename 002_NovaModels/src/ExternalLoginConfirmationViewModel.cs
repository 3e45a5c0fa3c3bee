/*
 * View model for confirming an external login: one required email, labeled "Correo electrónico" in
 * forms.
 */
using System.Web;

namespace Nova.Models
{
    public class ExternalLoginConfirmationViewModel
    {
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.Display(Name = "Correo electrónico")]
        public string Email { get; set; }
    }
}
