/*
 * Carries only the URL to return to after an external login.
 */
using System.Web;

namespace Nova.Models
{
    public class ExternalLoginListViewModel
    {
        public string ReturnUrl { get; set; }
    }
}
