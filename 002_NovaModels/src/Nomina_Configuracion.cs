/*
 * Holds only the integer key of a payroll configuration record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_Configuracion
    {
        public int IdConfiguracion { get; set; }
    }
}
