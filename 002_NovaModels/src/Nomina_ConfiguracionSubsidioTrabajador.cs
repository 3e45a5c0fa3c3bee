/*
 * Holds only the integer key of a worker subsidy configuration.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_ConfiguracionSubsidioTrabajador
    {
        public int IdConfiguracionSubsidioTrabajador { get; set; }
    }
}
