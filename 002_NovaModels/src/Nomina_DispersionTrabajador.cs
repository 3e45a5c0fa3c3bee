/*
 * Holds only the integer key of a worker dispersion record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_DispersionTrabajador
    {
        public int IdDispersionTrabajador { get; set; }
    }
}
