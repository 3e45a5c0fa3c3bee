/*
 * Record whose only member is an int site identifier.
 */
namespace Nova.Models
{
    using System;
    
    public partial class spd_ctSedes
    {
        public int IdSede { get; set; }
    }
}
