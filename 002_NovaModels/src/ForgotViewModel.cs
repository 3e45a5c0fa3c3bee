/*
 * Form model with one required email field, labeled "Correo electrónico" for display.
 */
using System.Web;

namespace Nova.Models
{
    public class ForgotViewModel
    {
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.Display(Name = "Correo electrónico")]
        public string Email { get; set; }
    }
}
