/*
 * Holds only the integer key of a dispersion policy record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_DispersionPolizas
    {
        public int IdDispersionPolizas { get; set; }
    }
}
