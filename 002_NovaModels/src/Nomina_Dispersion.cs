/*
 * Holds only the integer key of a dispersion record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_Dispersion
    {
        public int IdDispersion { get; set; }
    }
}
