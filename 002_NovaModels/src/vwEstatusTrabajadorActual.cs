/*
 * Record whose only member is an int worker identifier.
 */
namespace Nova.Models
{
    using System;
    
    public partial class vwEstatusTrabajadorActual
    {
        public int IdTrabajador { get; set; }
    }
}
