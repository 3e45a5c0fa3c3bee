/*
 * Part of a partial class, and this part holds one int property.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Capacitacion_ctAreaConocimiento
    {
        public int IdAreaConocimiento { get; set; }
    }
}
