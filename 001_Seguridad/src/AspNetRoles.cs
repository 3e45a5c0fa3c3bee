/*
 * A role with string Id and Name, holding its AspNetUsers members in a set that starts empty.
 */
namespace Seguridad
{
    using System.Collections.Generic;
    
    public class AspNetRoles
    {
        public AspNetRoles()
        {
            this.AspNetUsers = new HashSet<AspNetUsers>();
        }
    
        public string Id { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<AspNetUsers> AspNetUsers { get; set; }
    }
}
