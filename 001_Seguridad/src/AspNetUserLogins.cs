/*
 * An external login identified by provider and provider key, tied to one user through UserId.
 */
namespace Seguridad
{
    public class AspNetUserLogins
    {
        public string LoginProvider { get; set; }
        public string ProviderKey { get; set; }
        public string UserId { get; set; }
    
        public virtual AspNetUsers AspNetUsers { get; set; }
    }
}
