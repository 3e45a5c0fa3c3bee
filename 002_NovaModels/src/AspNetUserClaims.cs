/*
 * Part of a partial class, and it declares one int property here.
 */
namespace Nova.Models
{
    using System;
    
    public partial class AspNetUserClaims
    {
        public int Id { get; set; }
    }
}
