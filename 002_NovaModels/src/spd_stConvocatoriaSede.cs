/*
 * Record holding an int identifier and an int maximum capacity, CupoMaximo.
 */
namespace Nova.Models
{
    using System;
    
    public partial class spd_stConvocatoriaSede
    {
        public int IdConvocatoriaSede { get; set; }
        public int CupoMaximo { get; set; }
    }
}
