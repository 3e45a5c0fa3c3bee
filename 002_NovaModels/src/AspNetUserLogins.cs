/*
 * Part of a partial class; here it declares one string property.
 */
namespace Nova.Models
{
    using System;
    
    public partial class AspNetUserLogins
    {
        public string LoginProvider { get; set; }
    }
}
