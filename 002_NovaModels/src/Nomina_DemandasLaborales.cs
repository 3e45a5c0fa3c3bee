/*
 * Holds only the integer key of a labor lawsuit record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_DemandasLaborales
    {
        public int IdDemandasLaborales { get; set; }
    }
}
