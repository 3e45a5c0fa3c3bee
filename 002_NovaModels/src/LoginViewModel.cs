/*
 * Login form model. Both fields are required and show Spanish error messages, and Password is
 * rendered as a password input.
 */
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    public class LoginViewModel
    {
        [Required(ErrorMessage = "Escriba el usuario")]
        [Display(Name = "Usuario")]
        public string UserName { get; set; }

        [Required(ErrorMessage = "Escriba la contraseña")]
        [DataType(DataType.Password)]
        [Display(Name = "Contraseña")]
        public string Password { get; set; }
    }
}
