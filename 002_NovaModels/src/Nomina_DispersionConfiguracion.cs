/*
 * Holds only the integer key of a dispersion configuration record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_DispersionConfiguracion
    {
        public int IdDispersionConfiguracion { get; set; }
    }
}
