/*
 * View models for password forms, whose data annotation rules MVC model binding checks.
 */
using System.ComponentModel.DataAnnotations;
using System.Security.Principal;
using System.Web;

namespace Nova.Models
{
    public class FactorViewModel
    {
        public string Purpose { get; set; }
    }

    public class SetPasswordViewModel
    {
        /// <summary>
        /// Required, and must be between 6 and 100 characters long.
        /// </summary>
        [Required]
        [StringLength(100, ErrorMessage = "{0} debe tener al menos {2} caracteres de longitud.", MinimumLength = 6)]
        [DataType(DataType.Password)]
        [Display(Name = "Contraseña nueva")]
        public string NewPassword { get; set; }

        /// <summary>
        /// Must equal NewPassword, otherwise the Compare message is shown.
        /// </summary>
        [DataType(DataType.Password)]
        [Display(Name = "Confirme la contraseña nueva")]
        [Compare("NewPassword", ErrorMessage = "La contraseña nueva y la contraseña de confirmación no coinciden.")]
        public string ConfirmPassword { get; set; }
    }

    
}
