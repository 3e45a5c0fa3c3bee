/*
 * Part of a partial class; this part declares one string property.
 */
namespace Nova.Models
{
    using System;
    
    public partial class AspNetUsersBkup
    {
        public string Id { get; set; }
    }
}
