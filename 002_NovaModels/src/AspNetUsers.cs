/*
 * Part of a partial class, and this part holds one string property.
 */
namespace Nova.Models
{
    using System;
    
    public partial class AspNetUsers
    {
        public string Id { get; set; }
    }
}
