/*
 * Holds only the integer key of a worker commission record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_ComisionesTrabajador
    {
        public int IdComisionesTrabajador { get; set; }
    }
}
