/*
 * Holds only the integer key of a discount record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_stDescuento
    {
        public int IdDescuento { get; set; }
    }
}
